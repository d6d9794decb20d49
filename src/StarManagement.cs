/*
 * Shows the chosen number of stars and passes that rating on to ReviewManagement.Rated.
 */
using UnityEngine;

public class StarManagement : MonoBehaviour {

    public GameObject[] stars;

    public ReviewManagement rm;

	// Use this for initialization
	void Awake () {
        for(int i=0;i<stars.Length;i++)
            stars[i].SetActive(false);
	}
	
    public void Review(int starsCount)
    {
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(false);

        // starsCount must not exceed stars.Length; for example, a rating of 3 out of 5 lights
        // stars 0 to 2 after all five were cleared.
        for (int i = 0; i < starsCount; i++)
            stars[i].SetActive(true);

        rm.Rated(starsCount);
    }


}
