using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Opening and closing only toggle the panel's active state.
/// </summary>
public class LanguageSelector : MonoBehaviour {

    //Panel
    public GameObject langSelectorPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //OpenPanel
    public void OpenPanel()
    {
        langSelectorPanel.gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        langSelectorPanel.gameObject.SetActive(false);
    }
}
