using UnityEngine;

/// <summary>
/// Bonus star. A hit scores 50 points and plays a spin, grow and fade effect. The star then
/// reappears at a different preset spot from randomPLaces.
/// </summary>
public class randomStar : MonoBehaviour {

	int state = 0;
	SpriteRenderer sr;
	Vector3 originalscale;

	public Vector3[] randomPLaces;
	int lastplace=-1;
	// Use this for initialization
	void Start () {
		state = 0;
		sr = GetComponent<SpriteRenderer>();
        originalscale = transform.localScale;
        randomPLace();
	}

	void OnTriggerEnter2D(){
		// While the effect runs, state is above 0, so further hits score nothing.
		if(state!=0)return;
		Camera.main.GetComponent<scoreSripct>().Score+=50;
		state=1;
	}

	void FixedUpdate(){
		if(state==0)return;
		state++;
		transform.Rotate(0,0,10);
		transform.localScale*=1.02f;
		// Alpha drops 0.02 per physics step. At state 50 it reaches 0, after 49 steps in which the
		// scale has grown about 2.6 times.
		sr.color=new Color(1,1,1,1-0.02f*state);
		if(state==50){
			state = 0;
			randomPLace();
		}
	}

	void randomPLace(){
		int rnd=0;
		// Draws again until the spot differs from the last one. With only one spot it is reused.
		do{
			rnd=Random.Range(0,randomPLaces.Length);
		}while(lastplace==rnd && randomPLaces.Length>1);
		lastplace = rnd;
		transform.position=randomPLaces[lastplace];
        // Colour, rotation and scale are reset to undo the effect.
        sr.color = new Color(1, 1, 1, 1);
        transform.rotation = Quaternion.Euler(0, 0, 0);
        transform.localScale = originalscale;
	}
}
