using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drain trigger. It puts the ball back at its start, uses up a shot, and shows the end-game screen
/// with the score when no shots remain.
/// </summary>
public class gameover : MonoBehaviour {

	public PinballGame pg;
	public GameObject ball;
	private Vector3 origBallPos;
	public GameObject endgameScr;
	public scoreSripct ss;

	private float timestamp;
	private AudioSource auso;
    public Text scoreDisplay;
    public AudioClip gameoverAudio;

	void Start () {
		origBallPos = ball.transform.position;
		auso = GetComponent<AudioSource>();
		// Starting the timestamp here also ignores triggers during the first half second.
		timestamp = Time.realtimeSinceStartup;
	}

	void OnTriggerEnter2D() {
		// Debounce: triggers less than 0.5 real seconds after the last handled one are ignored, so
		// one drain costs one shot.
		if(Time.realtimeSinceStartup - timestamp < 0.5f)return;
		timestamp = Time.realtimeSinceStartup;
		// Clearing both velocities before moving the ball stops it from keeping its old motion at
		// the start point.
		ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		ball.GetComponent<Rigidbody2D>().angularVelocity = 0;
		ball.transform.position = origBallPos;
		// Returns the table to spring mode for the next launch.
		pg.state = 0;
        ss.Shots--;

        if(ss.Shots==0)
        {
            endgameScr.SetActive(true);
            scoreDisplay.text = ss.Score.ToString();
        }

        if(soundScript.soundOnBool)
        {
            auso.PlayOneShot(gameoverAudio);
        }

	}
	


}
