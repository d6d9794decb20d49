// The game's four scenes, built in code as the Unity editor would have saved them: the objects
// with the names, tags, children and components the scripts look up, the public fields set as in
// the inspector, and each button wired to its handler. Art and sounds are blank placeholders.
using System;
using System.IO;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Ties each scene name to a build index and to the method that builds it.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("loading", 0, Loading);
        Engine.RegisterScene("pinball", 1, Pinball);
        Engine.RegisterScene("bouncer", 2, Bouncer);
        Engine.RegisterScene("cups", 3, Cups);
    }

    // ---- helpers

    static GameObject Make(string name, Transform parent = null, params Type[] types)
    {
        // The local position is zeroed after parenting, so a child starts exactly at its parent's
        // position. A root object starts at the origin.
        GameObject go = new GameObject(name, types);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>
    /// Sets the world position, not the local one, and returns the same object so calls can be
    /// chained. z defaults to 0.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z = 0)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// An inactive panel and everything under it is left out of Show, and GameObject.Find can't
    /// reach it until something activates it.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool active = true)
    {
        GameObject go = Make(name, parent, typeof(RectTransform));
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The text defaults to empty. Labels created without text are filled in later by the scripts
    /// that hold them.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent, typeof(RectTransform)).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Listeners are added in the order given, and onClick runs them in that order. With no calls,
    /// the button does nothing when clicked.
    /// </summary>
    static Button Click(string name, Transform parent, params UnityAction[] calls)
    {
        Button b = Make(name, parent, typeof(RectTransform)).AddComponent<Button>();
        b.gameObject.AddComponent<Image>();
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        return b;
    }

    /// <summary>
    /// Art and Clip make blank objects that carry only a name.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static AudioSource Sound(string name, Transform parent)
    {
        // The name is used for both the object and its clip.
        AudioSource s = Make(name, parent).AddComponent<AudioSource>();
        s.clip = Clip(name);
        return s;
    }

    /// <summary>
    /// Loads a material by name from the "eggs/Materials/" resource folder.
    /// </summary>
    static Material EggMaterial(string name) { return (Material)Resources.Load("eggs/Materials/" + name); }

    /// <summary>
    /// Returns a pair: the given colour and the same colour at half strength. For example, Skin(1,
    /// 0, 0) gives (1, 0, 0) and (0.5, 0, 0).
    /// </summary>
    static Color[] Skin(float r, float g, float b) { return new[] { new Color(r, g, b), new Color(r / 2, g / 2, b / 2) }; }

    static T Trigger<T>(string name, float x, float y, bool isTrigger = true) where T : Collider2D
    {
        // Trigger objects are always roots placed at (x, y, 0). Passing isTrigger false makes the
        // collider solid, as the walls below do.
        T c = At(Make(name), x, y).AddComponent<T>();
        c.isTrigger = isTrigger;
        return c;
    }

    static GameObject MainCamera(float fov = 35f)
    {
        GameObject cam = Make("Main Camera");
        // The "MainCamera" tag is what lets Camera.main, and so the tap command, find this camera.
        // fov defaults to 35; the mini-games pass 60.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().fieldOfView = fov;
        return cam;
    }

    static void Music()
    {
        // A root "music" object whose AudioSource carries a SingleMusicTask.
        Sound("music", null).gameObject.AddComponent<SingleMusicTask>();
    }

    // ---- loading (0): the game

    static void Loading()
    {
        // The camera starts at the egg's x and y, 11.3 units in front of it on z.
        GameObject cam = MainCamera();
        At(cam, -243f, 222.2f, -1.3f);
        Make("EventSystem").AddComponent<EventSystem>();
        Make("mapHolderGO").tag = "mapHolderGO";
        GameObject game = Make("game");
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        Transform sounds = Make("sounds").transform;
        // All these scripts share the single "game" object. The assignments below wire their
        // references to one another.
        eggContainer eggCon = game.AddComponent<eggContainer>();
        gameScript gs = game.AddComponent<gameScript>();
        AppodealScript ads = game.AddComponent<AppodealScript>();
        game.AddComponent<CameraFocus>();
        touchEvents touch = game.AddComponent<touchEvents>();
        faderScript fader = game.AddComponent<faderScript>();
        StatManager stats = game.AddComponent<StatManager>();
        soundScript sound = game.AddComponent<soundScript>();
        SocialPlatformManager social = game.AddComponent<SocialPlatformManager>();
        inappScript iap = game.AddComponent<inappScript>();
        UniRate rate = game.AddComponent<UniRate>();
        profManagerScript prof = game.AddComponent<profManagerScript>();
        InGameUILanguage lang = game.AddComponent<InGameUILanguage>();
        debugTools debug = game.AddComponent<debugTools>();
        Reader reader = game.AddComponent<Reader>();
        MenuController menu = game.AddComponent<MenuController>();
        DinoPanelController dpc = game.AddComponent<DinoPanelController>();
        LanguageSelector languageSelector = game.AddComponent<LanguageSelector>();
        ReviewManagement review = game.AddComponent<ReviewManagement>();
        CrossPromotion promo = game.AddComponent<CrossPromotion>();

        rate.marketUrl = "market://details?id=com.studio.example";
        // The path is built from the application's base directory, so the CSV is found whatever
        // the working directory is.
        reader.Path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv");
        gs._StatManager = stats;
        gs._MenuController = menu;
        gs.appodealS = ads;
        gs.eggCon = eggCon;
        gs.DPC = dpc;
        gs.mainCamera = cam;
        gs._InGameLanguage = lang;
        gs.cpscr = promo;
        gs.moveSpeed = 200f;
        gs.currentStation = -1;
        // Chained assignment gives all five fields one shared empty array. The next line does the
        // same for the other five, so ten fields hold two arrays.
        gs.station0Colliders = gs.station1Colliders = gs.station2Colliders = gs.station3Colliders = gs.station4Colliders = new Collider[0];
        gs.station5Colliders = gs.station6Colliders = gs.station7Colliders = gs.station8Colliders = gs.station9Colliders = new Collider[0];
        stats.gs = gs;
        stats._DinoPanelC = dpc;
        stats.appodealS = ads;
        ads.gs = gs;
        ads._StatManager = stats;
        ads._InGameLanguage = lang;
        iap.gs = gs;
        iap._StatManager = stats;
        lang._MenuController = menu;
        lang.notificationTitle = dataholder.notificationTitle;
        prof._InGameLanguage = lang;
        debug.gs = gs;
        dpc.gs = gs;
        dpc._StatManager = stats;
        dpc._SocialManager = social;
        fader.myGameS = gs;
        fader.dinoPanel = dpc;
        review.ur = rate;
        review.androidSupportMail = "support@studio.example";
        review.iosSupportMail = "support@studio.example";
        // PROMO_URL in the environment replaces the URL. When the variable is unset, the field
        // keeps the value it already had.
        promo.promoUrl = Environment.GetEnvironmentVariable("PROMO_URL") ?? promo.promoUrl;

        // sounds: 0-5 taps, 6-12 dinosaurs, 13 click, 14 wheel win, 15 wheel tick, 16 new dino, 17 alert
        string[] soundNames = { "tap1", "tap2", "tap3", "tap4", "tap5", "tap6", "roar1", "roar2", "roar3", "roar4", "roar5", "roar6", "roar7", "click", "wheelWin", "wheelTick", "newDino", "alert" };
        // The order of soundNames fixes the sound indexes in the comment above: 18 names, indexes
        // 0 to 17. Inserting a name shifts every index after it.
        sound.sounds = soundNames.Select(n => Sound(n, sounds)).ToArray();
        sound.musics = new[] { Sound("gameMusic", sounds), Sound("ambience", sounds) };
        sound.soundSprite = new[] { Art("soundOn"), Art("soundOff") };

        // the egg, its nest (station 0) and the nine stations with their dinosaurs
        GameObject egg = At(Make("myEggPetGO"), -243f, 222.2f, 10f);
        // The egg and its target start at the same point.
        egg.tag = "myEggPetGO";
        egg.AddComponent<Rigidbody>();
        egg.AddComponent<SphereCollider>();
        egg.AddComponent<Renderer>();
        At(Make("myEggTargetGO"), -243f, 222.2f, 10f).tag = "myEggTargetGO";
        eggCon.egg = egg;
        gs.camPoints = new KenelCameraManager[10];
        gs.dinoBubbleArr = new Button[10];
        for (int n = 0; n < 10; n++)
        {
            // Ten stations, x = -243 + 30n. Station 0 sits at the camera's x, and station 9 is at
            // x = 27.
            GameObject station = At(Make("station_" + n), -243f + 30f * n, 222.2f, 8f);
            station.tag = "station_" + n;
            // Each station's "cam" child is placed at the station's x with z 2. NestManager below
            // looks it up by that name.
            At(Make("cam", station.transform), station.transform.position.x, 222.2f, 2f);
            GameObject spawn = Make("particleSpawn", station.transform);
            KenelCameraManager kennel = station.AddComponent<KenelCameraManager>();
            kennel.stationID = n;
            kennel.targetCamFOV = 25f;
            kennel.particleSpawn = spawn;
            gs.camPoints[n] = kennel;
            // A bubble is made for every station so that index n always means station n. Station
            // 0's bubble is hidden right away.
            gs.dinoBubbleArr[n] = Click("dinoBubble" + n, canvas);
            // Station 0 is the nest. It gets a NestManager and no collider, dinosaur or skins, and
            // continue skips the rest of the loop body.
            if (n == 0)
            {
                gs.dinoBubbleArr[n].gameObject.SetActive(false);
                NestManager nest = station.AddComponent<NestManager>();
                nest.gs = gs;
                nest.camPoint = station.transform.Find("cam").gameObject;
                nest.targetCamFOV = 25f;
                nest.EggModel = egg;
                nest.mainCamera = cam;
                continue;
            }
            // n is a single variable for the whole loop, so a lambda capturing it would see 10 by
            // the time it ran. id gives each bubble its own number.
            int id = n;
            gs.dinoBubbleArr[n].onClick.AddListener(() => gs.feedDino(id));
            station.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 1f);
            kennel.isDino = true;
            kennel.DinoMaterial = new Material("dino" + n);
            // The red channel rises with the station. n = 1 gives 0.28 and n = 9 gives 0.92.
            kennel.DefaultSkin = Skin(0.2f + 0.08f * n, 0.6f, 0.3f);
            kennel.FreeSkin1 = Skin(1f, 0f, 0f);
            kennel.FreeSkin2 = Skin(0f, 1f, 0f);
            kennel.FreeSkin3 = Skin(0f, 0f, 1f);
            kennel.FreeSkin4 = Skin(1f, 1f, 0f);
            kennel.PaidSkin5 = Skin(1f, 0f, 1f);
            kennel.PaidSkin6 = Skin(0f, 1f, 1f);
            kennel.PaidSkin7 = Skin(1f, 0.5f, 0f);
            kennel.PaidSkin8 = Skin(0.5f, 0f, 1f);
            // Called only after all nine skin pairs are set.
            kennel.SetDefaultSkin();
            GameObject dino = At(Make("dino" + n), station.transform.position.x, 222.2f, 12f);
            dino.tag = "dino" + n;
            dino.AddComponent<BoxCollider>();
            dino.AddComponent<Animator>();
            dino.AddComponent<Renderer>().material = kennel.DinoMaterial;
            // The shadow sits under its dinosaur at y 221, with its rotation fixed to face down
            // along x.
            ProjectorPosition shadow = At(Make("shadow", dino.transform), dino.transform.position.x, 221f, 12f).AddComponent<ProjectorPosition>();
            shadow.origRotation = new Vector3(90f, 0f, 0f);
            shadow.pos = true;
        }
        Transform decorations = Make("decorations").transform;
        for (int n = 0; n < 3; n++)
        {
            // Three clouds at x -243, -203 and -163, with speeds 4, 5 and 6 and offsets 0, 1 and
            // 2.
            cloudPosition cloud = At(Make("cloud" + n, decorations), -243f + 40f * n, 226f, 30f).AddComponent<cloudPosition>();
            cloud.moveAxis = 1f;
            cloud.speed = 4f + n;
            cloud.offset = n;
        }
        Make("windmill", decorations).AddComponent<rotate>();
        Make("sign", decorations).AddComponent<AlwaysZeroRot>();

        // Engine.Prefab objects are used as templates.
        GameObject touchGfx = Engine.Prefab("touchGfx");
        touchGfx.AddComponent<destroySelf>();
        touch.touchGfx = touchGfx;
        touch.GFXAnim = Make("touchAnimator").AddComponent<Animator>();
        touch.MainCam = cam.GetComponent<Camera>();
        touch.add = 5f;
        GameObject dnaFx = Engine.Prefab("DNAfx");
        dnaFx.AddComponent<ParticleSystem>();

        // menus and panels
        GameObject mainMenu = Panel("mainMenuPanel", canvas);
        // Buttons made by Click take their handler's name, so a click command names the handler it
        // runs.
        Click("playButtonClick", mainMenu.transform, gs.playButtonClick);
        Click("settingsShow", mainMenu.transform, gs.settingsShow);
        GameObject ingameMenu = Panel("ingameMenuPanel", canvas);
        Click("backToMapButtonClick", ingameMenu.transform, gs.backToMapButtonClick);
        // Both menus hold a button named "settingsShow", and a click by name reaches only
        // whichever one GameObject.Find returns.
        Click("settingsShow", ingameMenu.transform, gs.settingsShow);
        menu.mainMenuPanel = mainMenu;
        menu.ingameMenuPanel = ingameMenu;

        GameObject overlay = Panel("overlayPanel", canvas);
        gs.overlayPanelGO = overlay;
        gs.tapMultiText = Label("tapMultiText", overlay.transform);
        gs.tapPerSecText = Label("tapPerSecText", overlay.transform);
        gs.eggCurrentTapText = Label("eggCurrentTapText", overlay.transform);
        gs.totalTapText = Label("totalTapText", overlay.transform);

        GameObject profPanel = Panel("profPanel", canvas);
        menu.profPanel = profPanel;
        prof.profGO = profPanel;
        prof.profText = Label("profText", profPanel.transform);
        // The three alert views start hidden. Each has a one-element label array, while some
        // labels, such as "profText1_taps", are only named children.
        lang.alertView1 = Panel("alertView1", profPanel.transform, false);
        lang.alertViewText1 = new[] { Label("profText1", lang.alertView1.transform, "Your dinosaurs tapped while you were away:") };
        Label("profText1_taps", lang.alertView1.transform);
        lang.alertView2 = Panel("alertView2", profPanel.transform, false);
        lang.alertViewText2 = new[] { Label("profText2", lang.alertView2.transform, "Your booster is out, spin again!") };
        lang.alertView3 = Panel("alertView3", profPanel.transform, false);
        lang.alertViewText3 = new[] { Label("profText3", lang.alertView3.transform, "A dinosaur is hungry, feed it!") };
        Click("hideProf", profPanel.transform, prof.hideProf);

        GameObject wheelPanel = Panel("wheelPanel", canvas, false);
        menu.wheelPanel = wheelPanel;
        gs.wheelRectTransform = (RectTransform)Make("wheel", wheelPanel.transform, typeof(RectTransform)).transform;
        Button spin = Click("spinButton", wheelPanel.transform, ads.spinButtonClick);
        // The four spin texts keep indexes 0 to 3, and the ad script starts out showing text 0.
        lang.spinButtonTexts = new[] { Label("spinText0", spin.transform, "No video"), Label("spinText1", spin.transform, "Watch a video to spin"), Label("spinText2", spin.transform, "Spin!"), Label("spinText3", spin.transform, "Watch another video to spin") };
        ads.spinButtonText = lang.spinButtonTexts[0];
        gs.multiParticle = Make("multiParticle", wheelPanel.transform).AddComponent<ParticleSystem>();

        GameObject mapPanel = Panel("mapPanel", canvas);
        menu.mapPanel = mapPanel;
        Click("wheelPanelShow", mapPanel.transform, gs.wheelPanelShow);
        Click("ShowFacebook", mapPanel.transform, gs.ShowFacebook);
        Click("ShowTwitter", mapPanel.transform, gs.ShowTwitter);
        Click("ShowMoreGames", mapPanel.transform, gs.ShowMoreGames);
        gs.moreGamesGO = Panel("moreGamesPanel", canvas, false);

        GameObject settings = Panel("settingsPanel", canvas);
        menu.settingsPanel = settings;
        QualityManager quality = settings.AddComponent<QualityManager>();
        quality.selectedColor = new Color(1f, 0.8f, 0f);
        // The selection images are stored in the order Min, Med, Max, the same order as the three
        // quality buttons.
        quality.qtSels = new[] { Click("SetMin", settings.transform, quality.SetMin).GetComponent<Image>(), Click("SetMed", settings.transform, quality.SetMed).GetComponent<Image>(), Click("SetMax", settings.transform, quality.SetMax).GetComponent<Image>() };
        quality.btselimg = Click("ToggleBatterySaver", settings.transform, quality.ToggleBatterySaver).GetComponent<Image>();
        quality.batterysaveSprite = new[] { Art("batterySaverOff"), Art("batterySaverOn") };
        Button soundButton = Click("soundButton", settings.transform, sound.changeSoundButtonClick);
        // The sound button and its "Text" child are tagged so they can be found by tag.
        soundButton.tag = "soundButtonImage";
        Label("Text", soundButton.transform).tag = "soundButtonText";
        Click("settingsHide", settings.transform, gs.settingsHide);
        Click("resetShow", settings.transform, gs.resetShow);
        Click("OpenPanel", settings.transform, languageSelector.OpenPanel);
        Click("BuyNoAds", settings.transform, iap.BuyNoAds);
        GameObject resetPanel = Panel("resetPanel", canvas);
        menu.resetPanel = resetPanel;
        Click("reset", resetPanel.transform, gs.reset);
        Click("resetHide", resetPanel.transform, gs.resetHide);

        GameObject tutorial = Panel("tutorialPanel", canvas);
        menu.tutorialPanel = tutorial;
        gs.tutorialImage = Make("tutorialImage", tutorial.transform, typeof(RectTransform)).AddComponent<Image>();
        gs.tutorialImageSpriteArr = new[] { Art("tutorial1"), Art("tutorial2"), Art("tutorial3"), Art("tutorial4") };
        gs.tutNextSprite = Art("tutorialNext");
        gs.tutLastSprite = Art("tutorialLast");
        // Both tutorial buttons call the same method, with -1 for back and +1 for forward.
        Click("tutorialPrevButton", tutorial.transform, () => gs.prevNextTutorialImg(-1));
        Click("tutorialNextButton", tutorial.transform, () => gs.prevNextTutorialImg(1));

        GameObject daily = Panel("dailyBonusPanel", canvas);
        gs.dailyBonusPanelGO = daily;
        // The daily bonus buttons sit under an inner panel named "Panel". Each has a "Text" label
        // child.
        Transform dailyInner = Panel("Panel", daily.transform).transform;
        ads.dailyBigBonusAdButton = Click("watchVideoDailyButton", dailyInner, ads.dailyBigBonusButtonClick);
        Label("Text", ads.dailyBigBonusAdButton.transform);
        Label("Text", Click("noVideoDailyButton", dailyInner, gs.getDailyLittleBonus).transform);

        gs.giftButton = Click("giftButton", canvas, gs.giftButtonClick).gameObject;
        gs.giftButton.AddComponent<pulseButtonScript>();
        GameObject giftPanel = Panel("giftPanel", canvas);
        gs.giftPanel = giftPanel;
        lang.giftView1 = Panel("giftView1", giftPanel.transform, false);
        lang.giftTexts1 = new[] { Label("giftText1", lang.giftView1.transform, "Bonus taps!") };
        Label("giftText1_bonusTaps", lang.giftView1.transform);
        lang.giftView2 = Panel("giftView2", giftPanel.transform, false);
        lang.giftTexts2 = new[] { Label("giftText2", lang.giftView2.transform, "Tap multiplier!") };
        Label("giftText2_multi", lang.giftView2.transform);
        Label("giftText2_minutes", lang.giftView2.transform);
        Click("hideGiftPanel", giftPanel.transform, gs.hideGiftPanel);

        // diamonds, the gem panel and the egg selector
        ads.inGamePanelDiamondText = Label("diamondText", canvas);
        ads.animatedDiamond = Panel("animatedDiamond", canvas, false);
        ads.diamonGiveAnim = ads.animatedDiamond.AddComponent<Animation>();
        GameObject gemPanel = Panel("gemPanel", canvas);
        Animation gemAnim = gemPanel.AddComponent<Animation>();
        // A click runs the ad first, then records the stat.
        Click("ShowAd", gemPanel.transform, ads.ShowAd, stats.GemPanelAdvStat);
        GameObject selector = Panel("eggSelectorPanel", canvas, false);
        eggCon.eggSelectorPanel = selector;
        eggCon.inGameDiamondHolder = gemPanel;
        eggCon.iGPDiamondPanelAnim = gemAnim;
        eggCon.watchAdvA = Panel("watchAdv", selector.transform).AddComponent<Animation>();
        eggCon.alertClip = Sound("eggAlert", selector.transform);
        // Egg prices in diamonds: 3 and 6.
        eggCon.eggDiamondPrice1 = 3;
        eggCon.eggDiamondPrice2 = 6;
        eggCon.emptyMaterial = EggMaterial("egg_empty");
        // The eleven materials are in the same order as the eleven egg buttons below: three free,
        // five paid, three premium.
        eggCon.eggTextures = new[] { "egg_free1", "egg_free2", "egg_free3", "egg_pay1", "egg_pay2", "egg_pay3", "egg_pay4", "egg_pay5", "egg_premium1", "egg_premium2", "egg_premium3" }.Select(EggMaterial).ToArray();
        UnityAction[] eggButtons = { eggCon.SelectFreeEgg1, eggCon.SelectFreeEgg2, eggCon.SelectFreeEgg3, eggCon.SelectPayEgg1, eggCon.SelectPayEgg2, eggCon.SelectPayEgg3, eggCon.SelectPayEgg4, eggCon.SelectPayEgg5, eggCon.SelectPremiumEgg1, eggCon.SelectPremiumEgg2, eggCon.SelectPremiumEgg3 };
        // Each button is named after its handler's method, for example "SelectPayEgg2", so
        // commands can click eggs by those names.
        foreach (UnityAction select in eggButtons) Click(select.Method.Name, selector.transform, select);

        // naming a new dinosaur
        GameObject dinoPanel = Panel("dinoPanel", canvas, false);
        dpc.DinoPanel = dinoPanel;
        dpc.DinoNameField = Make("DinoNameField", dinoPanel.transform, typeof(RectTransform)).AddComponent<InputField>();
        dpc.DinoNamePlaceholder = Label("DinoNamePlaceholder", dpc.DinoNameField.transform, "Name your dinosaur");
        dpc.DinoRenameB = Click("DinoRenameB", dinoPanel.transform, dpc.RenameDino);
        dpc.starPS = Make("starPS", dinoPanel.transform).AddComponent<ParticleSystem>();
        string[] names = { "Rexy", "Trike", "Stego", "Bronto", "Raptor", "Ptera", "Ankylo", "Spino", "Diplo" };
        // n runs from 1 to 9 because station 0 has no dinosaur. Fields "Dino{n}DefName" and
        // "Dino{n}Model" are set by reflection, and names[n - 1] supplies the default name.
        for (int n = 1; n < 10; n++)
        {
            GameObject model = Make("Dino" + n + "Model", dinoPanel.transform);
            model.AddComponent<DinoShowCaseRotater>().rotateSpeed = 1f;
            model.SetActive(false);
            // GetField returns null when no public field has that name, and SetValue on it then
            // throws while the scene is being built.
            typeof(DinoPanelController).GetField("Dino" + n + "DefName").SetValue(dpc, names[n - 1]);
            typeof(DinoPanelController).GetField("Dino" + n + "Model").SetValue(dpc, model);
        }
        // Dinosaur n's kennel manager is camPoints[n], so station 0 is skipped here too.
        dpc._Dino1KenelManager = gs.camPoints[1];
        dpc._Dino2KenelManager = gs.camPoints[2];
        dpc._Dino3KenelManager = gs.camPoints[3];
        dpc._Dino4KenelManager = gs.camPoints[4];
        dpc._Dino5KenelManager = gs.camPoints[5];
        dpc._Dino6KenelManager = gs.camPoints[6];
        dpc._Dino7KenelManager = gs.camPoints[7];
        dpc._Dino89KenelManager = gs.camPoints[8];
        dpc._Dino9KenelManager = gs.camPoints[9];

        // the kennel: the hatched dinosaur's name and its skins
        GameObject kennelPanel = Panel("kennelPanel", canvas);
        KenelPanelController kpc = kennelPanel.AddComponent<KenelPanelController>();
        gs._KenelPanelController = kpc;
        gs.DinoInteractPanel = kennelPanel;
        kpc.gs = gs;
        kpc.appodeals = ads;
        kpc.DNAfx = dnaFx;
        kpc.gemPanelAnim = gemAnim;
        kpc.currentDinoName = Label("currentDinoName", kennelPanel.transform);
        Click("LoadDNAPalette", kennelPanel.transform, kpc.LoadDNAPalette);
        kpc.DNAPanel = Panel("DNAPanel", kennelPanel.transform, false);
        kpc.panelAnim = kpc.DNAPanel.AddComponent<Animation>();
        // Eight buttons in this order: free skins 1 to 4, then paid skins 1 to 4, which become
        // DNA5Button to DNA8Button.
        UnityAction[] skinButtons = { kpc.SetFreeSkin1, kpc.SetFreeSkin2, kpc.SetFreeSkin3, kpc.SetFreeSkin4, kpc.SetPaidSkin1, kpc.SetPaidSkin2, kpc.SetPaidSkin3, kpc.SetPaidSkin4 };
        kpc.SkinButtons = new GameObject[8];
        for (int n = 1; n <= 8; n++)
        {
            Button b = Click("DNA" + n + "Button", kpc.DNAPanel.transform, skinButtons[n - 1]);
            kpc.SkinButtons[n - 1] = b.gameObject;
            // The button and its two colour images are written into fields "DNA{n}Button",
            // "dna{n}Color1" and "dna{n}Color2" by reflection. SkinButtons[n - 1] holds the same
            // buttons.
            typeof(KenelPanelController).GetField("DNA" + n + "Button").SetValue(kpc, b);
            typeof(KenelPanelController).GetField("dna" + n + "Color1").SetValue(kpc, Make("dna" + n + "Color1", b.transform, typeof(RectTransform)).AddComponent<Image>());
            typeof(KenelPanelController).GetField("dna" + n + "Color2").SetValue(kpc, Make("dna" + n + "Color2", b.transform, typeof(RectTransform)).AddComponent<Image>());
        }
        Click("ClosePanel", kpc.DNAPanel.transform, kpc.ClosePanel);
        Click("DisableSkins", kpc.DNAPanel.transform, kpc.DisableSkins);

        // the starter pack
        GameObject starter = Panel("starterPackPanel", canvas);
        starter.AddComponent<Animation>();
        starterPackageManager spm = starter.AddComponent<starterPackageManager>();
        dpc._StarterPackageManager = spm;
        spm.gs = gs;
        spm.appodeals = ads;
        spm.IAP = iap;
        spm.Accept = Click("Accept", starter.transform, spm.AcceptPackage);
        spm.Cancel = Click("Cancel", starter.transform, spm.HidePanel);

        // language
        GameObject languagePanel = Panel("languagePanel", canvas, false);
        languageSelector.langSelectorPanel = languagePanel;
        // The title is localized by the term "Language".
        Label("languageTitle", languagePanel.transform).gameObject.AddComponent<Localize>().Term = "Language";
        GameObject languageDropdown = Make("languageDropdown", languagePanel.transform, typeof(RectTransform));
        languageDropdown.AddComponent<Dropdown>();
        languageDropdown.AddComponent<SetLanguageDropdown>();
        foreach (string language in new[] { "English", "Español", "العربية" })
        {
            // Each language gets its own button, named "ApplyLanguage" plus the language name,
            // which calls ApplyLanguage with that language.
            SetLanguage setter = Make("ApplyLanguage" + language, languagePanel.transform, typeof(RectTransform)).AddComponent<SetLanguage>();
            setter._Language = language;
            Button b = setter.gameObject.AddComponent<Button>();
            b.onClick.AddListener(setter.ApplyLanguage);
        }
        GameObject qualityDropdown = Make("qualityDropdown", languagePanel.transform, typeof(RectTransform));
        qualityDropdown.AddComponent<Dropdown>();
        // The quality dropdown's options are localized from three terms, in order.
        qualityDropdown.AddComponent<LocalizeDropdown>()._Terms.AddRange(new[] { "Low", "Medium", "High" });
        Click("ClosePanel", languagePanel.transform, languageSelector.ClosePanel);

        // rating
        GameObject reviewPanel = Panel("reviewPanel", canvas);
        review.reviewPanelObj = reviewPanel;
        StarManagement stars = reviewPanel.AddComponent<StarManagement>();
        stars.rm = review;
        // The star panels are named star1 to star5.
        stars.stars = Enumerable.Range(1, 5).Select(n => Panel("star" + n, reviewPanel.transform)).ToArray();
        for (int n = 1; n <= 5; n++)
        {
            // count is copied per pass so that Review1 to Review5 call Review with 1 to 5.
            int count = n;
            Click("Review" + n, reviewPanel.transform, () => stars.Review(count));
        }
        // The thank-you label starts hidden.
        review.thankyoutext = Label("thankyoutext", reviewPanel.transform, "Thank you!").gameObject;
        review.thankyoutext.SetActive(false);
        Click("ReviewDialog", reviewPanel.transform, review.ReviewDialog);
        Click("ReviewWriteEmail", reviewPanel.transform, review.ReviewWriteEmail);
        Click("CloseReviewPanel", reviewPanel.transform, review.CloseReviewPanel);

        // cross promotion: its image's parent carries the show/hide animator
        GameObject promoPanel = Panel("crossPromoPanel", canvas, false);
        // The panel starts inactive, and its animator starts disabled.
        promoPanel.AddComponent<Animator>().enabled = false;
        promo.panelBgImage = Make("crossPromoImage", promoPanel.transform, typeof(RectTransform)).AddComponent<Image>();
        promo.playButtonText = Label("Text", Click("OpenUrl", promoPanel.transform, promo.OpenUrl).transform);
        promo.tutPanel = tutorial;
        promo.ratePanel = reviewPanel;

        // small parts
        NewManager badge = Panel("newBadge", canvas).AddComponent<NewManager>();
        badge.playerprefname = "newBadgeNotified";
        // Clicking the badge records it as notified, under the preference name set above.
        badge.gameObject.AddComponent<Button>().onClick.AddListener(badge.SetNotified);
        Text version = Label("versionText", canvas);
        version.gameObject.AddComponent<versionHandler>().versionDisplay = version;
        CloseAppAndroid close = Make("closeApp", canvas, typeof(RectTransform)).AddComponent<CloseAppAndroid>();
        // GCbutton gets no listener, so clicking it does nothing.
        close.GCbutton = Click("GCbutton", close.transform).gameObject;
        close.CloseButton = Click("CloseButton", close.transform, close.closeapp).gameObject;
        GameObject tapTexts = Make("tapTexts", canvas, typeof(RectTransform));
        tapTextManagerScript tapTextManager = tapTexts.AddComponent<tapTextManagerScript>();
        // Twenty tap labels, tapText0 to tapText19, each with its own tapTextScript.
        tapTextManager.eggTapEventTextArr = Enumerable.Range(0, 20).Select(n => Label("tapText" + n, tapTexts.transform).gameObject.AddComponent<tapTextScript>()).ToArray();
        gs.eggTapTextManager = tapTextManager;
        gs.popupAnim = Make("popup", canvas, typeof(RectTransform)).AddComponent<Animator>();
        fader.faderImg = Make("fader", canvas, typeof(RectTransform)).AddComponent<Image>();
        debug.gameStateObj = Panel("debugPanel", canvas, false);
        debug.gameState = Label("gameState", debug.gameStateObj.transform);
        // These lines rely on the station loop having put the NestManager on station 0. That is
        // why they come after it.
        Click("ZoomIn", canvas, gs.camPoints[0].GetComponent<NestManager>().ZoomIn);
        Click("ZoomOut", canvas, gs.camPoints[0].GetComponent<NestManager>().ZoomOut);
    }

    // ---- pinball (1)

    static void Pinball()
    {
        // The score script lives on the camera.
        scoreSripct ss = Scores(MainCamera(60f));
        GameObject table = Make("pinball");
        PinballGame pg = table.AddComponent<PinballGame>();
        table.AddComponent<AudioSource>();
        pg.springSound = Clip("spring");
        pg.armSound = Clip("flipper");
        // The two arms are mirrored at x = 1.5 and x = -1.5, turned 30° and 330° (that is, -30°).
        // Both objects are named "arm".
        pg.arm1 = At(Make("arm"), 1.5f, -4f).transform;
        pg.arm1.rotation = Quaternion.Euler(0, 0, 30f);
        pg.arm2 = At(Make("arm"), -1.5f, -4f).transform;
        pg.arm2.rotation = Quaternion.Euler(0, 0, 330f);
        foreach (Transform arm in new[] { pg.arm1, pg.arm2 })
        {
            arm.gameObject.AddComponent<armBouncer>();
            arm.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.4f);
        }
        // The plunger is at (4, -5). Its spring sits 0.27 below it, and the ball starts half a
        // unit above the plunger.
        Transform plunger = At(Make("plunger"), 4f, -5f).transform;
        pg.spring = Make("spring", plunger).AddComponent<Rigidbody2D>();
        pg.spring.transform.localPosition = new Vector3(0, -0.27f, 0);
        GameObject ball = At(Make("ball"), 4f, -4.5f);
        pg.ball = ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>().radius = 0.25f;
        ball.AddComponent<AudioSource>();
        ballSound bs = ball.AddComponent<ballSound>();
        bs.hit = Clip("hit");
        bs.star = Clip("starHit");
        bs.bouncer = Clip("bouncer");

        // Passing only the score script names the panel "endScreen". The end screen starts hidden.
        GameObject end = EndScreen(ss, null, null, out EndGame eg);
        pg.endgameScr = end;
        Click("Reset", null, pg.Reset);
        Click("Menu", null, pg.Menu);

        // The drain trigger lies below the flippers at y -7, and the nest trigger is at the top,
        // at y 5.
        gameover drain = Trigger<BoxCollider2D>("drain", 0f, -7f).gameObject.AddComponent<gameover>();
        drain.gameObject.AddComponent<AudioSource>();
        drain.pg = pg;
        drain.ball = ball;
        drain.endgameScr = end;
        drain.ss = ss;
        drain.scoreDisplay = eg.scoreDisplay;
        drain.gameoverAudio = Clip("gameover");
        nest nestTrigger = Trigger<BoxCollider2D>("nest", 0f, 5f).gameObject.AddComponent<nest>();
        nestTrigger.pg = pg;
        nestTrigger.ball = ball;
        Trigger<BoxCollider2D>("pusher", 4f, 2f).gameObject.AddComponent<ousher>();
        randomStar star = Trigger<CircleCollider2D>("star", -3f, 3f).gameObject.AddComponent<randomStar>();
        star.gameObject.AddComponent<SpriteRenderer>();
        // The star's candidate places; the first is its starting point.
        star.randomPLaces = new[] { new Vector3(-3f, 3f, 0), new Vector3(-2f, 1f, 0), new Vector3(2f, 3f, 0) };
        for (int n = 1; n <= 3; n++)
        {
            // Bumpers sit at x = 1.5n - 3, that is -1.5, 0 and 1.5, along y -1.5.
            TouchDetector2 bumper = Trigger<CircleCollider2D>("bumper" + n, 1.5f * n - 3f, -1.5f).gameObject.AddComponent<TouchDetector2>();
            bumper.gameObject.AddComponent<SpriteRenderer>();
            bumper.sp1 = Art("bumperLit");
            bumper.sp2 = Art("bumper");
        }
        Trigger<BoxCollider2D>("lane", -4f, -1f).gameObject.AddComponent<TouchDetector>().gameObject.AddComponent<SpriteRenderer>();
        Trigger<BoxCollider2D>("shotCounter", 4f, -2.5f).gameObject.AddComponent<ShotCounter>();
        pg.switch1 = Trigger<BoxCollider2D>("switch1", 3f, 4f).transform;
        pg.switch2 = Trigger<BoxCollider2D>("switch2", 4f, -3.5f).transform;
        // Both switches report to the table object.
        foreach (Transform sw in new[] { pg.switch1, pg.switch2 }) sw.gameObject.AddComponent<switchScript>().myInterface = table;
        // A solid left wall, 0.2 wide and 14 high.
        Trigger<BoxCollider2D>("BGmap_collide", -5.5f, 0f, false).size = new Vector2(0.2f, 14f);
        Trigger<CircleCollider2D>("dem1", 1f, 2f, false);
        Music();
    }

    static scoreSripct Scores(GameObject cam)
    {
        // Both labels are roots with their own Animator. They start as "+0" and "3/3".
        scoreSripct ss = cam.AddComponent<scoreSripct>();
        ss.scoretext = Label("scoreText", null, "+0");
        ss.textAnimation = ss.scoretext.gameObject.AddComponent<Animator>();
        ss.shotsText = Label("shotsText", null, "3/3");
        ss.shotsText.gameObject.AddComponent<Animator>();
        return ss;
    }

    /// <summary>The end screen (hidden) and the EndGame script beside it, which runs from the start.</summary>
    static GameObject EndScreen(scoreSripct ss, FieldDetect fd, CupMatcher cm, out EndGame eg)
    {
        // The EndGame object is created active, while the panel beside it starts hidden. The
        // script therefore exists from the start.
        EndGame endGame = Make("endGame").AddComponent<EndGame>();
        endGame.ss = ss;
        endGame.fd = fd;
        endGame.cm = cm;
        // Only the cups game, which passes a CupMatcher, gets the name "gameOverPanel".
        GameObject end = Panel(cm ? "gameOverPanel" : "endScreen", null, false);
        endGame.scoreDisplay = Label("endScore", end.transform);
        // Restart runs EndGame.Restart first and then hides the panel.
        Click("Restart", end.transform, endGame.Restart, () => end.SetActive(false));
        Click("Home", end.transform, endGame.Home);
        Click("DoubleForVideo", end.transform, endGame.DoubleForVideo);
        eg = endGame;
        return end;
    }

    // ---- bouncer (2)

    static void Bouncer()
    {
        // This scene has no scoreSripct; the FieldDetect on the ball holds the score and shot
        // texts.
        MainCamera(60f);
        GameObject machine = Make("bouncer");
        BallBouncerMiniGame game = machine.AddComponent<BallBouncerMiniGame>();
        machine.AddComponent<AudioSource>();
        game.springSound = Clip("spring");
        Transform plunger = At(Make("plunger"), 4f, -5f).transform;
        game.spring = Make("spring", plunger).AddComponent<Rigidbody2D>();
        game.spring.transform.localPosition = new Vector3(0, -0.27f, 0);
        GameObject ball = At(Make("ball"), 4f, -4.5f);
        game.ball = ball.AddComponent<Rigidbody2D>();
        // The ball's material has bounciness 0.5 and friction 0.4. The physChange zone below
        // carries 0.9.
        ball.AddComponent<CircleCollider2D>().sharedMaterial = new PhysicsMaterial2D { name = "ballMaterial", bounciness = 0.5f, friction = 0.4f };
        ball.GetComponent<CircleCollider2D>().radius = 0.25f;
        ball.AddComponent<AudioSource>();
        FieldDetect fd = ball.AddComponent<FieldDetect>();
        fd.metalClip = Clip("metal");
        fd.woodClip = Clip("wood");
        fd.smallwin = Clip("smallWin");
        fd.bigwin = Clip("bigWin");
        fd.scoretext = Label("scoreText", null, "+0");
        fd.textAnimation = fd.scoretext.gameObject.AddComponent<Animator>();
        fd.shotsText = Label("shotsText", null, "3/3");
        fd.shotsText.gameObject.AddComponent<Animator>();
        // Four scoring fields along y 4, at x = -4.5 + 2n: -2.5, -0.5, 1.5 and 3.5.
        fd.bcs = Enumerable.Range(1, 4).Select(n => Trigger<BoxCollider2D>("field" + n, -4.5f + 2f * n, 4f)).ToArray();
        PhysChange zone = Trigger<BoxCollider2D>("physChange", 0f, 0f).gameObject.AddComponent<PhysChange>();
        zone.bounciness = 0.9f;
        zone.tension = 0.1f;
        Trigger<BoxCollider2D>("wall", -5.5f, 0f, false).size = new Vector2(0.2f, 14f);
        BoxCollider2D metal = Trigger<BoxCollider2D>("metalWall", 5.5f, 0f, false);
        metal.size = new Vector2(0.2f, 14f);
        // The right wall is tagged "metal", as opposed to the untagged left wall.
        metal.tag = "metal";
        GameObject end = EndScreen(null, fd, null, out EndGame eg);
        // The game and FieldDetect share one end screen, and FieldDetect also writes its final
        // score to the end label.
        game.endgameScr = fd.endgameScr = end;
        fd.scoreDisplay = eg.scoreDisplay;
        Click("Reset", null, game.Reset);
        Click("Menu", null, game.Menu);
        Music();
    }

    // ---- cups (3)

    static void Cups()
    {
        scoreSripct ss = Scores(MainCamera(60f));
        GameObject table = Make("cupMatcher");
        CupMatcher cm = table.AddComponent<CupMatcher>();
        table.AddComponent<AudioSource>();
        cm.win = Clip("win");
        cm.lost = Clip("lost");
        cm.ss = ss;
        // The curve rises from 0 to 1 at 1.875 and falls back to 0 at 3.75.
        cm.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1.875f, 1f), new Keyframe(3.75f, 0f));
        cm.cups = new Transform[3];
        cm.eggs = new SpriteRenderer[3];
        cm.covers = new SpriteRenderer[3];
        for (int n = 0; n < 3; n++)
        {
            // Three cups at x -1, 0 and 1. Each has a CheckCup holding its index and a 3D
            // BoxCollider for clicking.
            GameObject cup = At(Make("cup" + n, table.transform), n - 1f, 0f);
            cup.AddComponent<SpriteRenderer>();
            cup.AddComponent<BoxCollider>();
            CheckCup check = cup.AddComponent<CheckCup>();
            check.cm = cm;
            check.id = n;
            cm.cups[n] = cup.transform;
            // The egg and cover renderers are children of each cup, stored under the same index as
            // the cup.
            cm.eggs[n] = Make("egg", cup.transform).AddComponent<SpriteRenderer>();
            cm.covers[n] = Make("cover", cup.transform).AddComponent<SpriteRenderer>();
        }
        cm.ausos = new[] { Sound("swap0", table.transform), Sound("swap1", table.transform), Sound("swap2", table.transform) };
        cm.hourglass = Panel("hourglass", null);
        GameObject end = EndScreen(ss, null, cm, out EndGame eg);
        cm.gameOverPanel = end;
        cm.endGameScore = eg.scoreDisplay;
        // mix is declared first so the third listener can refer to it. That listener runs only on
        // a click, after mix has been assigned.
        GameObject mix = null;
        // Mixing runs in order: swap the cups, show the hourglass, hide the mix button.
        mix = Click("mixButton", null, () => cm.ChangeCups(false), () => cm.hourglass.SetActive(true), () => mix.SetActive(false)).gameObject;
        cm.mixButton = mix;
        // This listener is added after EndScreen's two, so Restart resets the game, hides the
        // panel and then shows the mix button again.
        end.transform.Find("Restart").GetComponent<Button>().onClick.AddListener(() => mix.SetActive(true));
        Music();
    }
}
