/*
 * Reuses a pool of floating tap labels in turn, hiding them all at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class tapTextManagerScript : MonoBehaviour{
	public tapTextScript[] eggTapEventTextArr;
	private int ind;
	// Use this for initialization
	void Start () {
		ind = 0;
		hideAll ();
	}

	public void hideAll(){

		for (int i = 0; i < eggTapEventTextArr.Length; i++) {
			eggTapEventTextArr[i].hide();
		}


	}

	public void makeNewTapText(Vector2 tapPos, string val,bool userTap=false){

		eggTapEventTextArr[ind].makeSeen (tapPos, val,userTap);
		// Wraps at 20 instead of the array length, so the array needs at least 20 entries. After
		// index 19 the next text reuses index 0, even if it is still visible.
		ind = (ind + 1) % 20;

	}
}
