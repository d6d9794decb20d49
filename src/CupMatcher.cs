/*
 * Runs a shell game in which one of three cups hides an egg, the cups swap in animated pairs, and
 * the player clicks the cup they think holds it. ChangeCups(false) starts a round: it resets
 * changes, raises speed and counts a mix. Update then chains automatic swaps, each animated as
 * timer rises, until changes reaches its limit, and then hides the hourglass. CheckMatch ignores
 * clicks while a cover, the hourglass, the mix button or the game-over panel is showing. The egg
 * stays with its cup index, so it follows that cup through every swap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CupMatcher : MonoBehaviour {

    public AudioClip win;
    public AudioClip lost;

    public scoreSripct ss;

    public GameObject gameOverPanel;
    public GameObject hourglass;
    public GameObject mixButton;

    public SpriteRenderer[] eggs;
    public SpriteRenderer[] covers;

    public AnimationCurve curve;

    bool soundPlaying;

    public Text endGameScore;

    int rndid;

    public Transform[] cups;
    public AudioSource[] ausos;

    public float speed = 1;

    public int mixes;

    /// <summary>
    /// targetPos[i] is the slot in targetVector3 that cup i moves to; swaps exchange two entries,
    /// so it stays a permutation of 0, 1 and 2.
    /// </summary>
    int[] targetPos = new int[] { 0, 1, 2 };
    float[] targetYs = new float[3];

    public Vector3[] targetVector3 = new Vector3[]
    {
        new Vector3(-1, 0, 0),
        new Vector3(0, 0, 0),
        new Vector3(1, 0, 0)
    };

    public int[] prevPos = new int[] { 0, 1, 2 };

    public float[] overlayZ = new float[3];

    Vector3 refVel1 = Vector3.zero;
    Vector3 refVel2 = Vector3.zero;
    Vector3 refVel3 = Vector3.zero;

    /// <summary>
    /// Starts at 2, so nothing animates at first. With changes 6, changecount 5 and speed 1, the
    /// limit is 5 + 1 = 6, so no automatic swaps run until a round is started.
    /// </summary>
    float timer = 2;

    int changes = 6;
    public int changecount = 5;

    void Update()
    {
        if (timer < 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Vector3 pos = cups[i].localPosition;
                pos = Vector3.Lerp(pos, targetVector3[targetPos[i]], timer);
                pos.y = curve.Evaluate(timer * 3.75f) * targetYs[i];
                pos.z = overlayZ[i];
                cups[i].localPosition = pos;
            }

            // Each swap ends at timer 0.5, that is after 0.5/speed seconds: timer is snapped to 1,
            // so Lerp lands exactly on the slot. The next frame then falls through to the
            // swap-count check.
            if (timer >= 0.5f)
            {
                timer = 1;
                for (int i = 0; i < 3; i++)
                {
                    Vector3 pos = cups[i].localPosition;
                    pos = Vector3.Lerp(pos, targetVector3[targetPos[i]], timer);
                    pos.y = curve.Evaluate(timer * 3.75f) * targetYs[i];
                    pos.z = overlayZ[i];
                    cups[i].localPosition = pos;
                }
            }
        }
        else
        if (changes < (changecount + Mathf.RoundToInt(speed * 1.3f)))
        {
            Debug.Log("changes: " + changes);
            Debug.Log("changes2: " + (changecount + Mathf.RoundToInt(speed * 1.3f)));
            // Example: after one mix, speed is 1.05 and the limit is 5 + RoundToInt(1.365) = 6.
            // Automatic swaps run while changes is 0 to 5, giving six plus the one made by
            // ChangeCups(false).
            changes++;
            ChangeCups();
        }
        else
        {
            // Hiding the hourglass is what lets CheckMatch accept clicks again.
            hourglass.SetActive(false);
        }

        // Scaling by speed shortens each swap as rounds get faster.
        timer += Time.deltaTime * speed;
    }

    void HideAllStuff()
    {
        for (int i = 0; i < eggs.Length; i++)
        {
            eggs[i].enabled = false;
            covers[i].enabled = false;
            cups[i].GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    public void SetRandomCupEgg()
    {
        HideAllStuff();

        // The integer Random.Range excludes the upper bound, so rndid is a valid index from 0 to
        // eggs.Length - 1.
        rndid = Random.Range(0, eggs.Length);
        eggs[rndid].enabled = true;
        covers[rndid].enabled = true;
        cups[rndid].GetComponent<SpriteRenderer>().enabled = false;
    }

    void Start()
    {
        SetRandomCupEgg();
    }

    public void CheckMatch(int selection)
    {
        bool covered = false;

        // An enabled cover means a cup is already lifted, so further clicks are ignored until
        // HideAllStuff runs in ChangeCups.
        for (int i = 0; i < covers.Length; i++)
        {
            if (covers[i].enabled)
                covered = true;
        }

        if (gameOverPanel.activeSelf)
            covered = true;
        if (hourglass.activeSelf)
            covered = true;

        if (mixButton.activeSelf)
            covered = true;

        if (covered) return;

        covers[selection].enabled = true;
        cups[selection].GetComponent<SpriteRenderer>().enabled = false;

        if (selection == rndid)
        {
            eggs[selection].enabled = true;
            mixButton.SetActive(true);
            // Example: after 3 mixes, a correct pick adds 30.
            ss.Score += mixes * 10;
            if (soundScript.soundOnBool)
            {
                GetComponent<AudioSource>().PlayOneShot(win);
            }
        }
        else
        {
            Debug.Log("show go panel");
            endGameScore.text = ss.Score.ToString();
            gameOverPanel.SetActive(true);
            if (soundScript.soundOnBool)
            {
                GetComponent<AudioSource>().PlayOneShot(lost);
            }
        }
    }

    public void ChangeCups(bool auto = true)
    {
        HideAllStuff();
        if (!auto)
        {
            changes = 0;
            speed += 0.05f;
            mixes++;
        }
        prevPos = (int[])targetPos.Clone();

        List<int> ids = new List<int>();

        ids.Add(0);
        ids.Add(1);
        ids.Add(2);

        // Picks two distinct cups to swap; the one left over holds still.
        int firstCup = ids[Random.Range(0, ids.Count)];
        ids.Remove(firstCup);
        int secondCup = ids[Random.Range(0, ids.Count)];
        ids.Remove(secondCup);

        int thirdCup = ids[0];


        int temp = targetPos[firstCup];

        targetPos[firstCup] = targetPos[secondCup];
        targetPos[secondCup] = temp;

        List<float> directions = new List<float>();

        directions.Add(1);
        directions.Add(0.5f);

        // One cup arcs by 1 or 0.5 and the other arcs the opposite way by the remaining value; for
        // example, 0.5 for the first gives -1 for the second.
        targetYs[firstCup] = directions[Random.Range(0, directions.Count)];
        directions.Remove(targetYs[firstCup]);
        targetYs[secondCup] = -1 * directions[Random.Range(0, directions.Count)];
        directions.Remove(targetYs[secondCup]);

        // Opposite z offsets keep the two moving cups at different depths, so they always overlap
        // in the same order.
        overlayZ[firstCup] = 0.03f;
        overlayZ[secondCup] = -0.03f;
        overlayZ[thirdCup] = 0;
        targetYs[thirdCup] = 0;

        // Resetting timer below 1 starts the swap animation in Update.
        timer = 0;
        ausos[0].pitch = ausos[1].pitch = ausos[2].pitch = speed;
       if (soundScript.soundOnBool)
           ausos[Random.Range(0, ausos.Length)].PlayDelayed(Random.Range(0.0f, 0.1f));
        if (soundScript.soundOnBool)
           ausos[Random.Range(0, ausos.Length)].PlayDelayed(Random.Range(0.0f, 0.1f));
        ausos[0].pitch = speed;
    }
}
