/*
 * Keeps one pet dinosaur's health, death flag and animation state, and after each change saves
 * them to PlayerPrefs key "dino<typeID>" as one string joined by underscores. Health falls by one
 * point for each whole dataholder.hpChangeInMin[typeID] minutes since hpChangeDateTime. dinoUpdate
 * applies that loss, switches between two animations and freezes the animator while health is
 * under half. autoTapNow gives one tap per second that has passed, and checkAfterCameBack catches
 * up both health and taps after time away.
 */
using UnityEngine;
using System;


public class dinosaurPet {

    public int typeID;
    public int currentHP;
    public int maxHP = 100;
    public int startHP = 100;
    public string name;
    public bool dead;
    private GameObject dinoGO;
    private Animator animator;
    private int animIDNow;
    private int counter;
    private int num;
    private int mpFixed = 50;
    private bool lastHappy;
    private DateTime lastAutoTapDateTime;
    private DateTime hpChangeDateTime;

    /// <summary>
    /// An h of -1 starts a new pet at startHP, and any other value restores saved health. num is 10
    /// to 29 times 50, so 500 to 1450 updates pass before the animation switches.
    /// </summary>
    public dinosaurPet(int type, GameObject go, DateTime date, DateTime date2, bool d = false, int h = -1) {
        typeID = type;
        if (h == -1)
            currentHP = startHP;
        else
            currentHP = h;
        dead = d;
        dinoGO = go;
        animator = go.GetComponentInChildren<Animator>();
        animIDNow = 0;
        animator.SetInteger("animID", animIDNow);
        counter = 0;
        num = UnityEngine.Random.Range(10, 30) * mpFixed;
        lastHappy = true;
        hpChangeDateTime = date;
        lastAutoTapDateTime = date2;
        saveDinosaur();
    }

    /// <summary>
    /// A loss stops at 0 and records kDatum as the point the next health loss counts from; a gain
    /// stops at maxHP and resets the auto-tap clock to now.
    /// </summary>
    public void changeHP(int value, DateTime kDatum) {
        if (value < 0) {
            currentHP = Mathf.Max(0, currentHP + value);
            hpChangeDateTime = kDatum;
        } else {
            lastAutoTapDateTime = DateTime.Now;
            currentHP = Mathf.Min(currentHP + value, maxHP);
        }
        saveDinosaur();
    }

    public void saveDinosaur() {
        PlayerPrefs.SetString("dino" + typeID, typeID + "_"
                                             + name + "_"
                                             + currentHP + "_"
                                             + dead + "_"
                                             + hpChangeDateTime.ToString() + "_"
                                             + lastAutoTapDateTime.ToString());
    }

    public bool dinoUpdate() {
        checkHP();
        if (dead) {
        } else {
            counter++;
            if (counter > num) {
                animIDNow = (animIDNow + 1) % 2;
                animator.SetInteger("animID", animIDNow);
                counter = 0;
                num = UnityEngine.Random.Range(10, 30) * mpFixed;
            }
        }
        happyInThisUpdate = happyNow();
        if (!happyInThisUpdate) {
            if (lastHappy) {
                animator.speed = 0;
            }
        } else {
            if (!lastHappy) {
                animator.speed = 1;
            }
        }
        lastHappy = happyInThisUpdate;
        return happyInThisUpdate;
    }

    public bool happyNow() {
        // With maxHP 100 the limit is 50: health 50 counts as happy and 49 does not.
        return !(currentHP < (maxHP / 2f));
    }

    public bool autoTapNow() {
        // Moves forward one second at a time rather than jumping to now, so waiting taps are paid
        // out over several calls: if the last tap was 3.5 s ago, the next three calls return true.
        if (lastAutoTapDateTime.AddSeconds(1) < DateTime.Now) {
            lastAutoTapDateTime = lastAutoTapDateTime.AddSeconds(1);
            saveDinosaur();
            return true;
        } else {
            return false;
        }
    }

    DateTime helperDate;
    int helperInt;
    bool happyInThisUpdate;
    /// <summary>
    /// Counts whole intervals. With 10-minute intervals and the last loss 25 minutes ago,
    /// helperDate stops at +30 and steps back to +20, so health drops by 2 and the spare 5 minutes
    /// carry over.
    /// </summary>
    private void checkHP() {
        helperDate = hpChangeDateTime.AddMinutes(dataholder.hpChangeInMin[typeID]);
        helperInt = 0;
        while (helperDate < DateTime.Now) {
            helperInt++;
            helperDate = helperDate.AddMinutes(dataholder.hpChangeInMin[typeID]);
        }
        if (0 < helperInt) {
            helperDate = helperDate.AddMinutes(-1 * dataholder.hpChangeInMin[typeID]);
            changeHP(helperInt * -1, helperDate);
        }
    }

    /// <summary>
    /// Taps are counted only up to an interval end that is still in the past after the step: 25
    /// minutes away costs 2 health and counts taps up to +20, while 15 minutes costs 1 and returns
    /// 0 taps.
    /// </summary>
    public int checkAfterCameBack() {
        helperDate = hpChangeDateTime.AddMinutes(dataholder.hpChangeInMin[typeID]);
        helperInt = 0;
        int tapInt = 0;
        while (helperDate < DateTime.Now) {
            helperInt++;
            helperDate = helperDate.AddMinutes(dataholder.hpChangeInMin[typeID]);
            if (helperDate < DateTime.Now) {
                while (lastAutoTapDateTime.AddSeconds(1) < helperDate) {
                    lastAutoTapDateTime = lastAutoTapDateTime.AddSeconds(1);
                    tapInt++;
                }
            }
        }
        if (0 < helperInt) {
            helperDate = helperDate.AddMinutes(-1 * dataholder.hpChangeInMin[typeID]);
            changeHP(helperInt * -1, helperDate);
            saveDinosaur();
            return tapInt;
        } else
            return 0;
    }
}
