// The scenes of the build list, built in code as Unity's editor would load them: the objects, names, tags and
// wiring that the scripts look up. Art, sound and fonts are blank placeholders.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds every scene's objects in code: Register hands Engine one builder per scene. Each builder
/// creates its objects, sets the fields that scripts read and wires UI events to their handlers.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set on the first Register call, so later calls return before adding the four scenes to
    /// Engine's list a second time.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // Engine.AddScene appends, and SceneManager.LoadSceneAsync picks scenes by list position,
        // so this order fixes the build indices: Loading 0, MainMenu 1, Level1 2, Level2 3.
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("MainMenu", MainMenuScene);
        // Both levels share one builder; the lambda fixes the level number it passes, and that
        // number selects the stage content further down.
        Engine.AddScene("Level1", () => Level(1));
        Engine.AddScene("Level2", () => Level(2));
    }

    /// <summary>
    /// Makes a named, tagged object. x, y and z are set after parenting, so they are local to the
    /// parent, or world positions when parent is null.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }
    /// <summary>
    /// Makes a UI object with a RectTransform. Passing active false leaves it hidden until a script
    /// switches it on, and Engine.Awaken skips it while it is inactive.
    /// </summary>
    static GameObject UI(string name, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        go.SetActive(active);
        return go;
    }
    /// <summary>
    /// Makes a UI object called name and returns only the new component, so callers that need the
    /// object reach it through its gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component { return UI(name, parent).AddComponent<T>(); }
    static Texture Tex(string name) { return new Texture { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    static void Translated(string name, GameObject parent) { Add<Text>(name, parent).gameObject.AddComponent<TranslateME>(); }

    /// <summary>
    /// Builds the hint image, with ImlecKaydirici at speed 300, as a root object and turns it into
    /// a prefab, so it stays out of the live scene and serves only as a template.
    /// </summary>
    static GameObject Hint()
    {
        GameObject hint = UI("Hint", null);
        hint.AddComponent<Image>();
        hint.AddComponent<ImlecKaydirici>().speed = 300;
        return Engine.Prefab(hint);
    }

    /// <summary>
    /// Builds the InfoText object. With writer set, it also adds the typeWriter with its talk
    /// panel, avatar and three portrait textures; fontShow and Translator are added either way.
    /// </summary>
    static void InfoText(GameObject canvas, bool writer)
    {
        Text info = Add<Text>("InfoText", canvas);
        if (writer)
        {
            typeWriter tw = info.gameObject.AddComponent<typeWriter>();
            tw.parentm = Add<Image>("TalkPanel", canvas);
            tw.avatar = Add<RawImage>("Avatar", canvas);
            tw.Boran = Tex("Boran");
            tw.Ulvi = Tex("Ulvi");
            tw.Telsiz = Tex("Radio");
        }
        fontShow fonts = info.gameObject.AddComponent<fontShow>();
        fonts.bebas = new Font { name = "Bebas" };
        fonts.offroad = new Font { name = "Offroad" };
        // Translator sends its messages with SendMessage on its own object, so only components on
        // InfoText, such as fontShow and, with writer, typeWriter, can receive them.
        info.gameObject.AddComponent<Translator>();
    }

    /// <summary>
    /// Builds an inactive options panel and wires its controls to the Options methods. The main
    /// menu and each level's pause menu call this, so each gets its own Options.
    /// </summary>
    static GameObject OptionsPanel(GameObject parent)
    {
        GameObject panel = UI("Options", parent, false);
        Options options = panel.AddComponent<Options>();
        options.sens = Add<Slider>("Sens", panel);
        options.quality = Add<Dropdown>("Quality", panel);
        options.volume = Add<Dropdown>("Volume", panel);
        options.vibration = Add<Dropdown>("Vibration", panel);
        options.Methods = new Toggle[3];
        for (int i = 0; i < 3; i++)
        {
            // A copy per pass: otherwise the lambda below would share the one loop variable, and
            // every toggle would call Methoder(3), the value i has after the loop.
            int method = i;
            options.Methods[i] = Add<Toggle>("Steer" + i, panel);
            options.Methods[i].onValueChanged.AddListener(on => options.Methoder(method));
        }
        // Each listener drops the new value and calls its handler with no argument.
        options.sens.onValueChanged.AddListener(v => options.ChangeSens());
        options.quality.onValueChanged.AddListener(v => options.ChangeQuality());
        options.volume.onValueChanged.AddListener(v => options.ChangeVolume());
        options.vibration.onValueChanged.AddListener(v => options.ChangeVibration());
        return panel;
    }

    static void Loading()
    {
        GameObject canvas = UI("Canvas", null);
        Add<Loading>("Loading", canvas).LoadBar = Add<Image>("LoadBar", canvas);
    }

    static void MainMenuScene()
    {
        GameObject canvas = UI("Canvas", null);
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        MainMenu menu = canvas.AddComponent<MainMenu>();
        Purchaser market = canvas.AddComponent<Purchaser>();
        RateScript rate = canvas.AddComponent<RateScript>();
        InfoText(canvas, false);

        // The level chooser starts hidden. Under it sits one group per level, named "1" and "2",
        // and only "1" starts active.
        menu.StageMain = UI("StageMain", canvas, false);
        menu.Stages = new GameObject[2];
        for (int level = 1; level <= 2; level++)
        {
            menu.Stages[level - 1] = UI(level.ToString(), menu.StageMain, level == 1);
            // Four buttons per level, named "0" to "3", each an Image with a LevelButton;
            // Stages[level - 1] maps level 1 to index 0.
            for (int stage = 0; stage < 4; stage++) Add<Image>(stage.ToString(), menu.Stages[level - 1]).gameObject.AddComponent<LevelButton>();
        }
        menu.Options = OptionsPanel(canvas);
        menu.MarketObj = UI("Market", canvas, false);
        // Store buttons call BuyProduct with the ids "removeads" and "level_pack_2"; the buttons
        // themselves and the two bought texts go into the Purchaser fields below.
        Button removeAds = Add<Button>("RemoveAds", menu.MarketObj), levelPack = Add<Button>("LevelPack", menu.MarketObj);
        removeAds.onClick.AddListener(() => market.BuyProduct("removeads"));
        levelPack.onClick.AddListener(() => market.BuyProduct("level_pack_2"));
        market.ads = removeAds.gameObject;
        market.levelpack = levelPack.gameObject;
        market.adsPText = Add<Text>("AdsBought", menu.MarketObj).gameObject;
        market.levelpackPText = Add<Text>("PackBought", menu.MarketObj).gameObject;
        rate.rater = UI("Rate", canvas, false);
        Button resume = Add<Button>("Continue", canvas);
        resume.onClick.AddListener(menu.ResumeGame);
        // One Continue button fills both MainMenu fields, so both refer to the same object.
        menu.devamBut = menu.ResumeGameButton = resume.gameObject;
        Translated("NewGameText", canvas);
        Translated("OptionsText", canvas);
        Translated("MarketText", canvas);

        GameObject sign = Obj("Sign", null, 0, 2, 5);
        sign.AddComponent<HingeJoint>();
        sign.AddComponent<MenuShaker>();
    }

    /// <summary>
    /// Builds one level: HUD canvas, truck with dashboard and driver, camera, trees, four stages
    /// and the level's own extras. level also sets the stages' talk keys and chooses the content of
    /// the final block.
    /// </summary>
    static void Level(int level)
    {
        GameObject canvas = UI("Canvas", null);
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        // Most level scripts share the canvas object, along with the LineRenderer and the
        // AudioSource stored in TreeHookFinder.myAudio.
        GameEngine engine = canvas.AddComponent<GameEngine>();
        Camer camer = canvas.AddComponent<Camer>();
        Hooker hooker = canvas.AddComponent<Hooker>();
        canvas.AddComponent<LineRenderer>();
        TreeHookFinder finder = canvas.AddComponent<TreeHookFinder>();
        TreeChanger changer = canvas.AddComponent<TreeChanger>();
        WaterEffectEngine water = canvas.AddComponent<WaterEffectEngine>();
        canvas.AddComponent<CallAndShowInterstitial>();
        canvas.AddComponent<RewardedAds>();
        finder.myAudio = canvas.AddComponent<AudioSource>();
        finder.OnOff = Clip("OnOff");
        hooker.engineSound = Clip("Winch");
        hooker.Force = 2000;

        engine.Menu = UI("Menu", canvas, false);
        Button resumeLevel = Add<Button>("Resume", engine.Menu);
        resumeLevel.onClick.AddListener(engine.MenuToggle);
        engine.ResumeLevel = resumeLevel.gameObject;
        engine.Options = OptionsPanel(engine.Menu);
        Button reload = Add<Button>("Reload", engine.Menu);
        reload.onClick.AddListener(engine.ReloadCheckpoint);
        engine.reloadObj = reload.gameObject;
        Translated("PausedText", engine.Menu);
        engine.NextLevel = UI("NextLevel", canvas, false);
        engine.FailedObj = UI("Failed", canvas, false);
        Translated("FailedText", engine.FailedObj);
        engine.PassedObj = UI("Passed", canvas, false);
        Translated("PassedText", engine.PassedObj);
        engine.MaxStage = 4;
        engine.prices = new[] { 100, 150, 200, 250 };
        engine.FanTexture = Tex("Fan");
        engine.TempTexture = Tex("Temperature");
        // One Hint prefab; in level 1 the tutorials' Handlegear, HandleTorq and HookObj all reuse
        // this same object.
        engine.Handlegear = Hint();

        Slider gear = Add<Slider>("Gear", canvas);
        GearScript gears = gear.gameObject.AddComponent<GearScript>();
        gear.gameObject.AddComponent<AudioSource>();
        gears.GearSlider = gear;
        gears.GearSounds = new[] { Clip("Gear1"), Clip("Gear2") };
        gears.TimeSkipper = UI("TimeSkipper", canvas, false);
        gear.onValueChanged.AddListener(v => gears.ChangeGear());
        // Ends of the gear hint's path: GearStart stays at the slider's origin, and GearEnd sits
        // 300 units above it.
        engine.GearStartPos = UI("GearStart", gear.gameObject).transform;
        engine.GearEndPos = UI("GearEnd", gear.gameObject).transform;
        engine.GearEndPos.localPosition = new Vector3(0, 300, 0);
        Add<Text>("GearLetter", gear.gameObject).gameObject.AddComponent<GearInfo>();
        Slider torq = Add<Slider>("TorqShift", canvas);
        WheelSelector wheels = torq.gameObject.AddComponent<WheelSelector>();
        torq.onValueChanged.AddListener(v => wheels.ChangeCekerText());
        Add<Image>("Gas", canvas);
        Button hook = Add<Button>("Hook", canvas);
        hook.onClick.AddListener(finder.TreeSearchButton);
        hooker.Power = Add<Slider>("Power", canvas);
        Add<Image>("Wrench", canvas);
        finder.TreePoints = UI("TreePoints", canvas).transform;
        // The marker is built as a root object, points UI_Element at its own RectTransform and
        // then becomes the TargetterObj prefab.
        Targetter marker = Add<Targetter>("Marker", null);
        marker.gameObject.AddComponent<Image>();
        marker.UI_Element = marker.GetComponent<RectTransform>();
        finder.TargetterObj = Engine.Prefab(marker.gameObject);
        GameObject drop = UI("Drop", null);
        drop.AddComponent<Image>();
        drop.AddComponent<DropScript>();
        water.Drop = Engine.Prefab(drop);
        InfoText(canvas, true);

        // Tagged Player: CheckPoint and WheelSelector find the truck by this tag.
        GameObject truck = Obj("Truck", null, 0, 0, 0, "Player");
        RCC_CarControllerV3 car = truck.AddComponent<RCC_CarControllerV3>();
        truck.AddComponent<Rigidbody>().mass = 5000;
        truck.AddComponent<Collider>();
        truck.AddComponent<CenterofMess>().Com = Obj("COM", truck, 0, 0.5f, 0).transform;
        Obj("HookPoint", truck, 0, 1, 3, "HookPoint").AddComponent<AudioSource>();
        Obj("CamSolPos", truck, 0, 2.5f, -6);
        Obj("CamHeadPos", truck, -0.4f, 2, 0.5f);
        Obj("CamSearchPos", truck, 0, 3, -1);
        GameObject dash = Obj("Dashboard", truck, -0.4f, 1.5f, 1);
        RPMCanvas rpm = dash.AddComponent<RPMCanvas>();
        rpm.Heat = Add<Image>("HeatBar", dash);
        rpm.RPM = Add<Image>("RPMBar", dash);
        rpm.speed = Add<Text>("Speed", dash);
        string[] needles = { "RPMNeedle", "SpeedNeedle", "PedalNeedle", "HeatNeedle" };
        for (int i = 0; i < 4; i++)
        {
            // Each needle gets one flag from its index; i = 2, for instance, names PedalNeedle and
            // sets only Input.
            Needles n = Obj(needles[i], dash).AddComponent<Needles>();
            n.MaxAngle = -240;
            n.RPM = i == 0;
            n.KMH = i == 1;
            n.Input = i == 2;
            n.Heat = i == 3;
        }
        GameObject exhaust = Obj("Exhaust", truck, 0.8f, 2.5f, 1);
        exhaust.AddComponent<ParticleSystem>();
        exhaust.AddComponent<Exhaust>();
        GameObject driver = Obj("Driver", truck, -0.4f, 1, 0.5f, "Driver");
        driver.AddComponent<Animator>();
        // The IK targets below are children of the driver, so their offsets are local to the seat.
        IKControl ik = driver.AddComponent<IKControl>();
        ik.ikActive = true;
        ik.rightHandObj = Obj("HandRest", driver, 0.2f, 0.3f, 0.4f).transform;
        ik.RightHandFollow = Obj("HandFollow", driver).transform;
        ik.leftHandObj = Obj("LeftHandRest", driver, -0.2f, 0.4f, 0.4f).transform;
        ik.lookObj = Obj("LookAt", driver, 0, 0.8f, 5).transform;
        ik.RightFootPos = Obj("Foot", driver, 0.2f, -0.5f, 0.6f).transform;
        ik.GearKnob = Obj("GearKnob", driver, 0.5f, 0.1f, 0.3f).transform;
        ik.Crank = Obj("Crank", driver, 0.7f, 0.2f, 0.1f).transform;
        Obj("DriverHeadCamera", driver, 0, 0.8f, 0);
        SoundPlayer sounds = Obj("Sound", null).AddComponent<SoundPlayer>();
        sounds.Woods = new[] { Clip("Wood") };
        sounds.Stones = new[] { Clip("Stone") };

        // Tagged MainCamera: Camera.main finds this object by that tag and its enabled Camera.
        GameObject cam = Obj("Main Camera", null, 0, 5, -10, "MainCamera");
        cam.AddComponent<Camera>();
        SmoothFollow follow = cam.AddComponent<SmoothFollow>();
        follow.target = truck.transform;
        camer.smooth = follow;
        // The inner call runs first and creates the root CamObj, which then becomes CamRotator's
        // parent.
        Obj("CamRotator", Obj("CamObj", null));

        GameObject rigid = Obj("RigidTree", null);
        rigid.AddComponent<TreeMatChanger>();
        GameObject trunk = Obj("Trunk", rigid);
        trunk.AddComponent<Rigidbody>().mass = 500;
        trunk.AddComponent<MeshRenderer>().material = new Material();
        GameObject chip = Obj("Chip", trunk, 0, 1, 0);
        chip.AddComponent<MeshRenderer>().material = new Material();
        chip.AddComponent<ChipScript>();
        // Engine.Prefab recurses through children, so Trunk and Chip leave the scene together with
        // RigidTree.
        changer.RigidTree = Engine.Prefab(rigid);
        // Rows of (x, z) for the four trees; row 1, for instance, puts Tree2 at (4, 0, 16).
        float[,] trees = { { 0, 12 }, { 4, 16 }, { 0, -12 }, { 0, 40 } };
        for (int i = 0; i < 4; i++)
        {
            GameObject tree = Obj("Tree" + (i + 1), null, trees[i, 0], 0, trees[i, 1], "Tree");
            tree.AddComponent<CapsuleCollider>();
            tree.AddComponent<TreeDetector>();
        }

        // Four stage roots at the origin, each with the same layout along z: Talk at 20, Fail at
        // (20, -5, 50), CheckPoint at 60, Finish at 200.
        engine.Stages = new GameObject[4];
        for (int s = 0; s < 4; s++)
        {
            GameObject stage = engine.Stages[s] = Obj("Stage" + s, null);
            Obj("Finish", stage, 0, 0, 200).AddComponent<LevelFinisher>();
            GameObject fail = Obj("Fail", stage, 20, -5, 50);
            fail.AddComponent<MeshRenderer>();
            fail.AddComponent<FailZone>();
            TextTrigger talk = Obj("Talk", stage, 0, 0, 20).AddComponent<TextTrigger>();
            // Keys run on across levels: level 2, stage 2 gives (2 - 1) * 4 + 2 + 1 = 7, so "t7",
            // while level 1 uses t1 to t4.
            talk.s = "t" + ((level - 1) * 4 + s + 1);
            // Boran is set on the second stage and Ulvi on the third; the first and fourth set
            // neither.
            talk.Boran = s == 1;
            talk.Ulvi = s == 2;
            Obj("CheckPoint", stage, 0, 0, 60).AddComponent<CheckPoint>();
        }
        // The level has its own Purchaser with a remove-ads button; its level-pack fields are
        // filled only in the level 2 branch.
        Purchaser market = canvas.AddComponent<Purchaser>();
        Button removeAds = Add<Button>("RemoveAds", canvas);
        removeAds.onClick.AddListener(() => market.BuyProduct("removeads"));
        market.ads = removeAds.gameObject;
        market.adsPText = Add<Text>("AdsBought", canvas).gameObject;
        GameObject[] st = engine.Stages;
        if (level == 1)
        {
            tutroail_1 first = Obj("Tutorial", st[0], 0, 0, 30).AddComponent<tutroail_1>();
            first.Gear = gear;
            first.wrench = hooker.Power;
            first.ceker = torq;
            first.wrenchb = hook;
            first.Handlegear = first.HandleTorq = engine.Handlegear;
            first.GearStartPos = engine.GearStartPos;
            first.GearEndPos = engine.GearEndPos;
            first.torqtutostart = UI("TorqStart", torq.gameObject).transform;
            first.torqtutotarget = UI("TorqEnd", torq.gameObject).transform;
            first.torqtutotarget.localPosition = new Vector3(200, 0, 0);
            tutorial_2 second = Obj("Tutorial", st[1], 0, 0, 30).AddComponent<tutorial_2>();
            second.wrenchb = hook;
            second.wrenchs = hooker.Power;
            second.hook = hooker;
            second.searcher = finder;
            second.HookObj = engine.Handlegear;
            second.objStart = UI("PowerStart", hooker.Power.gameObject).transform;
            second.objTarget = UI("PowerEnd", hooker.Power.gameObject).transform;
            second.objTarget.localPosition = new Vector3(0, 200, 0);
            Zones(st[2]);
            Sign(st[2]);
            Obj("Compass", st[2]).AddComponent<Rotationequler>().ornek = truck.transform;
            Obj("CarFreer", st[3]).AddComponent<CarFreer>();
            Stage4TruckStop stop = Obj("TruckStop", st[3], 0, 0, 100).AddComponent<Stage4TruckStop>();
            stop.smoke = Engine.Prefab(Obj("Smoke", null));
            Obj("Mechanic", stop.gameObject).SetActive(false);
        }
        else
        {
            // Level 2 puts the zones and the sign on its first two stages, the Ural stop on the
            // third and nothing extra on the fourth.
            Zones(st[0]);
            Sign(st[1]);
            Stage16TruckStop stop = Obj("TruckStop", st[2], 0, 0, 100).AddComponent<Stage16TruckStop>();
            stop.uralsmoke = Engine.Prefab(Obj("UralSmoke", null));
            Obj("Ural", stop.gameObject).SetActive(false);

            market.levelpackPText = Add<Text>("PackBought", canvas).gameObject;
            endofdemo demo = Add<endofdemo>("EndOfDemo", canvas);
            demo.endofdemoobj = UI("EndOfDemoPanel", canvas, false);
            // Here the level-pack field takes the EndOfDemo object, not a store button.
            market.levelpack = demo.gameObject;
        }
    }

    /// <summary>
    /// Rain at z 80 and Cooler at z 120, both local to the stage.
    /// </summary>
    static void Zones(GameObject stage)
    {
        Obj("Rain", stage, 0, 0, 80).AddComponent<RainStarter>();
        Obj("Cooler", stage, 0, 0, 120).AddComponent<EngineCooler>();
    }

    static void Sign(GameObject stage)
    {
        Tabela tabela = Obj("Tabela", stage, 10, 0, 150).AddComponent<Tabela>();
        tabela.Path = new Transform[3];
        // Three path points local to Tabela: Path i sits at (5i, 0, 10i), so Path2 sits at (10, 0,
        // 20).
        for (int i = 0; i < 3; i++) tabela.Path[i] = Obj("Path" + i, tabela.gameObject, i * 5, 0, i * 10).transform;
        GameObject board = Obj("RoadSign", null);
        board.AddComponent<TabelaObj>();
        tabela.TabelaObjer = Engine.Prefab(board);
        GameObject foot = Obj("Foot", tabela.gameObject);
        foot.AddComponent<MeshRenderer>();
        foot.AddComponent<TabelaFoot>();
    }
}
