/*
 * Handles one floating label: makeSeen places it at a tap position and colours it by tap type,
 * then Update moves it up and fades it each frame until it hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class tapTextScript : MonoBehaviour{
    Text myText;
    bool seen;
    int counter;
    Vector2 pos;
    float yMove;
    bool userTap;

    float my_r;
    float my_g;
    float my_b;

    void Awake () {
        myText = gameObject.GetComponent<Text>();
		hide ();
        // Speed depends on screen height; a screen 1000 px tall moves the label 2 px per frame.
        yMove = Screen.height / 500f;
	}

    public void makeSeen(Vector2 tapPos, string val,bool u) {
		userTap = u;
        try{
			myText.color = userTap?dataholder.userTapColor:dataholder.autoTapColor;
        }catch{

        }
		// The RGB values are kept so that fading and hide change only the alpha.
		my_r = myText.color.r;
		my_g = myText.color.g;
		my_b = myText.color.b;

        myText.text = val;
        pos = tapPos;
        myText.transform.position = pos;
        seen = true;
        counter = 0;
    }

    public void hide() {
		try{
			myText.color = new Color (my_r, my_g, my_b, 0);
        }catch{

        }
        seen = false;
    }

	void Update () {
        if (seen == true) {
            counter++;
            // Alpha drops by 3/255 per frame and reaches 0 at frame 85; the label is hidden at
            // frame 100.
            myText.color = new Color(my_r, my_g, my_b, 1f-counter*3f/255f);

            pos.y += yMove;

            myText.transform.position = pos;

            if (counter >= 100) {
                hide();
            }
        }
	}
}
