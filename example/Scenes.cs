// The example's part of the engine: it builds the two scenes in code, with the objects, names,
// active states and field links that the game's scripts look up or use.
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Host.Load calls builders[scene]() for the index that LoadLevel set, so only build
        // indexes 1 and 2 can be loaded; any other index throws there, since no builder is stored
        // for it.
        Host.builders[1] = Menu;
        Host.builders[2] = Gameplay;
    }

    /// <summary>
    /// The object joins Host.objects in its constructor, so GameObject.Find searches objects in the
    /// order they are made here. The parent is set before the active state, because
    /// activeInHierarchy also reads the parent chain. An active child under a hidden parent stays
    /// out of Find until that parent is shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Sets a public field by its name, for fields such as LightStars1..6 that a loop can only
    /// reach by name. A misspelled name makes GetField return null, and the call then throws
    /// NullReferenceException.
    /// </summary>
    static void Link(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>Build index 1: the start screen, the menus, the showroom, the levels and the settings.</summary>
    static void Menu()
    {
        Make("Main Camera").AddComponent<AudioSource>();
        var ui = Make("UIManager").AddComponent<_UIManager>();
        ui.StartSound = new AudioClip { name = "start" };

        ui.StartGame = Make("StartGame");
        // The Text and the TextChanger sit on the same PlayText object, because AddComponent is
        // called on the Text's gameObject.
        var label = Add<Text>("PlayText", ui.StartGame).gameObject.AddComponent<TextChanger>();
        label.eng_text = "PLAY";
        label.chi_text = "开始";
        // The array keeps the order given: index 0 is the logo_chinese sprite and index 1 is
        // logo_english.
        Add<Image>("Logo", ui.StartGame).gameObject.AddComponent<changeLanguageSprite>().ImageSprites =
            new[] { new Sprite { name = "logo_chinese" }, new Sprite { name = "logo_english" } };

        ui.MenuSelection = Make("MenuSelection");
        Add<Text>("Xptext", ui.MenuSelection);
        Add<Text>("GoldText", ui.MenuSelection);

        ui.vehicles = Make("vehicles");
        ui.vehicles.AddComponent<Rotation>();
        for (int i = 1; i <= 5; i++)
            Make("Vehicle" + i, ui.vehicles, false);
        ui.VehicleSelection = Make("VehicleSelection");
        var shop = ui.VehicleSelection.AddComponent<VehicleSelection>();
        shop.vehicles = ui.vehicles;
        shop.nextVehicle = Make("NextVehicle", ui.VehicleSelection);
        shop.previousVehicle = Make("PreviousVehicle", ui.VehicleSelection);
        shop.VehicleSelectButton = Make("SelectButton", ui.VehicleSelection);
        shop.Buy_Button = Make("BuyButton", ui.VehicleSelection);
        // Each object is named after its field, and the names must match the VehicleSelection
        // fields exactly, case included, or Link fails.
        foreach (var field in new[] { "PowerText", "Torquetext", "Tractiontext", "WeightText", "Unlocktext" })
            Link(shop, field, Add<Text>(field, ui.VehicleSelection));
        shop.BuyDialog = Make("BuyDialog", ui.VehicleSelection, false);
        shop.SufficientBuy = Make("SufficientBuy", ui.VehicleSelection, false);
        // BuyText lies under the hidden SufficientBuy, so GameObject.Find cannot reach it until
        // SufficientBuy is shown.
        shop.BuyText = Add<Text>("BuyText", shop.SufficientBuy);
        shop.InActive1 = Make("InActive1", ui.VehicleSelection);
        shop.InActive2 = Make("InActive2", ui.VehicleSelection);

        ui.LevelSelection = Make("LevelSelection");
        ui.Locks = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            // Lock1..Lock6 fill Locks[0]..Locks[5]. Each Stars row gets three hidden Star children
            // and is linked to the LightStars field with the same number.
            ui.Locks[i - 1] = Make("Lock" + i, ui.LevelSelection);
            var stars = Make("Stars" + i, ui.LevelSelection);
            for (int s = 1; s <= 3; s++)
                Make("Star" + s, stars, false);
            Link(ui, "LightStars" + i, stars);
        }
        ui.UnlockDialogue = Make("UnlockDialogue", ui.LevelSelection, false);
        ui.Loading = Make("Loading", ui.LevelSelection, false);

        ui.Settings = Make("Settings");
        Selector<_Graphics>(ui.Settings, "Graphics", "Low", "Medium", "High");
        Selector<_Transmission>(ui.Settings, "Transmission", "Automatic", "Manual");
        Selector<_Metrics>(ui.Settings, "Metrics", "MPH", "KPH");
        Selector<_ModeSelection>(ui.Settings, "ModeSelection", "Buttons", "Tilting", "Touch");
        ui.Tilt = Add<Slider>("Tilt", ui.Settings);
        ui.Tilt.value = 1;

        ui.MoreApps = Make("MoreApps");
        ui.Exit = Make("Exit");
    }

    /// <summary>A settings row: its options under "modes", all hidden, and its two arrows.</summary>
    static void Selector<T>(GameObject settings, string name, params string[] options) where T : Component, new()
    {
        // Each row is an object named after the setting, with children named "modes", "next" and
        // "previous". T must have public fields called modes, nextSettings and previousSettings.
        // Every row has its own "modes" object, so GameObject.Find("modes") returns the first one
        // made, the Graphics row's.
        var script = Add<T>(name, settings);
        var modes = Make("modes", script.gameObject);
        foreach (var option in options)
            Make(option, modes, false);
        Link(script, "modes", modes);
        Link(script, "nextSettings", Make("next", script.gameObject));
        Link(script, "previousSettings", Make("previous", script.gameObject));
    }

    /// <summary>Build index 2: a driving lesson with its five cars, dashboard, panels and checkpoints.</summary>
    static void Gameplay()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        var follow = camera.AddComponent<VehicleCameraController>();
        // Commands.Driven finds this object by the name MainController and reads its input's
        // target.
        var input = Make("MainController").AddComponent<VehicleStandardInput>();

        var controllers = Make("Controllers");
        Make("Steer", controllers).tag = "Steer";
        Make("LF", controllers).tag = "LF";
        var vc = Make("VehicleController").AddComponent<_VehicleController>();
        foreach (var icon in new[] { "Belt", "BeltOk", "HighOn", "HighOff", "LowOn", "LowOff", "LeftOn", "LeftOff",
            "RightOn", "RightOff", "WarningOn", "WarningOff", "startButton", "stopButton" })
            Link(vc, icon, Make(icon, controllers, !icon.EndsWith("On") && icon != "BeltOk" && icon != "stopButton"));
        // There is one set of dashboard texts and one needle, and all five cars' MeterScripts
        // share them. XpText here differs in case from the Xptext in the result panels, and Find
        // compares names exactly.
        var speedText = Add<Text>("speedText", controllers);
        var timeText = Add<Text>("TimeText", controllers);
        var xpText = Add<Text>("XpText", controllers);
        var needle = Add<Image>("Needle", controllers);

        for (int i = 1; i <= 5; i++)
        {
            // v1..v5 are root objects, and only v1 starts active. The Collider is what the enter,
            // leave and crash commands pass on for the driven car.
            var car = Make("v" + i, null, i == 1);
            var physics = car.AddComponent<VehicleController>();
            var meter = car.AddComponent<MeterScript>();
            meter.speedText = speedText;
            meter.TimeText = timeText;
            meter.XpText = xpText;
            meter.tachometerNeedle = needle;
            car.AddComponent<AudioSource>();
            car.AddComponent<Collider>();
            foreach (var lamp in new[] { "High", "Low", "LeftIndicators", "RightIndicators" })
                Make(lamp, car);
            Link(vc, "v" + i, car);
            if (i == 1)
            {
                // The camera and the input start on v1, the only active car.
                follow.target = car.transform;
                input.target = physics;
            }
        }

        Make("GameConstants").AddComponent<_GameConstants>();
        var gm = Make("GameManager").AddComponent<_GameManager>();
        gm.vc = vc;
        gm.Controllers = controllers;
        gm.LevelComplete = new AudioClip { name = "complete" };
        gm.LevelFail = new AudioClip { name = "fail" };
        gm.GameplaySound = new AudioClip { name = "gameplay" };
        // These warnings are hidden root objects; Add returns their Text, and .gameObject gives
        // the object that the fields hold.
        vc.Beltwarning = Add<Text>("Beltwarning", null, false).gameObject;
        vc.IndicatorsWarning = Add<Text>("IndicatorsWarning", null, false).gameObject;
        gm.Tutorial = Make("Tutorial");
        gm.TutorialText = Add<Text>("TutorialText", gm.Tutorial);
        gm.skipButton = Make("skipButton", gm.Tutorial);
        // Level1..Level6 start hidden and are linked to the fields of the same names.
        for (int i = 1; i <= 6; i++)
            Link(gm, "Level" + i, Make("Level" + i, null, false));
        gm.PauseMenu = Make("PauseMenu");
        gm.LevelClear = Result("LevelClear");
        gm.Stars = Make("Stars", gm.LevelClear);
        for (int s = 1; s <= 3; s++)
            Make("Star" + s, gm.Stars, false);
        gm.LevelFailed = Result("LevelFailed");

        var arrow = Make("Arrow").AddComponent<Navigation>();
        arrow.transform.position = new Vector3(-169.47f, -2, -100);
        for (int i = 1; i <= 3; i++)
        {
            var checkpoint = Make("Checkpoint" + i).AddComponent<_CountCheck>().transform;
            // All three checkpoints share x -169.47 and y -4.54, and z is -108 + 100 × i, giving
            // -8, 92 and 192. The arrow, at z -100, starts pointing to the first of them.
            checkpoint.position = new Vector3(-169.47f, -4.54f, -108f + 100 * i);
            if (i == 1)
                arrow.target = checkpoint;
        }
    }

    static GameObject Result(string name)
    {
        // The panel starts active and holds three Texts, so both LevelClear and LevelFailed
        // contain their own Xptext.
        var panel = Make(name);
        foreach (var text in new[] { "timetext", "Xptext", "Mistakestext" })
            Add<Text>(text, panel);
        return panel;
    }
}
