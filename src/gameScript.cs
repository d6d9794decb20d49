/*
 * Runs the main game loop of an egg-tapping game. Taps, keyboard input, daily bonuses, gift boxes
 * and offline earnings all feed into one eggPet through tapEvent. Each feed is followed by saveEgg
 * and a refresh of the on-screen counters. When the egg's remaining taps reach zero it hatches
 * into a dinosaurPet or is replaced. FixedUpdate drives most of it each physics step: game-state
 * flags from stateID, dinosaur energy and auto-taps, multiplier expiry, the prize-wheel spin, the
 * gift button, and touch or mouse input that pans the map or selects a station. Progress is kept
 * in PlayerPrefs as underscore-separated strings and date strings, so save and load must agree on
 * those formats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gameScript : MonoBehaviour {

    /// <summary>
    /// Recomputed every FixedUpdate as 1 plus the number of dinosaurs that currently have energy,
    /// so any value set elsewhere lasts only until the next physics step.
    /// </summary>
    public static int tapValue = 1;


    #region comp

    /// <summary>
    /// The single live egg. It is replaced wholesale by makeEgg, and every tap path, bonus and save
    /// reads it, so it must exist before FixedUpdate runs; Start creates it through loadEgg.
    /// </summary>
    private eggPet myEggPet;
    private Camera mapCamera;
    private GameObject mapHolderGO;
    public StatManager _StatManager;
    public MenuController _MenuController;
    public AppodealScript appodealS;
    public eggContainer eggCon;
    public tapTextManagerScript eggTapTextManager;
    public GameObject overlayPanelGO;
    public Image tutorialImage;
    public Sprite[] tutorialImageSpriteArr;
    public Sprite tutLastSprite, tutNextSprite;
    /// <summary>
    /// Built in Awake from the ten inspector arrays so a station index from a collider tag can pick
    /// its colliders. Index 0 belongs to the egg.
    /// </summary>
    private Collider[][] stationAllColliders;
    public Collider[] station0Colliders;
    public Collider[] station1Colliders;
    public Collider[] station2Colliders;
    public Collider[] station3Colliders;
    public Collider[] station4Colliders;
    public Collider[] station5Colliders;
    public Collider[] station6Colliders;
    public Collider[] station7Colliders;
    public Collider[] station8Colliders;
    public Collider[] station9Colliders;

    #endregion

    #region variables

    /// <summary>
    /// Despite the name, setMapRot writes this value into the main camera's x position; the map
    /// pans sideways rather than rotating.
    /// </summary>
    private float mapCurrentRotZ;    // local rotation of map holder empty
    /// <summary>
    /// setMapRot clamps to this range unless forced; the default start value of -243 from
    /// defaultMapCamPosXY lies just inside the lower bound.
    /// </summary>
    private float mapMinRotZ = -243.4f,mapMaxRotZ = 64.0f;   // minimum rotation out of limits

    //touch
    private Vector2 firstPressPos;
    private Vector2 currentPressPos;
    private Vector2 lastPressPos;
    public bool touchActive = true;
    private float tempMapGOPosY;
    public bool touchNow;
    //tween
    private float targetRot, targetPos, targetPosY, targetSize;
    //holders
    public int selectedStation = -1;
    //speed
    [Header("touchGfx")]
    public touchEvents touchEvents;   // enable dual tap gfx
    public float moveSpeed;
    private float currentSpeed;
    // if user move map once - disable brig egg effect
    public bool userMovedMapBool = false;
    //dinosaurs
    GameObject[] dinoGOs;

    #endregion

    [Header("Main Tap Event")]
    public bool tapActive;

    // Eventsystem keeper
    private UnityEngine.EventSystems.EventSystem _eventSystem;

    // Wheel
    private bool wheelAnimNow = false;
    public RectTransform wheelRectTransform;

    //Telep panels
    [Space(10)]
    [Header("Dino Interactables")]
    public DinoPanelController DPC;
    public GameObject DinoInteractPanel;
    public KenelPanelController _KenelPanelController;

    [Header("Camera Management")]
    public KenelCameraManager currentView;
    public KenelCameraManager currentNewDino;
    public KenelCameraManager[] camPoints;
    public GameObject mainCamera;
    public bool saveCamData;
    public float currentCamFOV;
    public float currentCamY;
    public float camY;
    public bool mapMove;
    private Vector3 defaultMapCamPosXY = new Vector3(-243f, 222.2f, -1.3f);
    private float wheelRotateSpeed = 50f;
    private bool canZoomIn = true;
    private bool isInitializing = true;

    [Header("Game States")]
    public bool menuState;
    public bool stationState;
    public bool worldViewState;
    public int stateID;
    public int currentStation;

    [Header("Language Comps")]
    public InGameUILanguage _InGameLanguage;


    private System.DateTime nextGiftDate;
    private int bigTap, littleTap;
    private int currentTutImg = 0;

    [Space(10)]
    // crosspromo
    public CrossPromotion cpscr;

    public int newDinoID = -1;

    // tutorial
    private bool tutorialShownBool;
    public ParticleSystem multiParticle;

    private int randomDinoSoundCounter;
    private int randomDinoSoundInt;


    //dinosaurok buborékai
    public Button[] dinoBubbleArr;

    /// daily
    private float rot;
    public Animator popupAnim;
    private bool checkDaily = false;

    private bool lastFramed;
    private int lastTC;
    public int multiply;


    /// static
    public static int tapMulti;
    /// <summary>
    /// Read from PlayerPrefs in Start only when tapMulti is above zero; checkTapMulti compares it
    /// against the clock each physics step to expire the multiplier.
    /// </summary>
    public static System.DateTime tapMultiEndDate;

    /// <summary>
    /// Gift-box multiplier that stacks with tapMulti in getMultiInt; it is set by giftButtonClick
    /// and expires independently at giftMultiEndDate.
    /// </summary>
    public static int giftMulti;
    public static System.DateTime giftMultiEndDate;


    /// <summary>
    /// Grabs scene references and sets the camera to its default pan position. It then disables the
    /// colliders of every station so that only the station selected later has active colliders.
    /// Each of the ten inspector arrays must be assigned because their Length is read, though
    /// single entries may be null.
    /// </summary>
    void Awake() {
        mapMove = true;
        giftButton.SetActive(false);
        Application.targetFrameRate = 60;
        mapCamera = Camera.main;
        mapHolderGO = GameObject.FindGameObjectWithTag("mapHolderGO");
        touchEvents = gameObject.GetComponent<touchEvents>();
        randomDinoSoundInt = Random.Range(150, 500);
        setMapRot(defaultMapCamPosXY.x);
        selectedStation = -1;

        // Order matters: position a in this array is the station number parsed from a "station_N"
        // tag, with 0 used for the egg.
        stationAllColliders = new Collider[10][] {station0Colliders,station1Colliders,station2Colliders,station3Colliders,station4Colliders,station5Colliders,station6Colliders,station7Colliders,station8Colliders,station9Colliders};
        for (int a = 0; a < 10; a++) {
            for (int b = 0; b < stationAllColliders[a].Length; b++) {
                if (stationAllColliders[a][b] != null) { stationAllColliders[a][b].enabled = false; }
            }
        }
    }

    /// <summary>
    /// Restores saved progress and chooses between first-run tutorial and main menu. Runs after
    /// every Awake, so mapHolderGO, mapCamera and the disabled colliders are already in place.
    /// </summary>
    void Start() {
        mapMove = true;
        CheckGameState();

        dailyBonusPanelGO.SetActive(false);

        soundScript.playMusic(soundScript.musicTypes.game);
        _eventSystem = GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>();
        // Without a saved value the first gift box becomes available two minutes after launch; the
        // stored string is read back with DateTime.Parse in the current culture, matching how
        // giftButtonClick writes it with ToString.
        nextGiftDate = System.DateTime.Parse(PlayerPrefs.GetString("nextGiftDate", System.DateTime.Now.AddMinutes(2).ToString()));
        eggCon.CheckMaterial();

        // A multiplier above zero implies an end date was saved alongside it; the date key is only
        // read in that case.
        tapMulti = PlayerPrefs.GetInt("tapMulti", 0);
        if (tapMulti > 0) {
            tapMultiEndDate = System.DateTime.Parse(PlayerPrefs.GetString("tapMultiEndDate"));
        }

        giftMulti = PlayerPrefs.GetInt("giftMulti", 0);
        if (giftMulti > 0) {
            giftMultiEndDate = System.DateTime.Parse(PlayerPrefs.GetString("giftMultiEndDate"));
        }

        tapMultiTextRefresh();

        dinoGOs = new GameObject[10];
    // Index 0 of dinoGOs stays null because dinosaurs use ids 1 to 9; dinoBubbleArr therefore
    // needs at least ten entries, and every "dinoN" tag must exist in the scene.
    for (int a = 1; a < 10; a++) {
         dinoGOs[a] = GameObject.FindGameObjectWithTag("dino" + a);
            dinoBubbleArr[a].gameObject.SetActive(false);
        }

     // The egg must be loaded before checkAllDinoAutoTap, which clamps offline taps to the egg's
     // remaining taps, and before the minigame score below is applied.
     loadEgg();
        dinoPetArr = new dinosaurPet[10];
        loadAllDinosaurs();
        checkAllDinoAutoTap();

        Debug.Log("   " + GameObject.Find("myEggPetGO"));

    checkDaily = false;


    // giftPanel
    giftPanel.SetActive(false);

      // The firstLoad flag is written immediately, so the tutorial path runs only once per install
      // unless PlayerPrefs are cleared.
      if (PlayerPrefs.GetInt("firstLoad", 0) == 0)  {

           // first load
            _MenuController.EnableIngameMenu();
          PlayerPrefs.SetInt("firstLoad", 1);

          _MenuController.wheelPanel.SetActive(false);
          _MenuController.mapPanel.SetActive(false);
          _MenuController.settingsPanel.SetActive(false);
          _MenuController.resetPanel.SetActive(false);
          overlayPanelGO.SetActive(false);

            tutorialShownNow();

            eggCon.isEmptyEgg = true;
            if (eggCon.isEmptyEgg)
            {
                tapActive = false;
                eggCon.EnablePanel();
            }
            else
            {
                tapActive = true;
            }


        }
        else
        {
            // not first load
                _MenuController.EnableMainMenu();
            tutorialShownBool = false;
            _MenuController.tutorialPanel.SetActive(false);
            _MenuController.settingsPanel.SetActive(false);
            _MenuController.resetPanel.SetActive(false);
            overlayPanelGO.SetActive(false);
        }
        

        totalTappTextRefresh();

      // A score saved elsewhere under "minigamescore" is converted into taps on the egg once and
      // then zeroed so it is not granted again on the next launch.
      int minigameScore = PlayerPrefs.GetInt("minigamescore", 0);
      if (minigameScore > 0) {
          myEggPet.tapEvent(minigameScore, true);
          saveEgg();
          PlayerPrefs.SetInt("minigamescore", 0);
            Debug.Log("jovairva " + minigameScore);
        }

        eggCon.LoadMaterial();
        myEggPet.tapActive = tapActive;
    }

    /// <summary>
    /// Called from FixedUpdate while checkDaily is false; after the early exits it sets checkDaily
    /// so the date comparison runs at most once until OnApplicationPause clears the flag on resume.
    /// </summary>
    public void showDailyBonusPanel() {
      Debug.Log(" showDailyBonusPanel 0");
        if (myEggPet == null || appodealS.canSpin) { dailyBonusPanelGO.SetActive(false); return; }
      Debug.Log(" showDailyBonusPanel 1");
      if (_MenuController.wheelPanel.activeSelf) { return; }
      if (dailyBonusPanelGO.activeSelf) { return; }
        Debug.Log(" showDailyBonusPanel 2");
      checkDaily = true; //csak egyszeremeg nem hívom.

      // With no saved bonus date, a visible tutorial makes the default "now", so a first session
      // gets no bonus on its first day; otherwise a fixed past date is used so the bonus shows at
      // once.
      System.DateTime date1 = System.DateTime.Parse(PlayerPrefs.GetString("lastBonus", (_MenuController.tutorialPanel.activeSelf == true ? System.DateTime.Now.ToString() :"2015-01-01")));
      System.DateTime date2 = System.DateTime.Now;

        Debug.Log(" showDailyBonusPanel 3");

    // The bonus is due when the day-of-month differs or a full day has passed. For example, a last
    // bonus at 23:00 and a check at 01:00 the next day differ in Day and qualify, even though only
    // two hours have passed.
    if (date1.Day != date2.Day || date1.AddHours(24) < date2)
    {
      dailyBonusPanelGO.SetActive(true);
      PlayerPrefs.SetString("lastBonus", date2.ToString());

            Debug.Log(" showDailyBonusPanel 4");

      // Both rewards scale with the egg's total requirement: with necessaryTap 5000, bigTap is 500
      // (10%) and littleTap is 100 (2%). Truncation makes them 0 for eggs needing fewer than 10 or
      // 50 taps.
      bigTap = (int)(myEggPet.necessaryTap * 0.1f);
      littleTap = (int)(myEggPet.necessaryTap * 0.02f);
            Debug.Log(" showDailyBonusPanel 5");
      dailyBonusPanelGO.transform.Find("Panel/watchVideoDailyButton/Text").GetComponent<Text>().text = "+" + bigTap + " taps";
      dailyBonusPanelGO.transform.Find("Panel/noVideoDailyButton/Text").GetComponent<Text>().text = "+" + littleTap + " taps";
            Debug.Log(" showDailyBonusPanel 6");
        }
  }
   

    /// <summary>
    /// Opens the tutorial at its first image and hides the wheel and map panels so nothing else can
    /// be used while it is shown; tutorialShownBool also suppresses the gift button in FixedUpdate.
    /// </summary>
    public void tutorialShownNow() {
        tutorialShownBool = true;
        _MenuController.tutorialPanel.SetActive(true);
        currentTutImg = 0;
        tutorialSetImage(currentTutImg);
        _MenuController.EnableIngameMenu();
        _MenuController.wheelPanel.SetActive(false);
        _MenuController.mapPanel.SetActive(false);
    }

    /// <summary>
    /// The previous button is hidden on the first image, so the UI cannot step below index 0. On
    /// the last image the next button switches to tutLastSprite to signal that the next press ends
    /// the tutorial.
    /// </summary>
    private void tutorialSetImage(int imgInd) {
        tutorialImage.sprite = tutorialImageSpriteArr[imgInd];
        _MenuController.tutorialPanel.transform.Find("tutorialPrevButton").gameObject.SetActive(imgInd > 0);
        if (imgInd >= (tutorialImageSpriteArr.Length - 1)) {
            _MenuController.tutorialPanel.transform.Find("tutorialNextButton").gameObject.GetComponent<Image>().sprite = tutLastSprite;
        } else {
            _MenuController.tutorialPanel.transform.Find("tutorialNextButton").gameObject.GetComponent<Image>().sprite = tutNextSprite;
        }

    }

    /// <summary>
    /// prevNext is expected to be +1 or -1 from the buttons. Stepping past the last sprite calls
    /// endTutorial instead of indexing out of range.
    /// </summary>
    public void prevNextTutorialImg(int prevNext) {
        soundScript.playSound(soundScript.soundTypes.click);
        currentTutImg = currentTutImg + prevNext;
        if (currentTutImg > (tutorialImageSpriteArr.Length - 1)) {
            endTutorial();
        } else {
            tutorialSetImage(currentTutImg);
        }
    }

    /// <summary>
    /// Switches to map view (stateID 1) with a zoom-out and restores the in-game panels. If the egg
    /// slot is still empty it triggers the empty-egg setup that the first-load path left pending.
    /// </summary>
    public void endTutorial() {

      
        stateID = 1;
        StartCoroutine(CameraFocus(1));

        tutorialShownBool = false;
        _MenuController.tutorialPanel.SetActive(false);
        _MenuController.mapPanel.SetActive(true);
        _MenuController.EnableIngameMenu();
        _MenuController.wheelPanel.SetActive(false);
        _MenuController.settingsPanel.SetActive(false);
        _MenuController.resetPanel.SetActive(false);
        cpscr.Start();

        if (eggCon.isEmptyEgg)
        {
            eggCon.setEmptyEgg();
        }
    }

    public void settingsShow() {
        _MenuController.settingsPanel.SetActive(true);
        soundScript.playSound(soundScript.soundTypes.click);
    }

    public void resetShow() {
        _MenuController.resetPanel.SetActive(true);
        soundScript.playSound(soundScript.soundTypes.click);
    }

    public void settingsHide()
    {
        
        _MenuController.settingsPanel.SetActive(false);
        _MenuController.resetPanel.SetActive(false);
    }

    public void resetHide()
    {

        _MenuController.resetPanel.SetActive(false);
    }

    /// METHODS

    public void reset()
    {
        // Clears the tap multiplier, saved egg, egg material and dinosaur names. loadEgg then
        // finds no "egg" key and creates a fresh type-1 egg.
        PlayerPrefs.SetInt("tapMulti", 0);
        tapMulti = 0;
        PlayerPrefs.DeleteKey("egg");
        PlayerPrefs.DeleteKey("eggMaterial");
        DPC.DeleteDinoNames();

        loadEgg();
        for (int a = 1; a < 10; a++)
        {
            // The dino keys are deleted before loadAllDinosaurs runs, so every dinosaur object is
            // deactivated and its pet slot nulled.
            PlayerPrefs.DeleteKey("dino"+a);
        }


        tapValue = 1;

        loadAllDinosaurs();

        eggTapTextRefresh();
        tapMultiTextRefresh();
        tapPerSecTextRefresh(0);
        totalTappTextRefresh();
        eggTapTextManager.hideAll();

        resetHide();
        eggCon.EnablePanel();
        eggCon.setEmptyEgg();

        LoadDefDinoSkins();

    }

    /// <summary>
    /// Each physics step, drops whichever multiplier has passed its end date, persists the zero and
    /// refreshes the "Nx" label. Both checks can fire in the same step, showing the alert twice.
    /// </summary>
    private void checkTapMulti()
    {
        if (tapMulti > 0 && System.DateTime.Now > tapMultiEndDate)
        {
            tapMulti = 0;
            PlayerPrefs.SetInt("tapMulti",tapMulti);
         _InGameLanguage.ShowAlertView2();
            tapMultiTextRefresh();
        }

        if (giftMulti > 0 && System.DateTime.Now > giftMultiEndDate)
        {
            giftMulti = 0;
            PlayerPrefs.SetInt("giftMulti", giftMulti);
            _InGameLanguage.ShowAlertView2();
            tapMultiTextRefresh();
        }
    }

    /// FIXED UPDATE

    void FixedUpdate() {

        // State flags are refreshed first, so the tap checks below see the tapActive implied by
        // stateID; the empty-egg check that follows can still override it.
        CheckGameState();
        CheckCamPosition();

        if (eggCon.isEmptyEgg)
        {
            tapActive = false;
            eggCon.EnablePanel();
        }
        else
        {
            tapActive = true;
        }

      
          
        // Keyboard path: the A key applies one multiplied tap exactly like a touch on the selected
        // egg, including the hatch check afterwards.
        if (tapActive) {
            if (Input.GetKeyDown(KeyCode.A) && touchActive) {
                myEggPet.tapEvent(tapValue * getMultiInt(), false);
                totalTappTextRefresh();
                eggTapTextManager.makeNewTapText(lastPressPos, "+" + (tapValue * getMultiInt()), true);
                eggTapTextRefresh();
                saveEgg();
            // A zero or negative remainder means the egg is finished: a typed egg becomes that
            // dinosaur and is saved at once, while a type-0 egg is just replaced by a fresh type-0
            // egg.
            if (myEggPet.currentTap <= 0)
            {
                if (myEggPet.typeID != 0)
                {
                    getNewDinosaur(myEggPet.typeID);
                    dinoPetArr[myEggPet.typeID].saveDinosaur();
                    popupAnim.SetTrigger("open");
                }
                else
                {
                    makeEgg(0, true);
                }
            }
        }
            // The D key applies tapValue times debugTap() (100000) in a single step, which is
            // enough to hatch most eggs immediately; the hatch handling then runs as in the other
            // tap paths.
            if (Input.GetKeyDown(KeyCode.D) && touchActive) {
                myEggPet.tapEvent(tapValue * debugTap(), false);
                totalTappTextRefresh();
                eggTapTextManager.makeNewTapText(lastPressPos, "+" + (tapValue * getMultiInt()), true);
                eggTapTextRefresh();
                saveEgg();
             if (myEggPet.currentTap <= 0)
             {
                if (myEggPet.typeID != 0)
                {
                    getNewDinosaur(myEggPet.typeID);
                    dinoPetArr[myEggPet.typeID].saveDinosaur();
                    if (newDinoID <= 3) {
                            popupAnim.SetTrigger("open");
                    }
                    
                }
                else
                {
                    makeEgg(0, true);
                    
                }
             }
        }
        }

        // Keeps retrying the daily bonus until it gets past its early exits, for example while the
        // wheel panel is open or no egg exists yet.
        if (!checkDaily)
        {
            showDailyBonusPanel();
        }

   
        myEggPet.eggUpdate();


        //soundSript
        randomDinoSoundCounter++;
        // Plays a random dinosaur sound after a random 150 to 499 physics steps, then draws a new
        // interval, so the sounds do not fall into a fixed rhythm.
        if (randomDinoSoundCounter > randomDinoSoundInt) {
            soundScript.playSound(soundScript.soundTypes.dino);
            randomDinoSoundCounter = 0;
            randomDinoSoundInt = Random.Range(150, 500);
        }


        /// autotap

        //fullAuto
        checkTapMulti();
        // Auto-tap pass: tapValue restarts at 1 and gains one per dinosaur with energy.
        // autoTapValue counts only those dinosaurs whose autoTapNow() fires in this step. Slot 0
        // is always null here because dinosaurs are created only for ids 1 to 9.
        tapValue = 1;
        int autoTapValue = 0;
        for (int a = 0; a < 10; a++) {
            if (dinoPetArr[a] != null) {
                bool readyForAutoTap = dinoPetArr[a].happyNow();
                bool dinoHasEnergy = dinoPetArr[a].dinoUpdate();
                if (readyForAutoTap && !dinoHasEnergy)
                { //dino hungry now
                    _InGameLanguage.ShowAlertView3();
                }



                //dino is work
                if (dinoHasEnergy ) {
                    
                    tapValue++;
                    if (dinoPetArr[a].autoTapNow()) {
                        autoTapValue++;
                    }
                }

                // dino bubble show
                if (!dinoHasEnergy)
                {
                    // A hungry dinosaur gets a speech bubble only if a ray from the camera through
                    // its screen point first hits a collider whose tag contains its index. For
                    // example, a=3 matches a tag such as "dino3", so dinosaurs hidden behind
                    // scenery show no bubble.
                    bool showBubNow = false;
                    //raycast from camera to dino
                    Ray ray = mapCamera.ScreenPointToRay(mapCamera.WorldToScreenPoint(dinoGOs[a].transform.position));
                    RaycastHit raycastHit;
                    if (Physics.Raycast(ray, out raycastHit, 1000))
                    {
                        if ((raycastHit.collider.gameObject.tag).Contains(a+string.Empty))
                        {
                            showBubNow = true;
                        }
                    }

                    if (showBubNow) {
                        dinoBubbleArr[a].gameObject.SetActive(true);
                        dinoBubbleArr[a].transform.position = mapCamera.WorldToScreenPoint(dinoGOs[a].transform.position);
                    } else {
                        dinoBubbleArr[a].gameObject.SetActive(false);
                    }

                }
                else { //off for bub
                    dinoBubbleArr[a].gameObject.SetActive(false);
                }
            }
        }
        // Shows the number of working dinosaurs; tapValue minus the base 1 equals that count.
        tapPerSecTextRefresh(tapValue - 1);

        // Auto-taps are applied as one tapEvent per step, clamped to the egg's remaining taps.
        // With 4 firing dinosaurs and 2 taps left, only 2 are applied, so auto-taps never drive
        // the egg below zero or hatch it here.
        if (tapActive) {
            if (myEggPet.currentTap > 0 && autoTapValue > 0) {
                if (autoTapValue > myEggPet.currentTap) { autoTapValue = myEggPet.currentTap; }
                Debug.Log(lastFramed);

                myEggPet.tapEvent(autoTapValue, false);
                totalTappTextRefresh();
                eggTapTextManager.makeNewTapText(mapCamera.WorldToScreenPoint(myEggPet.eggGO.transform.position), "+" + (autoTapValue), false);
                eggTapTextRefresh();
                saveEgg();

                lastFramed = true;
            } else {
                lastFramed = false;
            }
        }
        //fullAutoVege

        if (wheelAnimNow ) {
            // Wheel spin: each physics step rotates by the current speed and then removes a
            // thirtieth of it. A start speed of 50 therefore decays below 0.01 after roughly 250
            // steps.
            wheelRectTransform.Rotate(new Vector3(0, 0, wheelRotateSpeed));
            // rot accumulates degrees turned since the last tick, giving one tick sound per 45
            // degrees, which is one of the eight sectors.
            wheelRotateSpeed -= wheelRotateSpeed / 30f;
            rot = rot + wheelRotateSpeed;
            if (rot > 45f)
            {
                rot = 0f;
                soundScript.playSound(soundScript.soundTypes.wheelTick);
            }
            // Once the speed falls to 0.01 or below the spin stops and the resting angle picks the
            // prize.
            if (wheelRotateSpeed <= 0.01f) {
          soundScript.playSound(soundScript.soundTypes.wheelWin);
                wheelAnimNow = false;
                Debug.Log("rotation : " + wheelRectTransform.rotation);


                //-- CHECKING WHEEL REWARD POSITION

                float sectorsAngle = 360 / 8;
                int prizeInt=0;
                // The angle is shifted by half a sector and wrapped into 0 to 360 so each
                // 45-degree sector maps to one integer 1 to 8. For example, z=100 gives
                // (100-22.5+720)%360 = 77.5, so chancheInt = 1+1 = 2 (diamonds), while z=10 gives
                // 347.5, so chancheInt = 7+1 = 8 (prize 5).
                float roatationChecker = (((wheelRectTransform.eulerAngles.z - sectorsAngle / 2) + 360 + 360) % 360);
                int chancheInt = (int)(roatationChecker / sectorsAngle) + 1;

                // Odd sectors give multiplier 2, sectors 4 and 8 give 5, and sector 6 gives 7.
                // Sector 2 awards two diamonds and leaves prizeInt at 0, so the multiplier block
                // below is skipped.
                switch (chancheInt) {
            case 1:
            case 3:
            case 5:
            case 7:
              prizeInt = 2; //egéáasz
              break;
            case 0:
            case 4:
            case 8:
              prizeInt = 5; //ötösz
              break;
            case 6:
              prizeInt = 7;  //hetesz
              break;
            case 2:
              appodealS.diamonds += 2;
              appodealS.PlayDiamondAnim();
              appodealS.SaveDiamonds();
              appodealS.RefreshDiamondGUI();
              break;
          }

               
                //ha nagyobb mint a mostrami
                if (prizeInt > tapMulti)
                {
                    //akkor beállitodik erre a mostontol fuggetlenül
                    tapMulti = prizeInt;
                    // A lower wheel prize never replaces a higher active multiplier. A higher one
                    // overwrites it and restarts the timer from now for
                    // dataholder.tapMultiDurationMin minutes.
                    PlayerPrefs.SetInt("tapMulti", tapMulti);
                    tapMultiEndDate = System.DateTime.Now.AddMinutes(dataholder.tapMultiDurationMin);//30minuta
                    PlayerPrefs.SetString("tapMultiEndDate", tapMultiEndDate.ToString());

                    multiParticle.Play();
                    tapMultiTextRefresh();
                }

                // send analytics if wheel reward is not diamond
                if (chancheInt != 2) {
                    // Reports tapMulti+1 after the comparison above, so if an existing higher
                    // multiplier was kept, that multiplier is reported rather than the sector's
                    // prize.
                    _StatManager.PrizeWheel("PrizeWheel - " + (tapMulti + 1) + "x multiplier", false);
                }
                if (chancheInt == 2)
                {
                    _StatManager.PrizeWheel("PrizeWheel - 2x diamond", false);
                }



            }
        } else  if (!tutorialShownBool){

      // Outside the wheel animation and tutorial, the gift button follows nextGiftDate. Analytics
      // fire only on the step where it changes from hidden to shown, not on every step it stays
      // visible.
      if (System.DateTime.Now > nextGiftDate)
      {
        if (!giftButton.activeSelf) {
            _StatManager.GiftBoxShown(); // send Analytics
            Debug.Log("ANALITYCS: SHOWN");
        }
        giftButton.SetActive(true);

      } else {
        giftButton.SetActive(false);
      }


     // Branch used while a station or the egg is selected. Touch ends are counted as presses, and
     // a tap is resolved in the same step after the loop.
     if (selectedStation != -1) {   /// ---- on opening dino panel
                //check touchCount
                if (Input.touchCount > 0) {

                    //iterate each touch
                    for (int count = 0; count < Input.touchCount; count++) {
                        // The first ended touch records the press point; a press over UI or while
                        // a UI element is selected cancels touchNow, so the touch does not also
                        // reach the world.
                        if (Input.GetTouch(count).phase == TouchPhase.Ended) {
                            if (touchNow == false) {
                                firstPressPos = Input.mousePosition;
                                lastPressPos = Input.mousePosition;
                                touchNow = true;

                                if (_eventSystem.IsPointerOverGameObject() || _eventSystem.currentSelectedGameObject != null) {
                                    touchNow = false;
                                }
                            } else {
                                currentPressPos = Input.mousePosition;

                                if (mapMove && selectedStation == -1) {
                                    // Drag speed is the vertical move as a fraction of screen
                                    // height times moveSpeed. On a 1000-pixel-tall screen, a
                                    // 50-pixel upward move gives -0.05 times moveSpeed.
                                    currentSpeed = ((lastPressPos.y - currentPressPos.y) / Screen.height) * moveSpeed;

                                    // Moving more than a five-hundredth of the screen height from
                                    // the first press marks the gesture as a drag, which
                                    // suppresses the tap below; on a 1920-pixel screen that is
                                    // about 3.84 pixels.
                                    if (Mathf.Abs(firstPressPos.y - currentPressPos.y) > Screen.height / 500f) {
                                        userMovedMapBool = true;
                                    }
                                }

                                lastPressPos = currentPressPos;
                                touchNow = true;
                            }
                        }
                    }
                    //tap
                    if (touchNow && !userMovedMapBool && touchActive) {
                        // Raycasts against every layer except layer 9, since the mask is the
                        // bitwise complement of 1<<9, and reads the object type from the collider
                        // tag before any underscore.
                        Ray ray = Camera.main.ScreenPointToRay(lastPressPos);
                        RaycastHit raycastHit;
                        LayerMask lm = 1 << 9;
                        lm = ~lm;
                        if (Physics.Raycast(ray, out raycastHit, 1000, lm)) {
                            Debug.Log(" touched : " + raycastHit.collider.name + " " + raycastHit.collider.gameObject.tag);
                            // Tags follow "station_N" or "myEggPetGO". int.Parse of the part after
                            // the underscore needs a numeric suffix, and N must index
                            // stationAllColliders.
                            string[] objtType = raycastHit.collider.gameObject.tag.Split('_');
                            if (selectedStation == -1) {            // no station selected
                                                                    // - select station
                                if (objtType[0].Equals("station")) {
                                    selectedStation = int.Parse(objtType[1]);

                                    for (int a = 0; a < stationAllColliders[selectedStation].Length; a++) {
                                        if (stationAllColliders[selectedStation][a] != null) {
                                            stationAllColliders[selectedStation][a].enabled = true;
                                        }
                                    }
                                }
                                // - activate egg
                                if (objtType[0].Equals("myEggPetGO")) {
                                    selectedStation = 0;

                                    for (int a = 0; a < stationAllColliders[selectedStation].Length; a++) {
                                        if (stationAllColliders[selectedStation][a] != null) {
                                            stationAllColliders[selectedStation][a].enabled = true;
                                        }
                                    }
                                    _MenuController.wheelPanel.SetActive(false);
                                    _MenuController.mapPanel.SetActive(false);
                                    overlayPanelGO.SetActive(true);
                                }
                            } else if (selectedStation == 0) {          // egg selected

                                if (tapActive) {
                                    if (objtType[0].Equals("myEggPetGO") || objtType[0].Equals("station")) {
                                        myEggPet.tapEvent(tapValue * getMultiInt(), false);
                                        totalTappTextRefresh();
                                        eggTapTextManager.makeNewTapText(lastPressPos, "+" + (tapValue * getMultiInt()), true);
                                        eggTapTextRefresh();
                                        saveEgg();

                                       
                                        
                                            // After the tap is saved, a finished egg hatches into
                                            // its dinosaur and is saved immediately. The reveal
                                            // popup opens only for new dinosaur ids up to 3.
                                            if (myEggPet.currentTap <= 0)
                                            {
                                                if (myEggPet.typeID != 0)
                                                {
                                                    getNewDinosaur(myEggPet.typeID);
                                                    dinoPetArr[myEggPet.typeID].saveDinosaur();
                                                    if (newDinoID < 3) {
                                                        Debug.Log("itt ne legyen minigame");
                                                    }

                                                    if ( newDinoID <= 3 ) {
                                                        popupAnim.SetTrigger("open");
                                                    }

                                                    

                                                }
                                                else
                                                {
                                                    makeEgg(0, true);

                                                }
                                            }
                                        
                                    }
                                }
                            } else if (selectedStation != -1) {
                                for (int a = 0; a < stationAllColliders[selectedStation].Length; a++) {
                                    if (stationAllColliders[selectedStation][a] != null) {
                                        stationAllColliders[selectedStation][a].enabled = false;
                                    }
                                }
                                selectedStation = -1;
                                Debug.Log("deselect");

                                _MenuController.wheelPanel.SetActive(false);
                                _MenuController.mapPanel.SetActive(true);
                                overlayPanelGO.SetActive(true);
                            }
                        }
                    }
                    // Resetting the drag flag and touchNow here makes each processed set of
                    // touches a fresh gesture for the next step.
                    userMovedMapBool = false;
                    touchNow = false;
                }
            } else if (Input.GetMouseButton(0) || Input.touchCount > 0) {

                    // Map-view branch, with no station selected: holding the mouse or a touch
                    // records the first point on the first step and then updates drag speed on
                    // later steps, following the same rules as the touch branch above.
                    if (touchNow == false) {
                        firstPressPos = Input.mousePosition;
                        lastPressPos = Input.mousePosition;
                        touchNow = true;

                        // A press that starts over UI is discarded, so dragging on a panel does
                        // not pan the map or select a station on release.
                        if (_eventSystem.IsPointerOverGameObject() || _eventSystem.currentSelectedGameObject != null) {
                            touchNow = false;
                        }
                    } else {
                        currentPressPos = Input.mousePosition;

                        if (mapMove && selectedStation == -1) {
                            currentSpeed = ((lastPressPos.y - currentPressPos.y) / Screen.height) * moveSpeed;

                            if (Mathf.Abs(firstPressPos.y - currentPressPos.y) > Screen.height / 500f) {
                                userMovedMapBool = true;
                            }
                        }

                        lastPressPos = currentPressPos;
                        touchNow = true;
                    }
                    } else {
                        //tap
                        if ( stateID == 1 && touchNow && !userMovedMapBool) {
                       // Release of a press in map view (stateID 1) that was not a drag: the same
                       // layer-9-excluded raycast decides what was tapped.
                       Ray ray = Camera.main.ScreenPointToRay(lastPressPos);
                       RaycastHit raycastHit;
                       LayerMask lm = 1 << 9;
                       lm = ~lm;
                       if (Physics.Raycast(ray, out raycastHit, 1000, lm)) {
                           Debug.Log(" touched : " + raycastHit.collider.name + " " + raycastHit.collider.gameObject.tag);
                           string[] objtType = raycastHit.collider.gameObject.tag.Split('_');
                           
                           // Only a station or the egg is focused; any other collider leaves the map
                           // as it is.
                           if (objtType[0].Equals("station") || objtType[0].Equals("myEggPetGO")) {
                               // Zoom-in starts here, before SetCameraState below sets
                               // currentView. CameraFocus waits 0.05 s before reading currentView,
                               // by which time this method has finished and the target is set.
                               stateID = 2;
                               StartCoroutine(CameraFocus(2));
                          
                               // Freezes the camera pan position captured by CheckCamPosition so
                               // it can be restored after leaving the station.
                               SaveCam();
                           }


                           // In map view CheckGameState has already cleared the selection, so
                           // normally this branch runs and the egg and deselect branches below
                           // only apply if a selection survives.
                           if (selectedStation == -1)
                           {            // no station selected
                                        // - select station

                               if (objtType[0].Equals("station"))
                               {

                                   selectedStation = int.Parse(objtType[1]);
                                   // SetCameraState must run before ShowDinoData because
                                   // ShowDinoData reads currentView.
                                   SetCameraState();
                                   ShowDinoData();
                                
                                   for (int a = 0; a < stationAllColliders[selectedStation].Length; a++)
                                   {
                                       if (stationAllColliders[selectedStation][a] != null)
                                       {
                                           stationAllColliders[selectedStation][a].enabled = true;
                                       }

                                   }
                                _MenuController.wheelPanel.SetActive(false);
                                overlayPanelGO.SetActive(true);
                            }
                                // - activate egg
                                if (objtType[0].Equals("myEggPetGO"))
                               {
                                   selectedStation = 0;
                                   SetCameraState();
                                   for (int a = 0; a < stationAllColliders[selectedStation].Length; a++)
                                   {
                                       if (stationAllColliders[selectedStation][a] != null)
                                       {
                                           stationAllColliders[selectedStation][a].enabled = true;
                                       }
                                   }
                                   _MenuController.wheelPanel.SetActive(false);
                                   _MenuController.mapPanel.SetActive(true);
                                   overlayPanelGO.SetActive(true);
                            }
                           }
                           else if (selectedStation == 0)
                           {          // egg selected

                               // Tapping the egg or any station while the egg is selected counts
                               // as one multiplied tap on the egg.
                               if (objtType[0].Equals("myEggPetGO") || objtType[0].Equals("station"))
                               {
                                   myEggPet.tapEvent(tapValue * getMultiInt(), false);
                                   totalTappTextRefresh();
                                   eggTapTextManager.makeNewTapText(lastPressPos, "+" + (tapValue * getMultiInt()), true);
                                   eggTapTextRefresh();
                                   saveEgg();

                                  
                                   

                                   if (myEggPet.currentTap <= 0)
                                        {
                                            if (myEggPet.typeID != 0)
                                            { 
                                                 getNewDinosaur(myEggPet.typeID);
                                                 dinoPetArr[myEggPet.typeID].saveDinosaur();
                                                if (newDinoID > 3) {
                                                    Debug.Log("itt");
                                                }
                                                if (newDinoID <= 3)
                                                {
                                                    popupAnim.SetTrigger("open");
                                                }

                                                }
                                            else
                                            {
                                                 makeEgg(0, true);

                                             }
                                      }

                               }
                           }
                           else if (selectedStation != -1)
                           {
                               for (int a = 0; a < stationAllColliders[selectedStation].Length; a++)
                               {
                                   if (stationAllColliders[selectedStation][a] != null)
                                   {
                                       stationAllColliders[selectedStation][a].enabled = false;
                                   }
                               }
                               // Any tap while a non-egg station is selected disables that
                               // station's colliders and returns to the unselected map with the
                               // map panel shown.
                               selectedStation = -1;
                               Debug.Log("deselect");

                            _MenuController.wheelPanel.SetActive(false);
                            _MenuController.mapPanel.SetActive(true);
                            overlayPanelGO.SetActive(true);
                        }
                       }
                        }
                        // Cleared on release so the next press starts fresh, whether or not the
                        // release produced a tap.
                        userMovedMapBool = false;
                        touchNow = false;
                    }
                        


                // Inertia after a drag: only in world view, the speed shrinks by 10% per physics
                // step and keeps panning until it falls to 0.05. A speed of 1 needs about 29 steps
                // to stop.
                if (Mathf.Abs(currentSpeed) > 0.05f && worldViewState){
                    Debug.Log("4");
                    currentSpeed *= 0.9f;
                    setMapRot(mapCurrentRotZ + currentSpeed);
                }
    }


   

    }

    public void hideGiftPanel()
    {
        giftPanel.SetActive(false);
        _InGameLanguage.giftView1.gameObject.SetActive(false);
        _InGameLanguage.giftView2.gameObject.SetActive(false);
    }


  

    /// <summary>
    /// Tap and gift multipliers each add one and are summed when both are active. tapMulti 5 with
    /// giftMulti 2 gives 6 + 3 = 9, tapMulti 5 alone gives 6, and neither gives 1.
    /// </summary>
    private int getMultiInt() {
        if (tapMulti != 0 && giftMulti != 0) {
            return (tapMulti + 1) + (giftMulti + 1);
        } else if (tapMulti != 0 && giftMulti == 0) {
            return tapMulti + 1;
        } else if (giftMulti != 0 && tapMulti == 0) {
            return giftMulti + 1;
        }
        return 1;
    }

    private int debugTap() {
        return 100000;
    }

    public GameObject giftButton;
    public GameObject giftPanel;
    /// <summary>
    /// Opens a random gift. In about 70% of cases (randomInt 0 to 69) it sets giftMulti to 1 to 4
    /// for 2 to 5 minutes, because the int Random.Range upper bound is exclusive. Otherwise it
    /// grants bonus taps.
    /// </summary>
    public void giftButtonClick() {
        giftButton.SetActive(false);
        giftPanel.SetActive(true);

        _StatManager.GiftBoxAccepted(); // send analytics

        int randomInt = Random.Range(0, 100);
        if (randomInt < 70) { //70%
            //multi
            giftMulti = Random.Range(1, 5);
            int minutes = Random.Range(2, 6);

            _InGameLanguage.ShowGiftBoxAlertView2();
            // The dialog shows the raw giftMulti, not the displayed multiplier; giftMulti 3 shows
            // "3" while getMultiInt adds one to it.
            _InGameLanguage.giftView2.transform.Find("giftText2_multi").GetComponent<Text>().text = giftMulti + string.Empty;
            _InGameLanguage.giftView2.transform.Find("giftText2_minutes").GetComponent<Text>().text = minutes + string.Empty;

            _StatManager.GiftBoxMultiplier(giftMulti); // send analytics

            PlayerPrefs.SetInt("giftMulti", giftMulti);
            giftMultiEndDate = System.DateTime.Now.AddMinutes(minutes);
            PlayerPrefs.SetString("giftMultiEndDate", giftMultiEndDate.ToString());

            tapMultiTextRefresh();

            // The next gift is scheduled after the multiplier ends plus 3 to 10 more minutes, so a
            // new gift never becomes available while this gift multiplier is still active.
            nextGiftDate = System.DateTime.Now.AddMinutes(minutes + Random.Range(3, 11));
            PlayerPrefs.SetString("nextGiftDate", nextGiftDate.ToString());

        } else {
            //tap
            int randomTap = Mathf.Max(10, (int)(myEggPet.necessaryTap * Random.Range(0.02f, 0.09f)));

            _InGameLanguage.ShowGiftBoxAlertView1();
            _InGameLanguage.giftView1.transform.Find("giftText1_bonusTaps").GetComponent<Text>().text = randomTap + string.Empty;

            Debug.Log("Facebook Disabled by code - gameScript.cs");

            _StatManager.GiftBoxExtraTaps(randomTap); // send analytics

            // randomTap is 2% to 9% of the egg's requirement but at least 10; with necessaryTap
            // 1000 and a factor of 0.05 it is 50. It is applied without clamping to the remaining
            // taps and without the hatch check, which waits for the next tap.
            myEggPet.tapEvent(randomTap, false);
            saveEgg();

            totalTappTextRefresh();
            eggTapTextManager.makeNewTapText(mapCamera.WorldToScreenPoint(myEggPet.eggGO.transform.position), "+" + (randomTap), false);
            eggTapTextRefresh();
            nextGiftDate = System.DateTime.Now.AddMinutes(Random.Range(3, 11));
            PlayerPrefs.SetString("nextGiftDate", nextGiftDate.ToString());
        }
    }

    /// <summary>
    /// Sets the camera's x position from the given value, clamped to the map limits unless force is
    /// true. Callers that pan relative to the current position pass mapCurrentRotZ plus an offset.
    /// </summary>
    private void setMapRot(float rot, bool force = false) {

        mapCurrentRotZ = rot;
        if (!force) {
            //no crossmove
            if (mapCurrentRotZ < mapMinRotZ) { mapCurrentRotZ = mapMinRotZ; }
            if (mapCurrentRotZ > mapMaxRotZ) { mapCurrentRotZ = mapMaxRotZ; }
        }

        mapCamera.transform.position = new Vector3(mapCurrentRotZ, mapCamera.transform.position.y, mapCamera.transform.position.z);
    }

    /// ---------------- UI IN GAME GUI BUTTONS

    public void ShowFacebook()
    {
        Application.OpenURL("http://studio.example/facebook");
        soundScript.playSound(soundScript.soundTypes.click);
    }

    public void ShowTwitter()
    {
        Application.OpenURL("http://studio.example/twitter");
        soundScript.playSound(soundScript.soundTypes.click);
    }

    public GameObject moreGamesGO;

    public void ShowMoreGames()
    {
        moreGamesGO.SetActive(true);
        soundScript.playSound(soundScript.soundTypes.click);
    }

    public void wheelPanelShow()
    {
        _MenuController.wheelPanel.SetActive(true);
        overlayPanelGO.SetActive(false);
    }

    /// <summary>
    /// Awards the video-tier daily bonus computed in showDailyBonusPanel; bigTap keeps whatever
    /// value that method last calculated.
    /// </summary>
    public void getDailyBigBonus()
    {
        myEggPet.tapEvent(bigTap, true);
        saveEgg();
        dailyBonusPanelGO.SetActive(false);
        totalTappTextRefresh();
        eggTapTextManager.makeNewTapText(mapCamera.WorldToScreenPoint(myEggPet.eggGO.transform.position), "+" + bigTap, false);
        eggTapTextRefresh();
    }

    /// <summary>
    /// Awards the smaller daily bonus; like the big bonus it calls tapEvent with the second
    /// argument true and does not check for hatching.
    /// </summary>
    public void getDailyLittleBonus()
    {
        myEggPet.tapEvent(littleTap, true);
        saveEgg();
        dailyBonusPanelGO.SetActive(false);
        totalTappTextRefresh();
        eggTapTextManager.makeNewTapText(mapCamera.WorldToScreenPoint(myEggPet.eggGO.transform.position), "+" + littleTap, false);
        eggTapTextRefresh();
    }

    /// <summary>
    /// Starts a spin from the identity rotation with a random initial speed of 40 to 60 degrees per
    /// step. FixedUpdate then decays the speed and resolves the prize when it stops.
    /// </summary>
    public void startWheel()
    {
        rot = 0;
        wheelAnimNow = true;
        wheelRectTransform.rotation = Quaternion.identity;
        wheelRotateSpeed = Random.Range(40f, 60f);
    }

    /// <summary>
    /// Steps back one level per click. From station view (2) it goes to map view (1); from map view
    /// it goes to the menu (0). An open wheel panel is closed first instead, and stopping
    /// wheelAnimNow abandons the spin without a prize.
    /// </summary>
    public void backToMapButtonClick()
    {
        soundScript.playSound(soundScript.soundTypes.click);
        currentStation = -1;
        if (stateID == 1)
        {
            mapMove = true;

            if (_MenuController.wheelPanel.activeSelf)
            {
                _MenuController.wheelPanel.SetActive(false);
                wheelAnimNow = false;
                overlayPanelGO.SetActive(true);

            }
            else
            {
                _MenuController.EnableMainMenu();
                _MenuController.wheelPanel.SetActive(false);
                _MenuController.mapPanel.SetActive(true);
                overlayPanelGO.SetActive(false);

                stateID = 0;
            }
        }

        // Checked after the stateID 1 block, which can only lower stateID to 0. A click that
        // starts in map view therefore never also runs this block.
        if (stateID == 2)
        {
            if (_MenuController.wheelPanel.activeSelf)
            {
                _MenuController.wheelPanel.SetActive(false);
                wheelAnimNow = false;
                overlayPanelGO.SetActive(true);
            }
            else
            {
                stateID = 1;
                StartCoroutine(CameraFocus(1));
                Debug.Log("GHerer");
                saveCamData = false;
                _KenelPanelController.CloseDinoName();
            }
        }

        dailyBonusPanelGO.SetActive(false);
    }

    /// <summary>
    /// Enters the game from the menu. An empty egg slot keeps taps off and opens the egg panel,
    /// otherwise it switches to map view with a zoom-out.
    /// </summary>
    public void playButtonClick()
    {
        _MenuController.EnableIngameMenu();
        _MenuController.wheelPanel.SetActive(false);
        _MenuController.mapPanel.SetActive(true);
        overlayPanelGO.SetActive(false);

        if (eggCon.isEmptyEgg)
        {
            tapActive = false;
            eggCon.EnablePanel();
        }
        else
        {
            tapActive = true;
            stateID = 1;
            StartCoroutine(CameraFocus(1));
        }
    }





    //////////////
    //egg
    /////

    public GameObject dailyBonusPanelGO;

    [Space(10)]
    public Text tapMultiText;
    public Text tapPerSecText;
    public Text eggCurrentTapText;
    public Text totalTapText;

    public void saveEgg() {
        // Saved as "typeID_currentTap", for example "3_1200"; loadEgg and getNextEgg split on the
        // underscore and rely on this exact shape.
        string eggString = myEggPet.typeID + "_" + myEggPet.currentTap;
        PlayerPrefs.SetString("egg", eggString);
    }

    /// <summary>
    /// "noegg" is the absent-key default and yields a fresh type-1 egg. Otherwise the saved count
    /// is clamped to dataholder.necessaryTapForID for that type, so a saved count above the type's
    /// requirement loads as the requirement.
    /// </summary>
    public void loadEgg() {
        string eggString = PlayerPrefs.GetString("egg", "noegg");
        Debug.Log(" eggStr " + eggString);
        if (eggString.Equals("noegg")) {
            makeEgg(1, true);
        } else {
            string[] seggStr = eggString.Split('_');
            int id = int.Parse(seggStr[0]);
            int cTap = Mathf.Min(int.Parse(seggStr[1]), dataholder.necessaryTapForID[id]);
            makeEgg(id, false, cTap);
        }
    }

    /// <summary>
    /// Advances to the next egg type, wrapping after 9: a saved type 9 gives type 0, and type 4
    /// gives type 5. The new egg starts with cTap -1.
    /// </summary>
    public void getNextEgg() { //szintetíteshez
        string eggString = PlayerPrefs.GetString("egg", "noegg");
        if (eggString.Equals("noegg")) {
            makeEgg(1, true);
        } else {
            string[] seggStr = eggString.Split('_');
            int id = (int.Parse(seggStr[0]) + 1) % 10;
            makeEgg(id, true);
        }
    }

    /// <summary>
    /// Builds a new eggPet on the tagged egg and target objects and refreshes the remaining-taps
    /// label. The newEgg flag is not passed on; only cTap reaches the egg.
    /// </summary>
    public void makeEgg(int id, bool newEgg = true, int cTap = -1) {
        myEggPet = new eggPet(id, GameObject.FindGameObjectWithTag("myEggPetGO"), GameObject.FindGameObjectWithTag("myEggTargetGO"), cTap);
        eggTapTextRefresh();
    }

    private void eggTapTextRefresh() {
        eggCurrentTapText.text = myEggPet.currentTap + string.Empty;
    }

    private void totalTappTextRefresh() {
        totalTapText.text = "Total taps: " + myEggPet.totalTap + string.Empty;
    }

    /// <summary>
    /// t is the count of working dinosaurs from FixedUpdate, or 0 after a reset.
    /// </summary>
    private void tapPerSecTextRefresh(int t) {
        tapPerSecText.text = t + " tap/sec";
    }

    private void tapMultiTextRefresh() {
        Debug.Log("   tapMulti " + tapMulti + "   giftMulti " + giftMulti);
        tapMultiText.text = getMultiInt() + "x";
    }

    //
    //autotap
    //

    private dinosaurPet[] dinoPetArr;



    /// <summary>
    /// On pause, outside the editor, schedules four local notifications: id 1 after the
    /// tap-multiplier duration converted to seconds, ids 2 to 4 after fixed delays. On resume, all
    /// four are cancelled, offline auto-taps are applied and the daily check may run again.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
            if (Application.isEditor) {
                return;
            }

            Color32 c = new Color32(19, 245, 185, 255);

            Debug.Log("qqqqqqqqqqqqqqq LocalNotification.SendNotification");

            LocalNotification.SendNotification(1, dataholder.tapMultiDurationMin * 60, _InGameLanguage.notificationTitle, dataholder.notificationTexts[0], c, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Exact);
            LocalNotification.SendNotification(2, 82800, _InGameLanguage.notificationTitle, dataholder.notificationTexts[1], c, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Exact);
            LocalNotification.SendNotification(3, 86400, _InGameLanguage.notificationTitle, dataholder.notificationTexts[1], c, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Exact);
            LocalNotification.SendNotification(4, 259200, _InGameLanguage.notificationTitle, dataholder.notificationTexts[1], c, true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Exact);
        } else {

            Debug.Log("qqqqqqqqqqqqqqq LocalNotification.CancelNotification");

            LocalNotification.CancelNotification(1);
            LocalNotification.CancelNotification(2);
            LocalNotification.CancelNotification(3);
            LocalNotification.CancelNotification(4);

            checkAllDinoAutoTap();
            checkDaily = false;
        }
    }

    /// <summary>
    /// Each dinosaur reports taps earned while the app was away. Each amount is clamped to the taps
    /// the egg still has, so the total never exceeds them. With 100 left, dinosaurs yielding 70 and
    /// 50 apply 70 and then 30, for a total of 100.
    /// </summary>
    private void checkAllDinoAutoTap() {
        if (dinoPetArr != null) {
            int bonusTap = 0;
            for (int a = 1; a < 10; a++) {
                if (dinoPetArr[a] != null && myEggPet.currentTap > 0) {
                    int t = dinoPetArr[a].checkAfterCameBack();
                    Debug.Log(" OnApplicationPause ... " + a + " tap:  " + t);

                    if (myEggPet.currentTap < t) { t = myEggPet.currentTap; }

                                myEggPet.tapEvent(t, false);
                                totalTappTextRefresh();
                     eggTapTextManager.makeNewTapText(mapCamera.WorldToScreenPoint(myEggPet.eggGO.transform.position), "+" + t, false);
                                bonusTap = bonusTap + t;

                }
            }


            // The offline-taps alert appears only when something was applied; the egg is saved
            // either way.
            if (bonusTap > 0) {
                _InGameLanguage.ShowAlertView1();
                _InGameLanguage.alertView1.transform.Find("profText1_taps").GetComponent<Text>().text = bonusTap + string.Empty;

            }

            saveEgg();
            Debug.Log(" OnApplicationPause ...  all tapp " + bonusTap );
        }
    }

    /// <summary>
    /// Each "dinoN" entry is an underscore-separated string. Fields 2 (int), 3 (bool), 4 and 5
    /// (dates) are passed to dinosaurPet; fields 0 and 1 are not read here. A missing key
    /// deactivates that dinosaur's object and empties its slot.
    /// </summary>
    public void loadAllDinosaurs() {
        for (int a = 1; a < 10; a++) {
            string dinoString = PlayerPrefs.GetString("dino" + a, "nodino");
            if (dinoString.Equals("nodino")) {
                dinoPetArr[a] = null;
                dinoGOs[a].SetActive(false);
            } else {
                string[] s = dinoString.Split('_');
                GameObject go = dinoGOs[a];
                go.SetActive(true);
                dinoPetArr[a] = new dinosaurPet(a, go, System.DateTime.Parse(s[4]), System.DateTime.Parse(s[5]), bool.Parse(s[3]), int.Parse(s[2]));
            }
        }
    }

    /// <summary>
    /// Activates and registers a freshly hatched dinosaur with current timestamps. It sets
    /// newDinoID and the camera point for it, disables touch input and starts a fade; the caller
    /// saves it right afterwards.
    /// </summary>
    private void getNewDinosaur(int id) {
        GameObject go = dinoGOs[id];
        go.SetActive(true);
        dinoPetArr[id] = new dinosaurPet(id, go, System.DateTime.Now, System.DateTime.Now, false, -1);

        newDinoID = id;
        currentNewDino = camPoints[newDinoID];
        _KenelPanelController.SetDNAParticleOnce();
        touchActive = false;
        faderScript.fadeNow(new List<GameObject>(), new List<GameObject>(), false);

        soundScript.playSound(soundScript.soundTypes.newDino);
    }

    /// <summary>
    /// Enables the chosen station's colliders without disabling those of any previously selected
    /// station.
    /// </summary>
    public void setSelectedStation(int id) {
        selectedStation = id;
        for (int a = 0; a < stationAllColliders[selectedStation].Length; a++) {
            if (stationAllColliders[selectedStation][a] != null) {
                stationAllColliders[selectedStation][a].enabled = true;
            }
        }
    }

    /// <summary>
    /// Replaces the hatched egg with the next type in sequence, persists it, and resets the egg
    /// container to its empty-egg state.
    /// </summary>
    public void setEggAfterHatch() {
        getNextEgg();
        saveEgg();
        eggCon.setEmptyEgg();
    }

    /// <summary>
    /// Restores a dinosaur's HP to 100 as of now; the dinoID slot must hold a dinosaur or the call
    /// fails on null.
    /// </summary>
    public void feedDino(int dinoID) {
        dinoPetArr[dinoID].changeHP(100, System.DateTime.Now);
    }

    //FOR CAMERA MOVEMENT

    public void CheckGameState() { //0. menu, 1. world map view
        // Maps stateID onto the state flags each physics step. Only 0 (menu) and 1 (map) are
        // handled, so in state 2 the flags keep the values from the last handled state.
        if (stateID == 0)
        {
            menuState = true;
            tapActive = false;
            stationState = false;
            worldViewState = false;
            mapMove = false;
        }
        // Entering map view drops a leftover currentView, which SetCameraState sets when a station
        // is chosen. After returning from a station the selection is therefore cleared on the next
        // step.
        if (stateID == 1)
        {
            worldViewState = true;
            stationState = false;
            menuState = false;
            tapActive = true;

            // Entering map view drops any focused station, and disables its colliders, so that the
            // next tap selects again.
            if (currentView != null)
            {
                currentView = null;
                if (selectedStation != -1) {
                    for (int a = 0; a < stationAllColliders[selectedStation].Length; a++) {
                        if (stationAllColliders[selectedStation][a] != null) { stationAllColliders[selectedStation][a].enabled = false; }
                    }
                }
                selectedStation = -1;

            }
        }        
    }

    /// <summary>
    /// Waits 0.05 s so that code running in the same frame, such as SetCameraState, has finished.
    /// Then it zooms out for state 1 or zooms in on currentView for state 2; other values only
    /// schedule ResetTweenTime.
    /// </summary>
    IEnumerator CameraFocus(int state) {
        yield return new WaitForSeconds(0.05f);
        CameraFocus focus = GetComponent<CameraFocus>();

        if (canZoomIn)
        {
            if (state == 1)
            {
                focus.ZoomOut();
                // The first zoom-out enables map panning and clears isInitializing, so later
                // zoom-outs leave mapMove unchanged.
                if (isInitializing) { mapMove = true; isInitializing = false; }
            }

            if (state == 2)
            {
                if (currentView != null)
                {
                    Debug.Log("Something");
                    focus.ZoomIn(currentView.transform);
                }
            }

            StartCoroutine(ResetTweenTime());
        }
    }

    /// <summary>
    /// Re-enables canZoomIn 1.5 s after a focus change.
    /// </summary>
    IEnumerator ResetTweenTime()
    {
        yield return new WaitForSeconds(1.5f);
        canZoomIn = true;
    }

    /// <summary>
    /// Looks up the station's camera point, then uses its stationID as the index for currentView.
    /// camPoints must be ordered so both indexes are valid, and panning stops while focused.
    /// </summary>
    public void SetCameraState()
    {
        currentStation = camPoints[selectedStation].stationID;
        currentView = camPoints[currentStation];
        mapMove = false;
    }

    /// <summary>
    /// Until SaveCam freezes it, camY follows the camera's x position every physics step and
    /// currentCamY stays 0.
    /// </summary>
    public void CheckCamPosition()
    {
        if (!saveCamData)
        {
            camY = mapCamera.transform.position.x;
            currentCamY = 0;
        }
    }

    /// <summary>
    /// Copies the last tracked camera x into currentCamY and stops tracking until
    /// backToMapButtonClick clears saveCamData.
    /// </summary>
    public void SaveCam()
    {
        saveCamData = true;
        currentCamY = camY;
    }

    /// <summary>
    /// Opens the naming panel only for a camera point that is a dinosaur that has already hatched;
    /// currentView must be set first.
    /// </summary>
    public void ShowDinoData()
    {

        if (currentView.isDino && currentView.isDinoBorn)
        {
            _KenelPanelController.gameObject.SetActive(true);
            _KenelPanelController.LoadDinoName();

        }
    }

    /// <summary>
    /// Grants the starter package: tapMulti 9 (a 10x multiplier via getMultiInt, plus any gift
    /// multiplier) for dataholder.starterTapMultiDurarionMin minutes, ten diamonds, and the no-ads
    /// call. This replaces any active tap multiplier regardless of its size.
    /// </summary>
    public void SetStarter()
    {
        tapMulti = 9;
        appodealS.diamonds += 10;
        appodealS.SaveDiamonds();
        appodealS.RefreshDiamondGUI();
        appodealS.StarterNoAds();
        Debug.Log(tapMulti);
        PlayerPrefs.SetInt("tapMulti", tapMulti);
        tapMultiEndDate = System.DateTime.Now.AddMinutes(dataholder.starterTapMultiDurarionMin);
        PlayerPrefs.SetString("tapMultiEndDate", tapMultiEndDate.ToString());
        tapMultiTextRefresh();
    }

    /// <summary>
    /// Restores default skins on camera points 1 to 9, the dinosaur ids, and hides the overlay
    /// panel; reset calls it after the dinosaurs are cleared.
    /// </summary>
    public void LoadDefDinoSkins()
    {
        camPoints[1].SetDefaultSkin();
        camPoints[2].SetDefaultSkin();
        camPoints[3].SetDefaultSkin();
        camPoints[4].SetDefaultSkin();
        camPoints[5].SetDefaultSkin();
        camPoints[6].SetDefaultSkin();
        camPoints[7].SetDefaultSkin();
        camPoints[8].SetDefaultSkin();
        camPoints[9].SetDefaultSkin();

        overlayPanelGO.gameObject.SetActive(false);
    }

}
