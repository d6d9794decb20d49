/*
 * Bobs this object with iTween: on Start it moves by moveAxis along y over speed seconds after an
 * offset delay, with sine easing, and ping-pongs forever.
 */
using UnityEngine;

public class cloudPosition : MonoBehaviour {

    // Use this for initialization
    [Range(0, 3)]
    public float moveAxis;
    [Range(0, 10)]
    public float speed;
    [Range(0, 4)]
    public float offset;
    void Start () {
        InitCloudAnim();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void InitCloudAnim()
    {
            // MoveBy is relative, so the bobbing happens around wherever the object sits when this
            // is called.
            iTween.MoveBy(this.gameObject,
            iTween.Hash(
                "x", 0,
                "y", moveAxis,
                "z", 0,
                "time", speed,
                "delay", offset,
                "easeType", "easeInOutSine",
                "loopType", "pingpong"

        ));

    }

}
