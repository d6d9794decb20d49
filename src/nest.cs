using UnityEngine;

/// <summary>
/// Target that awards plusScrore, 200 by default, to the scoreSripct on the main camera. It then
/// resets the ball to its start and puts the table back in spring mode.
/// </summary>
public class nest : MonoBehaviour {

	public PinballGame pg;
	public GameObject ball;
	private Vector3 origBallPos;
	public int plusScrore = 200;
	
	void Start () {
		origBallPos = ball.transform.position;
	}

	void OnTriggerEnter2D() {
		Camera.main.GetComponent<scoreSripct>().Score+=plusScrore;
		ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		ball.GetComponent<Rigidbody2D>().angularVelocity = 0;
		ball.transform.position = origBallPos;
		pg.state = 0;
	}
}
