/*
 * Sends one analytics event each time something enters the trigger, unless the last counted entry
 * was under two seconds ago.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ShotCounter : MonoBehaviour {

    float timeStamp;

    private void OnTriggerEnter2D(Collider2D coll)
    {     
        // For example, an entry at 10.0 s is counted, one at 11.5 s is ignored and one at 12.1 s
        // is counted. Ignored entries don't move the stamp, and entries in the first two seconds
        // after startup are dropped.
        if (Time.realtimeSinceStartup - timeStamp < 2)
        {
            Debug.Log("avoid");
            return;
        }

        Analytics.CustomEvent("Minigame01 - Shot");

        timeStamp = Time.realtimeSinceStartup;
        
        
    }
}
