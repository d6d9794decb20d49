/*
 * Fades a white overlay in over 75 Update frames and out over 75 more. At the peak it turns off
 * every object in toFalse, then turns on every object in toTrue. fadeNow is static, so any script
 * can queue a change, and counter stays -1 while idle. If gs.newDinoID is not -1 at the peak, it
 * also opens the dinosaur naming panel and calls setEggAfterHatch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class faderScript : MonoBehaviour {

    public gameScript myGameS;
    public Image faderImg;
    private static List<GameObject> toFalse;
    private static List<GameObject> toTrue;
    private Color r = new Color(1, 1, 1);

    public eggContainer eggCont;
    public DinoPanelController dinoPanel;

    private int dinoID;

    /// <summary>
    /// Resets the static state when the scene starts, since static fields outlive a scene.
    /// </summary>
    void Start() {
        counter = -1;
        toFalse = new List<GameObject>();
        toTrue = new List<GameObject>();
        faderImg.gameObject.SetActive(false);
        eggCont = gameObject.GetComponent<eggContainer>();
    }

    /// <summary>
    /// With plus set while idle or before an active fade's midpoint, the lists are appended so both
    /// transitions happen at one midpoint. Otherwise the lists replace the old ones and the fade
    /// restarts.
    /// </summary>
    public static void fadeNow(List<GameObject> t, List<GameObject> f, bool plus = false) {
        if (plus && toFalse != null && counter < max / 2) {
            if (f.Count != 0)
                toFalse.AddRange(f);
            if (t.Count != 0)
                toTrue.AddRange(t);
            if (counter == -1)
                counter = 0;
        } else {
            // The caller's lists are kept by reference, so a later plus call appends to them.
            toFalse = f;
            toTrue = t;
            counter = 0;
        }
    }

    public static int counter = -1;
    const int max = 150;

    void Update() {
        dinoID = myGameS.newDinoID;
        if (counter != -1) {
            counter++;
            faderImg.gameObject.SetActive(true);
            // counter goes up before it is used, so alpha rises from 1/75 to 1 at 75 and falls
            // back to 0 at 150; the timing counts frames, not seconds.
            if (counter < 75) {
                faderImg.color = new Color(r.r, r.g, r.b, counter * 1f / 75f);
            } else {
                faderImg.color = new Color(r.r, r.g, r.b, (max - counter) * 1f / 75f);
            }
            if (counter == (max / 2)) {
                foreach (GameObject go in toFalse) {
                    go.SetActive(false);
                }
                // Objects are turned on after others are turned off, so an object in both lists
                // ends up active.
                foreach (GameObject go in toTrue) {
                    go.SetActive(true);
                }
                if (myGameS.newDinoID != -1) {
                    myGameS.gameObject.GetComponent<gameScript>().touchActive = true;
                    dinoPanel.gameObject.GetComponent<DinoPanelController>().CheckNewDino(dinoID);
                    myGameS.setEggAfterHatch();
                }
            }
            if (counter > max) {
                faderImg.gameObject.SetActive(false);
                counter = -1;
                toFalse = new List<GameObject>();
                toTrue = new List<GameObject>();
            }
        }
    }
}
