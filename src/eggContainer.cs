/*
 * Runs the egg skin picker. eggTextures 0 to 2 are free, 3 to 7 cost eggDiamondPrice1 and 8 to 10
 * cost eggDiamondPrice2, paid from the diamonds of the AppodealScript on this GameObject. A choice
 * goes onto the egg renderer at once. If there are not enough diamonds, alert animations and a
 * sound play, the egg switches to emptyMaterial and the picker stays open. The chosen material's
 * name is saved under "eggMaterial", and LoadMaterial loads it again from Resources.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class eggContainer : MonoBehaviour
{
    [Header("Egg Components")]
    public Material[] eggTextures;
    public Material emptyMaterial;
    public int eggDiamondPrice1;
    public int eggDiamondPrice2;
    eggPet myEggPet;
    public GameObject egg;
    public GameObject eggSelectorPanel;
    public string currentMaterial;
    /// <summary>
    /// Set for the empty egg; HidePanel and a paid purchase clear it.
    /// </summary>
    public bool isEmptyEgg;

    [Header("UI")]
    public GameObject inGameDiamondHolder;
    public AudioSource alertClip;

    [Header("Animations")]
    public Animation watchAdvA;
    public Animation iGPDiamondPanelAnim;

    [Header("Controllers")]
    gameScript gs;
    AppodealScript DiamondSystem;
    /// <summary>
    /// Needs gameScript and AppodealScript on the same GameObject. The CheckMaterial call here
    /// tests whatever currentMaterial holds before LoadMaterial has run.
    /// </summary>
    void Start()
    {
        gs = GetComponent<gameScript>();
        DiamondSystem = GetComponent<AppodealScript>();
        CheckMaterial();
    }

    /// <summary>
    /// Opening the picker hides the game overlay and turns tapping off until HidePanel turns both
    /// back on.
    /// </summary>
    public void EnablePanel()
    {
        eggSelectorPanel.SetActive(true);
        inGameDiamondHolder.gameObject.SetActive(true);
        gs.overlayPanelGO.SetActive(false);
        gs.tapActive = false;
    }

    /// <summary>
    /// stateID becomes 1, or 2 when currentStation is 0.
    /// </summary>
    public void HidePanel()
    {
        eggSelectorPanel.SetActive(false);
        gs.overlayPanelGO.SetActive(true);
        gs.stateID = 1;
        isEmptyEgg = false;
        gs.tapActive = true;
        if(gs.currentStation == 0)
        {
            gs.stateID = 2;
        }
    }

    public void setEmptyEgg()
    {
        egg.GetComponent<Renderer>().material = emptyMaterial;
        currentMaterial = emptyMaterial.name;
        SaveMaterial();
        isEmptyEgg = true;
    }

    public void SelectFreeEgg1() {
        egg.GetComponent<Renderer>().material = eggTextures[0];
        currentMaterial = eggTextures[0].name;
        HidePanel();
        SaveMaterial();
    }
    public void SelectFreeEgg2() {
        egg.GetComponent<Renderer>().material = eggTextures[1];
        currentMaterial = eggTextures[1].name;
        HidePanel();
        SaveMaterial();
    }
    public void SelectFreeEgg3() {
        egg.GetComponent<Renderer>().material = eggTextures[2];
        currentMaterial = eggTextures[2].name;
        HidePanel();
        SaveMaterial();
    }

    /// <summary>
    /// SaveMaterial runs after BuyEgg, so a failed purchase saves the empty material name that
    /// setEmptyEgg just set, not the chosen skin.
    /// </summary>
    public void SelectPayEgg1() {
        egg.GetComponent<Renderer>().material = eggTextures[3];
        currentMaterial = eggTextures[3].name;
        BuyEgg();
        SaveMaterial();
    }

    public void SelectPayEgg2() {
        egg.GetComponent<Renderer>().material = eggTextures[4];
        currentMaterial = eggTextures[4].name;
        BuyEgg();
        SaveMaterial();
    }

    public void SelectPayEgg3() {
        egg.GetComponent<Renderer>().material = eggTextures[5];
        currentMaterial = eggTextures[5].name;
        BuyEgg();
        SaveMaterial();
    }

    public void SelectPayEgg4() {
        egg.GetComponent<Renderer>().material = eggTextures[6];
        currentMaterial = eggTextures[6].name;
        BuyEgg();
        SaveMaterial();
    }

    public void SelectPayEgg5() {
        egg.GetComponent<Renderer>().material = eggTextures[7];
        currentMaterial = eggTextures[7].name;
        BuyEgg();
        SaveMaterial();
    }

    /// <summary>
    /// Premium skins go through BuyEgg2, which charges eggDiamondPrice2 and fails the same way.
    /// </summary>
    public void SelectPremiumEgg1() {
        egg.GetComponent<Renderer>().material = eggTextures[8];
        currentMaterial = eggTextures[8].name;
        BuyEgg2();
        SaveMaterial();
    }

    public void SelectPremiumEgg2() {
        egg.GetComponent<Renderer>().material = eggTextures[9];
        currentMaterial = eggTextures[9].name;
        BuyEgg2();
        SaveMaterial();
    }

    public void SelectPremiumEgg3() {
        egg.GetComponent<Renderer>().material = eggTextures[10];
        currentMaterial = eggTextures[10].name;
        BuyEgg2();
        SaveMaterial();
    }

    /// <summary>
    /// Holding exactly the price is enough: 50 diamonds buys a 50-diamond egg and leaves 0, which
    /// is then shown and saved.
    /// </summary>
    public void BuyEgg()
    {
        if(DiamondSystem.diamonds < eggDiamondPrice1) {
            watchAdvA.Play("watchAdvAnim");
            iGPDiamondPanelAnim.Play("gemPanelAnim");
            alertClip.Play();
            setEmptyEgg();
        }
        else {
            DiamondSystem.diamonds -= eggDiamondPrice1;
            DiamondSystem.RefreshDiamondGUI();
            DiamondSystem.SaveDiamonds();
            HidePanel();
            isEmptyEgg = false;
        }
    }

    public void BuyEgg2() {
        if(DiamondSystem.diamonds < eggDiamondPrice2) {
            watchAdvA.Play("watchAdvAnim");
            iGPDiamondPanelAnim.Play("gemPanelAnim");
            alertClip.Play();
            setEmptyEgg();
        }
        else {
            DiamondSystem.diamonds -= eggDiamondPrice2;
            DiamondSystem.RefreshDiamondGUI();
            DiamondSystem.SaveDiamonds();
            HidePanel();
        }
    }

    public void SaveMaterial()
    {
        PlayerPrefs.SetString("eggMaterial", currentMaterial);
    }

    /// <summary>
    /// The saved name must match a material asset under Resources/eggs/Materials.
    /// </summary>
    public void LoadMaterial()
    {
        currentMaterial = PlayerPrefs.GetString("eggMaterial");
        egg.GetComponent<Renderer>().material = Resources.Load("eggs/Materials/" + currentMaterial) as Material;
        CheckMaterial();
    }

    public void CheckMaterial()
    {
        // Flags an empty egg once the saved material is loaded; it never clears the flag.
        if (currentMaterial == emptyMaterial.name)
        {
            isEmptyEgg = true;
        }
    }
}
