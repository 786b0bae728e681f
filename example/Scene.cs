// Builds the Game_Play scene in code, as the Unity player would load it: the objects, names,
// components and field values the game's scripts look up or reference, and nothing for show. Art
// is a blank placeholder: clips and sprites are named empty objects.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Scene
{
    public const int levelCount = 11;

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    static Slider Bar(string name, GameObject parent, float max, float value)
    {
        Slider s = Add<Slider>(name, parent);
        s.maxValue = max;
        s.value = value;
        return s;
    }

    // Objects under parent named after the target's fields, each holding a component of its field's type.
    static void Fields(object target, GameObject parent, params string[] fields)
    {
        foreach (string f in fields)
        {
            FieldInfo field = target.GetType().GetField(f);
            field.SetValue(target, Obj(f, parent).AddComponent(field.FieldType));
        }
    }

    // A field as the scene file would set it, private ones included.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static void Build()
    {
        Game_Manager game = Add<Game_Manager>("Game_Manager", null);
        UI_Manager ui = Add<UI_Manager>("UI_Manager", null);
        Add<Prefrences>("Prefrences", null);

        // The gameplay plane, on the runway: its front wheel 1.18 above the runway's surface.
        GameObject plane = Obj("Aeroplane");
        plane.tag = "Player";
        plane.transform.position = new Vector3(0, 2.18f, 0);
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<CapsuleCollider>();
        plane.AddComponent<AeroplaneController>();
        plane.AddComponent<AeroplaneAudio>();
        AudioSource engine = plane.AddComponent<AudioSource>();
        GameObject wheel = Obj("WheelFront", plane);
        wheel.transform.localPosition = new Vector3(0, -1, 0);
        wheel.AddComponent<WheelCollider>().radius = 1.2f;
        wheel.AddComponent<planeWheelCollider>();
        wheel.AddComponent<helping_function_myScript>();
        Obj("effect", Obj("BaloonAttract", plane), false);
        GameObject points = Obj("completeCameraPoints", plane);
        Obj("point_0", points).transform.localPosition = new Vector3(-10, 5, -20);
        Obj("point_1", points).transform.localPosition = new Vector3(10, 5, -20);
        game.gamePlay_active_plane = plane;
        game.turboParticle = Obj("TurboEffect", plane, false);
        game.completeParticle = Obj("CompleteEffect", plane, false);

        GameObject control = Obj("mobileControl");
        Add<TiltInput>("TiltSteerInputV", control);
        Add<TiltInput>("TiltSteerInputH", control);
        game.mobileControl = control;

        Sound_Manager sound = Sound(engine);
        Menu(game);
        AirPort(game);
        Levels(game);
        Prefabs(game);
        Canvas(ui, game, sound, engine);
    }

    static Sound_Manager Sound(AudioSource engine)
    {
        Sound_Manager sound = Add<Sound_Manager>("Sound_Manager", null);
        GameObject music = Obj("Music", sound.gameObject);
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioListener>();
        Add<AudioSource>("Sound", sound.gameObject);
        foreach (FieldInfo f in typeof(Sound_Manager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
            if (f.FieldType == typeof(Sprite)) f.SetValue(sound, new Sprite { name = f.Name });
        }
        Set(sound, "planeEnginSound", Enumerable.Range(0, 3).Select(i => new AudioClip { name = "planeEngine_" + i }).ToArray());
        sound.extraAudioSource = new[] { engine };
        return sound;
    }

    static void Menu(Game_Manager game)
    {
        game.menuEnvironment = Obj("Menu_Environment");
        game.garajAeroplaneParent = Obj("garajAeroplaneParent", game.menuEnvironment);
        for (int i = 0; i < 3; i++)
        {
            Aero_Plane p = Add<Aero_Plane>("plane_" + i, game.garajAeroplaneParent);
            p.maxSpeed = 0.3f + 0.2f * i;
            p.handling = 0.5f;
            p.weight = 0.4f + 0.1f * i;
            p.isLock = i > 0;
            p.unlock_price = new[] { 0, 1000, 5000 }[i];
            p.upgrade_price = 500 + 200 * i;
        }
    }

    static void AirPort(Game_Manager game)
    {
        GameObject airPort = game.airPort = Obj("AirPort");
        game.runwayCollider = Obj("Runwaycollider", airPort);
        game.runwayCollider.AddComponent<BoxCollider>();
        GameObject earth = Obj("earthMesh", airPort);
        earth.transform.position = new Vector3(0, -0.5f, 0);
        earth.AddComponent<MeshCollider>();
        earth.AddComponent<terrain_Collider>();
        GameObject lights = Obj("runway_lights", airPort);
        for (int i = 0; i < 6; i++)
        {
            GameObject light = Obj("light_" + i, lights);
            Add<MeshRenderer>("bulb", light);
            Add<Light>("glow", light);
        }
        lights.AddComponent<helping_function_myScript>();
        Add<helping_function_myScript>("planeShadow", airPort).isShadowObj = true;
        game.gamePlayCamera = Obj("GamePlayCamera", airPort);
        game.gamePlayCamera.AddComponent<Camera>();
        // The play area's walls, 200 apart on each axis, in the order of Limitation_Manager.side.
        Vector3[] walls = { new Vector3(0, 100, 100), new Vector3(0, 100, -100), new Vector3(0, 200, 0), new Vector3(0, 0, 0), new Vector3(100, 100, 0), new Vector3(-100, 100, 0) };
        for (int i = 0; i < walls.Length; i++)
        {
            Limitation_Manager wall = Add<Limitation_Manager>("wall_" + (Limitation_Manager.side)i, airPort);
            wall.mySide = (Limitation_Manager.side)i;
            wall.transform.position = walls[i];
        }
    }

    static void Levels(Game_Manager game)
    {
        game.levels = new GameObject[levelCount];
        game.levelDemos = new GameObject[levelCount];
        for (int i = 0; i < levelCount; i++)
        {
            GameObject level = game.levels[i] = Obj("Level_" + i, null, false);
            Add<AirShip_collider>("endTrigger", level).transform.position = new Vector3(0, 150, 900);
            // The balloon's holder is scaled up: it shrinks toward the plane when the balloon is hit.
            GameObject holder = Obj("balloonHolder", level);
            holder.transform.position = new Vector3(0, 1000, 400);
            holder.transform.localScale = new Vector3(1000, 1000, 1000);
            GameObject balloon = Obj("airBaloon", holder);
            balloon.tag = "airBaloon";
            balloon.AddComponent<CapsuleCollider>();
            balloon.AddComponent<MeshRenderer>();
            balloon.AddComponent<helping_function_myScript>();
            if (i > 2)
            {
                game.levelDemos[i] = Obj("Demo_" + i, null, false);
                Add<helping_function_myScript>("demoEnd", game.levelDemos[i]);
            }
        }
        GameObject slope = Obj("slope", game.levels[0], false);
        for (int i = 0; i < 6; i++)
        {
            TutorialTriggers trigger = Add<TutorialTriggers>("TutorialTriggers_" + i, game.levels[0]);
            trigger.noOfTriggers = i;
            trigger.slope_Lvl2 = slope;
        }
        Add<TutorialTriggers>("TutorialTriggers_4", game.levels[1]).noOfTriggers = 4;
        Add<BoxCollider>("AQUASWater", game.levels[1]).transform.position = new Vector3(0, 3, 0);
        for (int i = 1; i <= 2; i++) Add<helping_function_myScript>("tutorial_trigger_" + i, game.levels[2]).tutorialIndex = i;
        Add<helping_function_myScript>("tornado", game.levels[4]);
    }

    // Assets that Game_Manager hands out, kept out of play until instantiated.
    static void Prefabs(Game_Manager game)
    {
        game.destroyed_plane = Enumerable.Range(0, 3).Select(i => Obj("destroyed_plane_" + i, null, false)).ToArray();
        game.upgrade_particleEffect = Obj("upgrade_particleEffect", null, false);
        game.unlock_particleEffect = Obj("unlock_particleEffect", null, false);
        game.explosion = Obj("Explosion", null, false);
        game.waterthroughObj = Obj("WaterShower", null, false);
    }

    static void Canvas(UI_Manager ui, Game_Manager game, Sound_Manager sound, AudioSource engine)
    {
        GameObject canvas = Obj("Canvas");
        GameObject Panel(string name) => Obj(name, canvas, name == "Menu_panel");
        foreach (FieldInfo f in typeof(UI_Manager).GetFields().Where(f => f.FieldType == typeof(GameObject) && (f.Name.Contains("panel") || f.Name.EndsWith("tutorial"))))
            f.SetValue(ui, Panel(f.Name));

        // Menu
        GameObject menu = ui.Menu_panel;
        menu.AddComponent<Image>();
        menu.AddComponent<Gradient>();
        ui.coinText = new[] { Add<Text>("coinTxt", menu), null };
        ui.starText = new[] { Add<Text>("starTxt", menu), null };
        ui.infoTxt = Add<Text>("infoTxt", menu);
        Set(sound, "soundImg", Add<Image>("soundBtn", menu));
        Set(sound, "musicImg", Add<Image>("musicBtn", menu));
        Slider soundSlider = Bar("soundSlider", menu, 1, 1), musicSlider = Bar("musicSlider", menu, 1, 1);
        Set(sound, "sound_slider", soundSlider);
        Set(sound, "music_slider", musicSlider);
        soundSlider.onValueChanged.AddListener(v => sound.sound_Vol_change());
        musicSlider.onValueChanged.AddListener(v => sound.music_Vol_change());

        // Garage
        GameObject garaj = ui.Garaj_panel;
        ui.coinText[1] = Add<Text>("coinTxt", garaj);
        ui.garajPlaneParent = Obj("planeButtons", garaj).transform;
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Obj("planeBtn_" + i, ui.garajPlaneParent.gameObject);
            Add<Image>("coinIcon", button);
            Add<Text>("Text", button);
        }
        Fields(ui, garaj, "maxSpeed", "speedTxt", "handling", "handlingTxt", "weight", "weightTxt");
        ui.next_or_unlock_btn = Obj("next_or_unlock_btn", garaj);
        Obj("next", ui.next_or_unlock_btn);
        Obj("unlock", ui.next_or_unlock_btn);
        ui.selectOrLockObj = Obj("selectOrLockObj", garaj);
        Obj("own", ui.selectOrLockObj);
        Obj("lock", ui.selectOrLockObj);

        LevelSelection(ui);

        // Gameplay
        GameObject play = ui.GamePlay_panel;
        Add<Text>("x", Obj("BoosterIcon", Obj("boosterBtn", play)));
        ui.heightSlider = Bar("HeightSlider", play, 1000, 0);
        Obj("tutorial", ui.heightSlider.gameObject, false);
        Add<Text>("HandleTxt", Obj("Handle", Obj("Handle Slide Area", ui.heightSlider.gameObject)));
        ui.speedSlider = Bar("SpeedSlider", play, 1, 0);
        ui.speedSlider.gameObject.AddComponent<InputAxisScrollbar>();
        Obj("tutorialLvl1", ui.speedSlider.gameObject, false);
        Obj("tutorialSpeed", ui.speedSlider.gameObject, false);
        Fields(ui, play, "speedFlyingTxt", "targetDistance");
        ui.speedNeedle = Obj("speedNeedle", play).transform;
        Radar radar = Add<Radar>("Radar", play);
        radar.Northlayer = Obj("Northlayer", radar.gameObject).transform;
        radar.MissionLayer = Obj("MissionLayer", radar.gameObject).transform;
        radar.target = game.levels[0].transform.Find("endTrigger");
        Add<rotateArea>("rotateArea", play);
        ui.movingTouchAnimation = new[] { Add<Animator>("touchHint_0", play), Add<Animator>("touchHint_1", play) };
        ui.msgTriggerObj = Obj("msgTriggerObj", play, false);
        Text msg = Add<Text>("msgTxt", ui.msgTriggerObj);
        Typetext type = msg.gameObject.AddComponent<Typetext>();
        type.letterPause = 0.05f;
        type.typeSound1 = new AudioClip { name = "typeSound" };
        type.planesource = engine;

        // The other panels
        Loading loading = ui.Loading_panel.AddComponent<Loading>();
        loading.slider = Bar("Slider", ui.Loading_panel, 100, 0);
        loading.loadingTxt = Add<Text>("LoadingTxt", ui.Loading_panel);
        Slider tilt = Bar("tiltSlider", ui.Tilt_panel, 35, 20);
        ui.tutorial_slider = tilt.gameObject;
        Add<Animator>("arrow", Add<tiltHandlerManager>("handler", tilt.gameObject).gameObject);
        ui.targetText_targetPanel = Add<Text>("targetText", ui.target_panel);
        Fields(ui, ui.Complete_panel, "coinCompleteTxt", "coinStarTxt", "coinDontRetryTxt", "starObj");
        for (int i = 0; i < 3; i++) Add<helping_function_myScript>("star_" + i, ui.starObj.gameObject, false).isStarCompleteSound = true;
    }

    static void LevelSelection(UI_Manager ui)
    {
        GameObject panel = ui.LevelSelection_panel;
        ui.starText[1] = Add<Text>("starTxt", panel);
        GameObject content = Obj("content", Obj("ScrollRect", panel));
        ui.levelParentUI = new GameObject[levelCount];
        var path = new System.Collections.Generic.List<Image>();
        for (int i = 0; i < levelCount; i++)
        {
            // The path to each level: four dots, then the level itself.
            if (i > 0) for (int d = 0; d < 4; d++) path.Add(Add<Image>("dot", content));
            GameObject level = ui.levelParentUI[i] = Obj("level_" + i, content);
            level.transform.localPosition = new Vector3(100 * i, 0, 0);
            if (i > 0) path.Add(level.AddComponent<Image>());
            Levels data = level.AddComponent<Levels>();
            data.name = "level_" + i;
            data.unlockNoOfStar = 2 * i;
            GameObject stars = Obj("starParent", level);
            for (int s = 0; s < 3; s++) Obj("star_" + s, stars);
        }
        ui.dotedLinesObj_lvlSelection = path.ToArray();
        Fields(ui, panel, "lvl_heading", "lvl_star_1", "lvl_star_2", "lvl_star_3", "lvl_description", "targetBG");
        levelSelectionPanels pages = Add<levelSelectionPanels>("levelPages", panel);
        pages.Panel1 = Obj("Panel1", pages.gameObject);
        pages.Panel2 = Obj("Panel2", pages.gameObject, false);
        pages.leftBtn = Obj("leftBtn", pages.gameObject);
        pages.RightBtn = Obj("RightBtn", pages.gameObject);
    }
}
