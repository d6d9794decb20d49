using UnityEngine;

/// <summary>
/// Holds the game's panels. The main menu and the in-game menu are shown one at a time.
/// </summary>
public class MenuController : MonoBehaviour
{
    [Header("Panels")]
    public GameObject profPanel;
    public GameObject wheelPanel;
    public GameObject mapPanel;
    public GameObject settingsPanel;
    public GameObject resetPanel;
    public GameObject tutorialPanel;

    [Header("Menus")]
    public GameObject mainMenuPanel;
    public GameObject ingameMenuPanel;

    public void EnableMainMenu()
    {
        mainMenuPanel.SetActive(true);
        ingameMenuPanel.SetActive(false);
    }

    public void EnableIngameMenu()
    {
        mainMenuPanel.SetActive(false);
        ingameMenuPanel.SetActive(true);
    }
}
