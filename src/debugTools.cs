using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references only and has no behaviour.
/// </summary>
public class debugTools : MonoBehaviour {

    public gameScript gs;

    public Text gameState;
    public GameObject gameStateObj;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
    }
}
