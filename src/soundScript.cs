/*
 * Plays music and sound effects through static methods that use the single instance stored in
 * myself, and drives the sound toggle button. Every access to soundOnBool reads or writes
 * PlayerPrefs, so the setting persists and defaults to on. Awake must run before any static call,
 * because it sets myself and finds the button image and text by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundScript : MonoBehaviour {

	static soundScript myself;
	public AudioSource[] sounds;
	public AudioSource[] musics;
    static int gameMusic = 0;
    /// <summary>
    /// These are positions in the sounds array; playing alert needs at least 18 entries.
    /// </summary>
    static int click = 13;
    static int wheelWin = 14;
    static int wheelTick = 15;
    static int newDino = 16;
    static int alert = 17;

	public enum musicTypes{
		game,
	}

	public enum soundTypes{
		tap,
		wheelTick,
		wheelWin,
		newDino,
		alert,
		click,
		dino,
	}

    /// <summary>
    /// Tap and dino sounds pick at random from these positions. Random.Range with ints excludes the
    /// maximum, so every entry can be picked.
    /// </summary>
    static int[] randomTap = {0,1,2,3,4,5};
    static int[] randomDino = { 6,7,8,9,10,11,12};

	public static Image soundButtonImage;
	public Sprite[] soundSprite;
	public static Text soundButtonText;
	public static bool soundOnBool{
		get{
			// Key "soundOn", with 1 meaning on and a missing key counting as on.
			return PlayerPrefs.GetInt("soundOn",1)==1;
		}
		set{
			PlayerPrefs.SetInt("soundOn",value?1:0);
		}
	}
	
	
	void Awake(){
		myself = this;
		soundButtonImage = GameObject.FindGameObjectWithTag("soundButtonImage").GetComponent<UnityEngine.UI.Image>();
		soundButtonText = GameObject.FindGameObjectWithTag("soundButtonText").GetComponent<UnityEngine.UI.Text>();
		refreshSoundButtonImage();
	}
	
	
	public void changeSoundButtonClick(){
		
		// The flag is flipped first, so the check below sees the new state: turning sound on
		// starts the game music again, and turning it off stops every music source.
		soundOnBool=!soundOnBool;
		refreshSoundButtonImage();
		if(soundOnBool){
			playMusic(soundScript.musicTypes.game);
		}else{
			stopMusic();
		}
	}
	
	public static void refreshSoundButtonImage(){
		
		soundButtonImage.sprite = myself.soundSprite[soundOnBool?0:1];
		soundButtonText.text = soundOnBool?"sound on":"sound off";
	}
	
	//PLAY
	public static void playMusic(soundScript.musicTypes i){
		if(soundOnBool){
			switch(i){
			case soundScript.musicTypes.game:
                    // Game music plays musics[0] and musics[1] together.
                    myself.musics[gameMusic].Play();
                    myself.musics[1].Play();
                    break;
			}
		}else{//SOUNDOFF
			
		}
	}
	//STOP_MUSIC
	public static void stopMusic(){
		// Stops every music source whatever the sound setting is.
		foreach(AudioSource single in myself.musics){
			single.Stop();
		}
	}
	//PLAY_SOUND
	public static void playSound(soundScript.soundTypes i){
        
            if (soundOnBool){

			switch(i){
			case soundScript.soundTypes.click:
                    break;
			case soundScript.soundTypes.wheelTick:
                    myself.sounds[wheelTick].Play();
                    break;
			case soundScript.soundTypes.wheelWin:
                    myself.sounds[wheelWin].Play();
                    break;
			case soundScript.soundTypes.newDino:
                    myself.sounds[newDino].Play();
                    break;
			case soundScript.soundTypes.alert:
                    myself.sounds[alert].Play();
                    break;
			case soundScript.soundTypes.tap:
                    myself.sounds[randomTap[UnityEngine.Random.Range(0, randomTap.Length)]].Play();
                    break;
			case soundScript.soundTypes.dino:
                    myself.sounds[randomDino[UnityEngine.Random.Range(0, randomDino.Length)]].Play();
                    break;
			}
		    }
        }
  
}
