/*
 * Runs the naming screen shown when a new dinosaur arrives. CheckNewDino reads gs.newDinoID and,
 * for values 1 to 9, opens the panel, shows that dinosaur's model, fills in its default name,
 * opens the on-screen keyboard and reports its achievement. RenameDino then saves the typed name,
 * or the default when the field is empty, in PlayerPrefs under "Dino<id>name", calls
 * StatManager.SendDinoData and closes the panel. LoadDinoNames reads the nine saved names back at
 * Start, and DeleteDinoNames removes them. Update copies the field text and gs.newDinoID every
 * frame, and RenameDino works from those copies.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoPanelController : MonoBehaviour {

    [Header("Misc")]
    public gameScript gs;
    /// <summary>
    /// Copies gs.newDinoID each frame, and RenameDino builds the PlayerPrefs key from it: id 3
    /// writes "Dino3name", the key LoadDinoNames reads into Dino3Name.
    /// </summary>
    public int id;
    public StatManager _StatManager;
    public starterPackageManager _StarterPackageManager;
    public SocialPlatformManager _SocialManager;

    [Header("UI Elements")]
    public GameObject DinoPanel;
    public InputField DinoNameField;
    public Text DinoNamePlaceholder;
    public Button DinoRenameB;

    [Header("Animations")]
    public ParticleSystem starPS;

    [Header("Storing Dino Data [temporaryVars]")]
    public string DinoNametmp;
    /// <summary>
    /// Default name of the dinosaur being named, set by CheckNewDino together with the field's
    /// starting text.
    /// </summary>
    public string DinoNameDeftmp;
    public int dinoIDData;
    /// <summary>
    /// Model shown while the panel is open; CheckNewDino sets it, and CloseDinoPanel hides it and
    /// sets it to null.
    /// </summary>
    public GameObject currentDinoModel;

    [Space(10)]
    [Header("Dino1 Section")]
    public string Dino1Name;
    public string Dino1DefName;
    public GameObject Dino1Model;
    public Color Dino1Color1;
    public KenelCameraManager _Dino1KenelManager;

    [Header("Dino2 Section")]
    public string Dino2Name;
    public string Dino2DefName;
    public GameObject Dino2Model;
    public KenelCameraManager _Dino2KenelManager;

    [Header("Dino3 Section")]
    public string Dino3Name;
    public string Dino3DefName;
    public GameObject Dino3Model;
    public KenelCameraManager _Dino3KenelManager;

    [Header("Dino4 Section")]
    public string Dino4Name;
    public string Dino4DefName;
    public GameObject Dino4Model;
    public KenelCameraManager _Dino4KenelManager;

    [Header("Dino5 Section")]
    public string Dino5Name;
    public string Dino5DefName;
    public GameObject Dino5Model;
    public KenelCameraManager _Dino5KenelManager;

    [Header("Dino6 Section")]
    public string Dino6Name;
    public string Dino6DefName;
    public GameObject Dino6Model;
    public KenelCameraManager _Dino6KenelManager;

    [Header("Dino7 Section")]
    public string Dino7Name;
    public string Dino7DefName;
    public GameObject Dino7Model;
    public KenelCameraManager _Dino7KenelManager;

    [Header("Dino8 Section")]
    public string Dino8Name;
    public string Dino8DefName;
    public GameObject Dino8Model;
    public KenelCameraManager _Dino89KenelManager;

    [Header("Dino9 Section")]
    public string Dino9Name;
    public string Dino9DefName;
    public GameObject Dino9Model;
    public KenelCameraManager _Dino9KenelManager;

    void Start() {
        LoadDinoNames();
    }

    void Update() {
        DinoNametmp = DinoNameField.text;
        id = gs.newDinoID;
    }

    /// <summary>
    /// The panel and the star particle effect start together, and CloseDinoPanel stops both.
    /// </summary>
    public void OpenDinoPanel() {
        DinoPanel.gameObject.SetActive(true);
        starPS.Play();
    }

    /// <summary>
    /// Needs currentDinoModel to be set, because it deactivates that model before clearing the
    /// reference; each branch of CheckNewDino sets it right after opening the panel.
    /// </summary>
    public void CloseDinoPanel() {
        DinoPanel.gameObject.SetActive(false);
        currentDinoModel.gameObject.SetActive(false);
        currentDinoModel = null;
        starPS.Stop();
    }

    /// <summary>
    /// The saved name comes from DinoNametmp, the copy Update takes of the field, so an entry left
    /// empty saves DinoNameDeftmp, the default that CheckNewDino chose.
    /// </summary>
    public void RenameDino() {
        DinoNameField.text = Dino1Name;
        if(DinoNametmp == string.Empty) {
            PlayerPrefs.SetString("Dino" + id + "name", DinoNameDeftmp);
        } else {
            PlayerPrefs.SetString("Dino" + id + "name", DinoNametmp);
        }
        // Set from the same gs.newDinoID that id copies, before SendDinoData is called.
        dinoIDData = gs.newDinoID;
        _StatManager.SendDinoData();
        // Closing comes after saving, so the model is cleared only once the name is stored; the
        // starter package panel follows only when activated is set.
        CloseDinoPanel();
        if(_StarterPackageManager.activated) {
            _StarterPackageManager.EnablePanel();
        }
    }

    /// <summary>
    /// A key that was never written reads back as an empty string, which is GetString's default.
    /// </summary>
    public void LoadDinoNames() {
        Dino1Name = PlayerPrefs.GetString("Dino1name");
        Dino2Name = PlayerPrefs.GetString("Dino2name");
        Dino3Name = PlayerPrefs.GetString("Dino3name");
        Dino4Name = PlayerPrefs.GetString("Dino4name");
        Dino5Name = PlayerPrefs.GetString("Dino5name");
        Dino6Name = PlayerPrefs.GetString("Dino6name");
        Dino7Name = PlayerPrefs.GetString("Dino7name");
        Dino8Name = PlayerPrefs.GetString("Dino8name");
        Dino9Name = PlayerPrefs.GetString("Dino9name");
    }

    /// <summary>
    /// Besides the nine slots, this also removes "Dino-1name", the key RenameDino would write when
    /// newDinoID is -1.
    /// </summary>
    public void DeleteDinoNames() {
        PlayerPrefs.DeleteKey("Dino1name");
        PlayerPrefs.DeleteKey("Dino2name");
        PlayerPrefs.DeleteKey("Dino3name");
        PlayerPrefs.DeleteKey("Dino4name");
        PlayerPrefs.DeleteKey("Dino5name");
        PlayerPrefs.DeleteKey("Dino6name");
        PlayerPrefs.DeleteKey("Dino7name");
        PlayerPrefs.DeleteKey("Dino8name");
        PlayerPrefs.DeleteKey("Dino9name");
        PlayerPrefs.DeleteKey("Dino-1name");
    }

    /// <summary>
    /// Focuses the field and opens the device keyboard with the current text as both starting text
    /// and placeholder; autocorrection, multiline, secure and alert are all off.
    /// </summary>
    public void LoadNamesToKeyboard() {
        DinoNameField.ActivateInputField();
        TouchScreenKeyboard.Open(DinoNameField.text, TouchScreenKeyboardType.Default, false, false, false, false, DinoNameField.text);
    }

    /// <summary>
    /// Chooses the dinosaur from gs.newDinoID, not from its argument. The nine branches differ only
    /// in the model, default name and achievement they use, and a value outside 1 to 9 matches none
    /// of them, so the panel stays closed.
    /// </summary>
    public void CheckNewDino(int id) {
        if(gs.newDinoID == 1) {
            OpenDinoPanel();
            currentDinoModel = Dino1Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino1DefName;
            DinoNameDeftmp = Dino1DefName;
            LoadNamesToKeyboard();
            // Only dinosaur 1 sets this, so only naming the first dinosaur leads RenameDino on to
            // the starter package panel.
            _StarterPackageManager.activated = true;
            _SocialManager.ReportAchievement1();
        }
        if(gs.newDinoID == 2) {
            OpenDinoPanel();
            currentDinoModel = Dino2Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino2DefName;
            DinoNameDeftmp = Dino2DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement2();
        }
        if(gs.newDinoID == 3) {
            OpenDinoPanel();
            currentDinoModel = Dino3Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino3DefName;
            DinoNameDeftmp = Dino3DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement3();
        }
        if(gs.newDinoID == 4) {
            OpenDinoPanel();
            currentDinoModel = Dino4Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino4DefName;
            DinoNameDeftmp = Dino4DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement4();
        }
        if(gs.newDinoID == 5) {
            OpenDinoPanel();
            currentDinoModel = Dino5Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino5DefName;
            DinoNameDeftmp = Dino5DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement5();
        }
        if(gs.newDinoID == 6) {
            OpenDinoPanel();
            currentDinoModel = Dino6Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino6DefName;
            DinoNameDeftmp = Dino6DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement6();
        }
        if(gs.newDinoID == 7) {
            OpenDinoPanel();
            currentDinoModel = Dino7Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino7DefName;
            DinoNameDeftmp = Dino7DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement7();
        }
        if(gs.newDinoID == 8) {
            OpenDinoPanel();
            currentDinoModel = Dino8Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino8DefName;
            DinoNameDeftmp = Dino8DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement8();
        }
        if(gs.newDinoID == 9) {
            OpenDinoPanel();
            currentDinoModel = Dino9Model;
            currentDinoModel.gameObject.SetActive(true);
            DinoNameField.text = Dino9DefName;
            DinoNameDeftmp = Dino9DefName;
            LoadNamesToKeyboard();
            _SocialManager.ReportAchievement9();
        }
    }
}
