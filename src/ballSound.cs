using UnityEngine;

/// <summary>
/// Plays a sound for ball contacts, picked by the name of the other object, when
/// soundScript.soundOnBool is set.
/// </summary>
public class ballSound : MonoBehaviour {

	public AudioClip hit;
	public AudioClip star;
	public AudioClip bouncer;
	
	private AudioSource auso;
	// Use this for initialization
	void Start () {
		auso = GetComponent<AudioSource>();
	}

	void OnCollisionEnter2D(Collision2D d){
        if(!soundScript.soundOnBool)
            return;
		playsound(d.collider.gameObject.name);
	}

	void OnTriggerEnter2D(Collider2D d){
        if(!soundScript.soundOnBool)
            return;
		playsound(d.gameObject.name);
	}

	void playsound(string name){

		// The checks are independent: "BGmap_collide" or "arm" plays the hit clip, any name
		// starting with "dem" plays the bouncer clip, and "star" plays the star clip. Other names
		// stay silent.
		if(name.Equals("BGmap_collide") || name.Equals("arm")){
			auso.PlayOneShot(hit);
		}

		if(name.StartsWith("dem")){
			auso.PlayOneShot(bouncer);
		}

		if(name.Equals("star")){
			auso.PlayOneShot(star);
		}
	}
}
