/*
 * Lays out the two scenes for Engine.Start: each GameObject made here joins the scene list the
 * engine has just cleared, so these functions only work inside a frame's load step. Menu hands the
 * mainmenu script its panels. Level builds a GameManager whose four scripts share the same panel
 * objects, twenty levels with their car spots, two car prefabs, and the trigger and collision
 * objects the tests send messages to. Scripts wake later in that same frame, after the layout, and
 * only on active objects.
 */
using Stubs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes of the game, laid out in code as the scripts' fields and look-ups ask, each
/// object in the state that the scene starts it in.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        var menu = Make("MainMenu").AddComponent<mainmenu>();
        menu.mainmenu_panel = Make("MainMenuPanel");
        menu.carselection_panel = Make("CarSelectionPanel");
        menu.levelselection_panel = Make("LevelSelectionPanel");
        menu.setting_panel = SettingsPanel();
        menu.carselection_script = Make("CarSelection");
        menu.exitepanel = Make("ExitPanel", false);
        menu.privacypolicypanel = Make("PrivacyPolicyPanel", false);
        menu.privacybtn = Make("PrivacyButton");
        menu.loading = Make("Loading");
        menu.loading_fillbar = Make("LoadingBar").AddComponent<Image>();
        menu.cars1 = Make("Cars1", false);
        Make("Intro").AddComponent<animationwait>().mainmenu = Make("IntroMenu");
    }

    public static void Level()
    {
        var manager = Make("GameManager");
        var gui = manager.AddComponent<guimanager>();
        var timer = manager.AddComponent<TimerScriptForRide>();
        var videos = manager.AddComponent<Ads_videos>();
        var failed = manager.AddComponent<callfailed>();
        var complete = Make("CompletePanel", false);
        gui.pausemenu = Make("PauseMenu", false);
        gui.gameview = Make("GameView");
        gui.settingspanel = SettingsPanel();
        // One FailPanel object is shared by three scripts, as is one BackPanel in the next line,
        // so hiding or showing it through any of them changes the object the tests look up by
        // name.
        gui.failed_panel = videos.fail_panel = failed.newlevelfailed = Make("FailPanel");
        gui.back_panel = videos.back_panel = failed.back_panel = Make("BackPanel");
        gui.loading = Make("Loading");
        gui.coins = Make("CoinsText").AddComponent<Text>();
        timer.timertext = Make("TimerText").AddComponent<Text>();
        timer.continue1 = Make("ContinueButton");
        gui.levelarray = new GameObject[20];
        gui.carpositon = new GameObject[20];
        // Level n sits at x = 500(n-1) and its car spot 100 units behind it: Level3 at (1000, 0,
        // 0), CarPosition3 at (1000, 0, -100).
        for (int i = 0; i < 20; i++)
        {
            gui.levelarray[i] = Make("Level" + (i + 1));
            gui.levelarray[i].transform.position = new Vector3(500 * i, 0, 0);
            gui.carpositon[i] = Make("CarPosition" + (i + 1));
            gui.carpositon[i].transform.position = new Vector3(500 * i, 0, -100);
        }
        // The prefabs are out of the scene, so their scripts do not run and FindWithTag does not
        // see them until an instance is made.
        gui.cars = new[] { Car("Car1"), Car("Car2") };
        Make("Camera").AddComponent<RCC_Camera>();
        Make("ParkingSpot").AddComponent<parkingscript>().completepanel = complete;
        Make("LevelEnd").AddComponent<nextlevetrigger>().levelcomplete1 = complete;
        // CompletePanel starts hidden, and the engine visits only active objects, so levelcomplete
        // wakes only once the panel is shown.
        complete.AddComponent<levelcomplete>().levelcompleted = complete;
        // Tagged Finish, this is the object the tests use as a party that is not the car.
        Solid("Obstacle", "Finish");
        Make("Hazard").AddComponent<tofail>();
        Make("Ground").AddComponent<dabbaobj>().failed = gui.failed_panel;
        for (int i = 1; i <= 5; i++)
            Solid("Crate" + i, "dabba").AddComponent<newdabba>();
        Make("Water").AddComponent<splash>();
        for (int i = 1; i <= 4; i++)
            Make("splash" + i).AddComponent<ParticleSystem>();
        Make("Spinner").AddComponent<rotate>();
        Make("Pickup").AddComponent<destroyboj>();
    }

    static GameObject SettingsPanel()
    {
        var panel = Make("SettingsPanel");
        var settings = panel.AddComponent<SettingsScript>();
        settings.setting_panel = panel;
        settings.on_pic = Make("SoundOn");
        settings.off_pic = Make("SoundOff", false);
        settings.steering_ring = Make("SteeringRing");
        settings.button_ring = Make("ButtonRing", false);
        settings.tilt_ring = Make("TiltRing", false);
        return panel;
    }

    /// <summary>A car prefab: an asset that guimanager instantiates, not an object of the scene.</summary>
    static GameObject Car(string name)
    {
        var car = Solid(name, "Player");
        car.AddComponent<Rigidbody>();
        car.AddComponent<levelfail>();
        return Engine.Prefab(car);
    }

    static GameObject Solid(string name, string tag)
    {
        var solid = Make(name);
        solid.tag = tag;
        solid.AddComponent<Collider>();
        return solid;
    }

    static GameObject Make(string name, bool active = true)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        return made;
    }
}
