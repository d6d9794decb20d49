/*
 * Checks the dinosaurPet and eggPet rules outside any scene by building them directly on new
 * GameObjects. Pet backdates both timestamps by the given minutes. That lets the tests show hp
 * lost per whole minute, the hungry threshold below half, clamping to 0 and 100 with every change
 * saved, and the taps credited on coming back. Egg deletes all PlayerPrefs first, so totals saved
 * under totalTap start from zero.
 */
using System;
using UnityEngine;
using Xunit;

public class DinosaurPetTests
{
    static dinosaurPet Pet(double minutesSinceHpChange, int hp, GameObject go = null)
    {
        go = go ?? new GameObject("dino", typeof(Animator));
        DateTime anchor = DateTime.Now.AddMinutes(-minutesSinceHpChange);
        return new dinosaurPet(1, go, anchor, anchor, false, hp);
    }

    [Fact]
    public void UpdateRemovesOneHpPerWholeIntervalAndKeepsTheRest()
    {
        // Over 25.5 minutes, 25 whole minutes are taken off: 100 becomes 75, and the dinosaur is
        // still happy.
        dinosaurPet pet = Pet(25.5, 100);
        Assert.True(pet.dinoUpdate());
        Assert.Equal(75, pet.currentHP);
        // The leftover half minute is kept, so an immediate second update removes nothing.
        pet.dinoUpdate();
        Assert.Equal(75, pet.currentHP);
    }

    [Fact]
    public void HalfHealthIsStillHappyAndBelowItTheAnimationStops()
    {
        GameObject go = new GameObject("dino", typeof(Animator));
        // After 1.5 minutes, 51 hp becomes 50, which is still happy; after 2.5 minutes it becomes
        // 49, which is hungry and stops the animator.
        Assert.True(Pet(1.5, 51, go).dinoUpdate());
        dinosaurPet hungry = Pet(2.5, 51, go);
        Assert.False(hungry.dinoUpdate());
        Assert.Equal(49, hungry.currentHP);
        Assert.Equal(0f, go.GetComponent<Animator>().speed);
        // Refilling hp restarts the animator at speed 1.
        hungry.changeHP(100, DateTime.Now);
        Assert.True(hungry.dinoUpdate());
        Assert.Equal(1f, go.GetComponent<Animator>().speed);
    }

    [Fact]
    public void HpStaysWithinZeroAndMaxAndEveryChangeIsSaved()
    {
        dinosaurPet pet = Pet(0, 30);
        DateTime when = new DateTime(2026, 1, 2, 3, 4, 5);
        // Removing 500 from 30 stops at 0, and the save carries the time passed in.
        pet.changeHP(-500, when);
        Assert.Equal(0, pet.currentHP);
        Assert.StartsWith("1__0_False_" + when + "_", PlayerPrefs.GetString("dino1"));
        pet.changeHP(500, DateTime.Now);
        Assert.Equal(100, pet.currentHP);
        Assert.StartsWith("1__100_False_", PlayerPrefs.GetString("dino1"));
    }

    [Fact]
    public void ComingBackCountsTheAutoTapsOfTheElapsedIntervalsOnce()
    {
        // The 10.5 elapsed minutes credit 599 taps and cost 10 hp; asking again at once credits
        // none.
        dinosaurPet pet = Pet(10.5, 100);
        Assert.Equal(599, pet.checkAfterCameBack());
        Assert.Equal(90, pet.currentHP);
        Assert.Equal(0, pet.checkAfterCameBack());
    }
}

public class EggPetTests
{
    static eggPet Egg(int remaining = -1)
    {
        PlayerPrefs.DeleteAll();
        return new eggPet(1, new GameObject("egg", typeof(Rigidbody)), new GameObject("target"), remaining);
    }

    [Fact]
    public void TapsCountDownToZeroAndAddUpInTheTotal()
    {
        eggPet egg = Egg();
        Assert.Equal(100, egg.currentTap);
        egg.tapEvent(30, true);
        Assert.Equal(70, egg.currentTap);
        // The count stops at 0, but the total adds both taps in full: 30 plus 80 is 110.
        egg.tapEvent(80, true);
        Assert.Equal(0, egg.currentTap);
        Assert.Equal(110, PlayerPrefs.GetInt("totalTap"));
    }

    [Fact]
    public void LiteTapsOnlyAddToTheTotal()
    {
        eggPet egg = Egg(40);
        // The third argument marks a lite tap, which leaves the 40 remaining taps alone and only
        // adds 5 to the total.
        egg.tapEvent(5, true, true);
        Assert.Equal(40, egg.currentTap);
        Assert.Equal(5, PlayerPrefs.GetInt("totalTap"));
    }
}
