using UnityEngine;

/// <summary>
/// One per station: where the camera looks when the station is focused, and the station's
/// dinosaur material with its eight skins, two colours each.
/// </summary>
public class KenelCameraManager : MonoBehaviour
{
    [Header("Camera")]
    public float targetCamFOV;
    public int stationID;

    [Header("Dino")]
    public bool isDino;
    public GameObject particleSpawn;
    public Material DinoMaterial;

    [Header("Skins")]
    public Color[] FreeSkin1;
    public Color[] FreeSkin2;
    public Color[] FreeSkin3;
    public Color[] FreeSkin4;
    public Color[] PaidSkin5;
    public Color[] PaidSkin6;
    public Color[] PaidSkin7;
    public Color[] PaidSkin8;
    public Color[] DefaultSkin;

    [Header("Current Skin")]
    public bool isColored;
    public string currentSkin;

    /// <summary>
    /// gameScript saves a hatched dinosaur under "dino" + its station number.
    /// </summary>
    public bool isDinoBorn
    {
        get { return PlayerPrefs.HasKey("dino" + stationID); }
    }

    public void SetDefaultSkin()
    {
        DinoMaterial.color = DefaultSkin[0];
        DinoMaterial.SetColor("_SpecColor", DefaultSkin[1]);
        isColored = false;
        currentSkin = string.Empty;
    }
}
