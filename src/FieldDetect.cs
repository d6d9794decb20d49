/*
 * Runs on the ball of the mini game. It plays impact sounds on collisions and scores the ball once
 * it has rested in a target field for two seconds. The physics callbacks record which trigger the
 * ball is in, and Update runs the timer and awards the field's points. Each scored shot uses one
 * of three shots and puts the ball back at its start position. The end-game screen appears when no
 * shots remain. Score and Shots are properties whose setters also animate and refresh their UI
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using UnityEngine.SceneManagement;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class FieldDetect : MonoBehaviour {

	private BoxCollider2D cc;
	private Rigidbody2D rb2d;
	public BoxCollider2D[] bcs;
	private AudioSource auso;
	public AudioClip metalClip;
	public AudioClip woodClip;
	public  GameObject endgameScr;
	public  AudioClip smallwin,bigwin;
	private Vector3 origBallPos;
	public Animator textAnimation;
	public Text scoretext;
	private int counted=0;
	
	public Text shotsText;
	public int shots = 3;
	
	public int score=0;
	float timer;
	bool inside = false;
    public Text scoreDisplay;
    Transform lastBracket;

    void Awake(){
		cc = GetComponent<BoxCollider2D>();
		auso = GetComponent<AudioSource>();
		rb2d=GetComponent<Rigidbody2D>();
		// Start position captured once, used to reset the ball after every scored shot.
		origBallPos = transform.position;
	}

	/// <summary>
	/// Every assignment, including "Score += 10", plays the "bounce" animation, shows the total as
	/// "+N" and saves it under the "minigamescore" PlayerPrefs key.
	/// </summary>
	public int Score{
		get{
			return score;
		}
		set{
			textAnimation.SetTrigger("bounce");
			score = value;
            scoretext.text = "+"+score;
            PlayerPrefs.SetInt("minigamescore",score);
		}
	}


	/// <summary>
	/// Each assignment shows the count as "N/3" and bumps counted. On every fifth assignment,
	/// counted goes back to zero and Appodeal.show is called.
	/// </summary>
	public int Shots{
		get{
			return shots;
		}
		set{
            shotsText.gameObject.GetComponent<Animator>().SetTrigger("bounce");
            shots = value;
            shotsText.text =shots+"/3";
            counted++;
            if(counted==5)
            {
                counted = 0;
                Appodeal.show(1);
                Debug.Log("adstart");
            }	
		}
	}

	void Update () {
		if(inside){
			// The timer counts only while the ball stays inside a trigger, and OnTriggerExit2D
			// zeroes it.
			timer+=Time.deltaTime;
            if(timer>=2f)
            {
                Debug.Log("ended: "+lastBracket.name);
                inside = false;
                // Points come from the trigger's object name: field1 gives 10, field2 and field4
                // give 50, and field3 gives 100 with the louder win clip. Any other name scores
                // nothing but still uses a shot.
                switch(lastBracket.name){
                    case "field1":
                        if(soundScript.soundOnBool)auso.PlayOneShot(smallwin);
                        Debug.Log("addscore 10");
                        Score+=10;
                        break;
                    case "field2":
                        if(soundScript.soundOnBool)auso.PlayOneShot(smallwin);
                        Debug.Log("addscore 50");
                        Score+=50;
                        break;
                    case "field3":
                        if(soundScript.soundOnBool)auso.PlayOneShot(bigwin,0.6f);
                        Debug.Log("addscore 100");
                        Score+=100;
                        break;
                    case "field4":
                        if(soundScript.soundOnBool)auso.PlayOneShot(smallwin);
                        Debug.Log("addscore 50");
                        Score+=50;
                        break;
                }
                Shots--;
                // When the last shot is used, the end-game screen opens with the final score.
                if(Shots==0)
                {
                    endgameScr.SetActive(true);
                    scoreDisplay.text = Score.ToString();
                }
                    
                transform.position=origBallPos;
            }
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(coll.transform.tag.Equals("metal")){
			// Volume grows with impact speed: at a speed of 5, the clip plays at 0.5. Objects
			// tagged "metal" get the metal clip, and all others get the wood clip.
			if(soundScript.soundOnBool)auso.PlayOneShot(metalClip,rb2d.velocity.magnitude/10);
		}else{
			if(soundScript.soundOnBool)auso.PlayOneShot(woodClip,rb2d.velocity.magnitude/10);
		}
	}

    /// <summary>
    /// Runs on every physics step while overlapping, so with several overlapping triggers,
    /// lastBracket holds whichever was reported last.
    /// </summary>
    void OnTriggerStay2D(Collider2D coll){
		inside=true;
        lastBracket = coll.transform;
	}

	void OnTriggerExit2D(Collider2D coll){
		timer = 0;
		inside = false;
	}
}
