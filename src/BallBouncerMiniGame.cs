/*
 * Moves the launcher spring of the ball-bouncer mini game with mouse or touch drags. Pressing
 * makes the spring kinematic, and dragging slides it vertically within fixed limits. Releasing
 * hands it back to physics so it can push the ball. Reset reloads the active scene, and Menu loads
 * the "loading" scene.
 */
using UnityEngine;

public class BallBouncerMiniGame : MonoBehaviour {

    public	Rigidbody2D	spring;
    private Vector2 		savedMouse;
    public  AudioClip    springSound;
    public Rigidbody2D	ball;
    public  GameObject      endgameScr;
    private Vector3 pose;
    private Transform origparent;
    public void	Reset(){	
	    UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
    public void Menu(){	
	    UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
    }

	void Update () {
        // Input is ignored once the end-game screen is showing.
        if(endgameScr.activeSelf)
        return;

        if ( Input.GetMouseButtonDown(0))
        {
            savedMouse = Input.mousePosition;
            // While kinematic, physics stops moving the spring, so only the drag code below places
            // it.
            spring.isKinematic = true;
        }

        if (Input.GetMouseButton(0))
        {
            pose = spring.transform.localPosition;
            // Lowers the spring by the drag since last frame, with a full screen height worth two
            // local units. On a 1000 px screen, a 250 px downward drag lowers it 0.5. The next two
            // lines keep y between -1.05 and -0.27.
            pose.y -= (savedMouse.y - Input.mousePosition.y) / Screen.height * 2;
            if(pose.y < -1.05f)pose.y = -1.05f;
            if(pose.y > -0.27f)pose.y = -0.27f;
            savedMouse = Input.mousePosition;
            spring.transform.localPosition = pose;
        }

        if (Input.GetMouseButtonUp(0))
        {
            spring.isKinematic = false;
            // The spring sound plays only when the spring was pulled down to -0.4 or lower, and
            // only when soundScript.soundOnBool is set.
            if(pose.y <= -0.4f && soundScript.soundOnBool)GetComponent<AudioSource>().PlayOneShot(springSound);
        }
	}
}
