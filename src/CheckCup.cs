/*
 * Passes a mouse click on this object's collider to CupMatcher.CheckMatch with this cup's id.
 */
using UnityEngine;

public class CheckCup : MonoBehaviour {

    public CupMatcher cm;
    public int id;

    void OnMouseDown () {
		cm.CheckMatch(id);
	}
}
