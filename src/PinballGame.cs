/*
 * Runs the pinball table in two modes chosen by state. In mode 0, the player drags the launch
 * spring, as in the mini game, while both flippers return to rest. In mode 1, holding a touch or
 * the mouse on either screen half swings that side's flipper. Switch triggers call switched to
 * change mode, and the drain and nest scripts set state back to 0. While a flipper is still
 * swinging, its armBouncer is told to launch the ball, and the flip sound plays on the first
 * swinging frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinballGame : MonoBehaviour,switchScript.switchScriptInterface {

	public Transform arm1,arm2;
	/// <summary>
	/// arm1rot and arm2rot hold the rest angles from Start. The *rotcurr fields are the angles
	/// applied each frame, in degrees.
	/// </summary>
	private Vector3 arm1rotcurr,arm2rotcurr;
	private Vector3 arm1rot,arm2rot;
	public	Rigidbody2D	spring;
	private Vector2 		savedMouse;
	public  AudioClip    springSound;
    public  AudioClip    armSound;
	public Rigidbody2D	ball;
	private Vector3 pose;
	private Transform origparent;
	public int state;
	public GameObject endgameScr;
    public Transform switch1,switch2;
    /// <summary>
    /// The PREV flags keep last frame's swing state, so the flip sound plays only when a swing
    /// starts.
    /// </summary>
    bool shooting1,shooting2,PREVshooting1,PREVshooting2;


	void Start(){
		arm1rotcurr = arm1rot = arm1.rotation.eulerAngles;
		arm2rotcurr = arm2rot = arm2.rotation.eulerAngles;
	}
	
	public void	Reset(){	
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
	public void Menu(){	
		UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
	}

	void Update () {
		if(endgameScr.activeSelf)
			return;

		switch(state){
			case 0:
					springUpdate();
			break;
			case 1:
					armsUpdate();
			break;
		}
	}

	/// <summary>
	/// Called for each switch trigger: switch1 enables the flippers, and switch2 returns to spring
	/// mode.
	/// </summary>
	public void switched(Transform t){
		if(t==switch1) {
			state = 1;
		}
		if(t==switch2)
		{
			state = 0;
		}
	}

	void armsUpdate(){

        PREVshooting1 = shooting1;
        PREVshooting2 = shooting2;

        Debug.Log("PREVshooting1 "+PREVshooting1);

        shooting1 = false;
        shooting2 = false;

		bool arm2up=true;
		bool arm1up=true;

		if(Input.GetMouseButton(0)){
			if(Application.isEditor){
				// In the editor, the mouse position picks the side: the left half drives arm2 and
				// the right half drives arm1.
				if(Input.mousePosition.x<Screen.width/2){
					if(leftArm())shooting2=true;
					arm2up=false;
				}else{
					if(rightArm())shooting1=true;
					arm1up=false;
				}
			}
			// Touches are read only while mouse button 0 is reported held, and each touch drives
			// the flipper on its screen half.
			foreach (Touch value in Input.touches) {
				if(value.position.x<Screen.width/2){
					if(leftArm())shooting2=true;
					arm2up=false;
				}else{
					if(rightArm())shooting1=true;
					arm1up=false;
				}
			}
		}

		// A flipper not held this frame swings back toward rest at 600 degrees per second. At 60
		// fps that is 10 degrees per frame, and it stops once at or past rest.
		if(arm1up){
			if(arm1rot.z+0>arm1rotcurr.z){
				arm1rotcurr.z+=600f*Time.deltaTime;
			}
			shooting1 = false;
		}
		if(arm2up){
			if(arm2rot.z-0<arm2rotcurr.z){
				arm2rotcurr.z-=600f*Time.deltaTime;
			}
			shooting2 = false;
		}
		arm1.rotation=Quaternion.Euler(arm1rotcurr);
		arm2.rotation=Quaternion.Euler(arm2rotcurr);
		// armBouncer launches the ball only on frames where the flipper is actually moving. A
		// flipper held at its limit does not launch.
		arm1.GetComponent<armBouncer>().bouncyNow=shooting1;
		arm2.GetComponent<armBouncer>().bouncyNow=shooting2;
	}

	bool rightArm(){
		// arm1 swings toward lower z at 1200 degrees per second until it is 45 or more degrees
		// below rest. At 60 fps, it goes 0, -20, -40, -60 and then stops, so the last step can
		// pass -45.
		if(arm1rot.z<arm1rotcurr.z+45){
			if(PREVshooting1==false){
                if(soundScript.soundOnBool)
                {
                    GetComponent<AudioSource>().PlayOneShot(armSound);
                    Debug.Log("armSound "+Time.time);
                }
			}
			arm1rotcurr.z-=1200f*Time.deltaTime;
			return true;
		}
		return false;
	}

	bool leftArm(){
		// Mirror of rightArm: arm2 swings toward higher z until it is 45 or more degrees above
		// rest.
		if(arm2rot.z>arm2rotcurr.z-45){
			if(PREVshooting2==false ){
                if(soundScript.soundOnBool)
                {
                    GetComponent<AudioSource>().PlayOneShot(armSound);
                    Debug.Log("armSound "+Time.time);
                }
			}				
			arm2rotcurr.z+=1200f*Time.deltaTime;
			return true;
		}
		return false;
	}

	void springUpdate(){
		if ( Input.GetMouseButtonDown(0))
		{
			savedMouse = Input.mousePosition;
			spring.isKinematic = true;
		}

		if (Input.GetMouseButton(0))
		{
			pose = spring.transform.localPosition;
			// Same drag rule as the mini game: a full screen height moves the spring two local
			// units, kept within -1.05 to -0.27.
			pose.y -= (savedMouse.y - Input.mousePosition.y) / Screen.height * 2;
			if(pose.y < -1.05f)pose.y = -1.05f;
			if(pose.y > -0.27f)pose.y = -0.27f;
			savedMouse = Input.mousePosition;
			spring.transform.localPosition = pose;
		}

		if (Input.GetMouseButtonUp(0))
		{
			spring.isKinematic = false;
            if(pose.y <= -0.4f && soundScript.soundOnBool)GetComponent<AudioSource>().PlayOneShot(springSound);

		}


		// In spring mode, both flippers keep easing back to rest.
		if(arm1rot.z+0>arm1rotcurr.z){
			arm1rotcurr.z+=600f*Time.deltaTime;
		}
		if(arm2rot.z-0<arm2rotcurr.z){
			arm2rotcurr.z-=600f*Time.deltaTime;
		}
		arm1.rotation=Quaternion.Euler(arm1rotcurr);
		arm2.rotation=Quaternion.Euler(arm2rotcurr);
	}


	
}
