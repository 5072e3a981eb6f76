// A built-in stunt level chosen on the upgrade page (intro, clock, pause menu, level-1
// hints, follow camera and its zones, crash and fail screen, finish) and its results scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the stunt levels loaded by name ("LEVEL1" and onward) and the menu and results scenes
/// around them. LayOut builds every scene as it loads. Pause clicks a fixed screen point,
/// ChooseAndPlay drives the menu's upgrade page, and FinishAndWait touches the finish line and
/// waits for the results scene. Assertions read GUI texts, texture positions and alpha,
/// Time.timeScale, AudioListener.volume, statics of the level scripts, and PlayerPrefs keys from
/// gameEnum.
/// </summary>
public class StuntLevelTests : GameTest
{
    // Leveltarget's pause button at 1280 wide: x 1207, GUI y 13, 64 square.
    static readonly Vector2 PauseButton = new Vector2(1239, 720 - 45);
    static readonly Vector2 Tap = new Vector2(640, 360);

    public StuntLevelTests()
    {
        Layouts.Bike();
        EngineHost.SceneLoader = LayOut;
    }

    static void LayOut(string scene)
    {
        // Any scene whose name starts with "LEVEL" gets the same stunt layout.
        if (scene.StartsWith("LEVEL")) Level();
        else if (scene == "Menu")
        {
            var panels = Obj("Panels").AddComponent<Menu_Vallavex>();
            panels.upgradePage = Layouts.UpgradePage().gameObject;
            panels.levelSelectionPage = Obj("LevelSelectionPage");
            panels.createlvlPage = Obj("CreatePage");
            // Both pages start below the screen at y -1.5. The results tests expect the chosen one
            // to slide to 0.
            panels.levelSelectionPage.transform.position = panels.createlvlPage.transform.position = new Vector3(0, -1.5f, 0);
        }
        else if (scene == "Loading") Obj("Loading").AddComponent<loading>();
        else if (scene == "NormalLevelCompleted")
        {
            var win = Obj("Results").AddComponent<newGameWin>();
            win.gameObject.AddComponent<NormalLevelcomplete>();
            (win.GuiSkinStyle, win.GuiSkinStyle2, win.GuiSkinStyle3) = (new GUISkin(), new GUISkin(), new GUISkin());
            (win.Board, win.share, win.createNewlevel, win.reply) = (Gui("Board", 0, -1), Gui("Fb", 0, -1), Gui("Createnew", 0, -1), Gui("Replay", 0, -1));
            (win.moregames, win.home, win.Next) = (Gui("Moregames", 0, -1), Gui("Home", 0, -1), Gui("Next", .79f, .59f));
            // Most result textures sit off screen at y -1. Next is placed on screen at (.79, .59).
            Gui("watchvideo", 0, -1);
        }
    }

    // A stunt level: the controls, the level-1 hints below the screen, the bike's start, the follow
    // camera, a zoom and a long-view zone, the finish, the intro and the level's target.
    static void Level()
    {
        Gui("Accel", .1f, .1f, Obj("Controls"));
        var help = Obj("Helptextures");
        // All the hints start below the screen at y -1.5. Level 1 raises them to .25 when they are
        // shown.
        foreach (var name in Hints.Append("Boosthelp")) Gui(name, .5f, -1.5f, help);
        // The bike spawns at this point, and a pause-menu replay resets triggercheck.savepos back
        // to it.
        Obj("Playerpos").transform.position = new Vector3(0, 2, 0);
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCs>();
        foreach (var (name, longview) in new[] { ("ZoomZone", false), ("LongViewZone", true) })
        {
            var zone = Obj(name);
            zone.AddComponent<BoxCollider>().isTrigger = true;
            zone.AddComponent<triggercheck>().longview = longview;
        }
        var finish = Obj("FinishLine");
        finish.tag = "Finish";
        finish.transform.position = new Vector3(200, 0, 0);
        finish.AddComponent<BoxCollider>().isTrigger = true;
        finish.AddComponent<Finishblast>();
        // Touching the rock is the crash that the fail-screen tests use.
        Obj("Rock").AddComponent<BoxCollider>();
        Obj("IntroCamera").AddComponent<Introcam>();
        var target = Obj("Leveltarget");
        target.AddComponent<AudioSource>();
        // The score and target time of 500 and 60 s feed the results: cash goes up by half of
        // score plus flip score plus time bonus.
        var level = Layouts.Target(target);
        (level.Score, level.Targettime) = (500, 60);
    }

    static readonly string[] Hints = { "Accelhelp", "Brakehelp", "Righthelp", "Lefthelp" };

    static GUITexture Tex(string name) => GameObject.Find(name).guiTexture;

    /// <summary>
    /// It takes 1.1 s for the pause to stop time. Pressing continue 0.8 s after the click leaves
    /// time and sound running.
    /// </summary>
    static void Pause()
    {
        EngineHost.Click(PauseButton);
        EngineHost.Run(1.1f);
    }

    // From the menu: Back leaves the upgrade page, a level button chooses the level and brings the
    // page back, Play loads the level.
    static void ChooseAndPlay(int level)
    {
        EngineHost.LoadScene("Menu");
        EngineHost.Step();
        ClickOn(Tex("backUpgradePage"));
        EngineHost.Run(1f);
        // Back moves the upgrade page down to -1.5 and its play button up to 1.5. A level button
        // brings them back to 0 and .05.
        Assert.Equal(-1.5f, GameObject.Find("UpgradePage").transform.position.y, 3);
        Assert.Equal(1.5f, Tex("upgradePlay").transform.position.y, 3);
        ClickOn(Tex("Level" + level));
        EngineHost.Run(1f);
        Assert.Equal(0, GameObject.Find("UpgradePage").transform.position.y, 3);
        Assert.Equal(.05f, Tex("upgradePlay").transform.position.y, 3);
        ClickOn(Tex("upgradePlay"));
        EngineHost.Step();
    }

    [Fact]
    public void ALevelButtonChoosesTheLevelTheIntroHoldsTheClockUntilATapAndThePauseMenuWorks()
    {
        ChooseAndPlay(2);
        Assert.Equal("LEVEL2", Application.loadedLevelName);
        EngineHost.Run(1f);
        // During the intro there is no clock and no music. The first tap starts the "ride" clip,
        // and the clock then shows mm:ss.
        Assert.Empty(EngineHost.GuiTexts);
        var music = GameObject.Find("Leveltarget").GetComponent<AudioSource>();
        Assert.Null(music.clip);
        EngineHost.Click(Tap);
        Assert.Equal("ride", music.clip.name);
        EngineHost.Run(75.5f);
        Assert.Equal("01:15", EngineHost.GuiTexts.Single());

        Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Empty(EngineHost.GuiTexts);
        // While paused, the controls are moved out to x 10 and the GUI texts are hidden. Continue
        // slides its button back to 1.5 and puts the controls at 0.
        Assert.Equal(10, GameObject.Find("Controls").transform.position.x);
        Assert.Equal(.25f, Tex("Pausebg").color.a, 3);

        GUITexture resume = Tex("Pausecontinue");
        Assert.Equal(.28f, resume.transform.position.x, 3);
        ClickOn(resume);
        EngineHost.Run(.3f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, GameObject.Find("Controls").transform.position.x);
        Assert.Equal(1.5f, resume.transform.position.x, 3);
        Assert.Equal("01:16", EngineHost.GuiTexts.Single());

        // Continue before the pause has stopped time: time and sound keep running.
        EngineHost.Click(PauseButton);
        EngineHost.Run(.8f);
        ClickOn(resume);
        EngineHost.Run(1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);

        // The pause menu's replay plays the intro again; its home goes to the menu.
        Pause();
        ClickOn(Tex("Pausereplay"));
        // A replay from the pause menu resets the saved position to the spawn point and plays the
        // intro again, with no clock for the first 4.9 s.
        Assert.Equal(new Vector3(0, 2, 0), triggercheck.savepos);
        EngineHost.Run(4.9f);
        Assert.Empty(EngineHost.GuiTexts);
        EngineHost.Run(5.5f);
        Assert.Equal("00:05", EngineHost.GuiTexts.Single());
        Pause();
        ClickOn(Tex("Pausehome"));
        // Home loads the menu with timeScale back at 1, even though the pause had stopped time.
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void ACrashShowsTheFailScreenWhoseReplayRestartsWithoutTheIntroAndWhoseHomeGoesToTheMenu()
    {
        EngineHost.LoadScene("LEVEL2");
        // Loaded directly with no tap, the intro ends by itself, and the clock reads 00:05 10.5 s
        // after the load.
        EngineHost.Run(10.5f);
        Assert.Equal("00:05", EngineHost.GuiTexts.Single());
        Touch("Rock");
        EngineHost.Step();
        Assert.True(GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled);
        // The pause button is gone while crashed.
        EngineHost.Click(PauseButton);
        // A click where the pause button sits does nothing while crashed.
        Assert.False(Leveltarget.ispaused);
        EngineHost.Run(1.2f);
        Assert.Equal(new Rect(0, 0, 1280, 720), Tex("Levelfailbg").pixelInset);
        Assert.Equal(.25f, Tex("Levelfailbg").color.a, 3);
        Assert.Equal(.42f, Tex("LevelReplay").transform.position.x, 3);
        // The fail screen fills the 1280 by 720 screen at alpha .25, logs that no ads were shown
        // for its page, and stops time.
        Assert.Contains("ads for page LEVELFAIL: none shown", EngineHost.Log);
        Assert.Equal(0, Time.timeScale);

        ClickOn(Tex("LevelReplay"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled);
        EngineHost.Run(2.5f);
        // The replay restarts the clock without the intro, so it reads 00:02 after 2.5 s, and
        // pausing works again.
        Assert.Equal("00:02", EngineHost.GuiTexts.Single());
        Pause();
        Assert.True(Leveltarget.ispaused);
        ClickOn(Tex("Pausecontinue"));

        Touch("Rock");
        EngineHost.Run(1.2f);
        ClickOn(Tex("LevelHome"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void LevelOneShowsItsHintsOnceTheIntroEndsHidesThemWhilePausedAndMovesOnAfterACrash()
    {
        EngineHost.LoadScene("LEVEL1");
        EngineHost.Run(4.9f);
        // Without a tap the intro is still running 4.9 s in. By 7.6 s it has ended and the
        // throttle hint is up.
        Assert.False(Introcam.isskiped);
        EngineHost.Run(2.7f);
        Assert.Equal(.25f, Tex("Accelhelp").transform.position.y, 3);

        Leveltarget.isboost = true;
        EngineHost.Run(1.1f);
        // The boost flag raises the boost hint within 1.1 s, and 4 s later it is back below the
        // screen.
        Assert.Equal(.25f, Tex("Boosthelp").transform.position.y, 3);
        EngineHost.Run(4f);
        Assert.Equal(-1.5f, Tex("Boosthelp").transform.position.y, 3);

        Pause();
        // Pausing disables every hint texture, and continue enables them again.
        Assert.All(GameObject.Find("Helptextures").GetComponentsInChildren<GUITexture>(), t => Assert.False(t.enabled));
        ClickOn(Tex("Pausecontinue"));
        Assert.All(GameObject.Find("Helptextures").GetComponentsInChildren<GUITexture>(), t => Assert.True(t.enabled));

        Touch("Rock");
        EngineHost.Run(1.05f);
        // A crash moves the throttle hint back below the screen within 1.05 s.
        Assert.Equal(-1.5f, Tex("Accelhelp").transform.position.y, 3);
        NoErrors();
    }

    [Fact]
    public void TheCameraFollowsTheBikeAndWidensInItsZones()
    {
        EngineHost.LoadScene("LEVEL2");
        EngineHost.Step();
        GameObject bike = GameObject.Find("MainBike(Clone)");
        Assert.Equal(new Vector3(0, 2, 0), bike.transform.position);

        bike.transform.position = new Vector3(100, 4, 0);
        EngineHost.Run(5f);
        Vector3 camera = Camera.main.transform.position;
        // After the bike is moved to (100, 4), the camera trails it by 1 to 5 units and sits about
        // 2 above it.
        Assert.InRange(camera.x, 95f, 99f);
        Assert.InRange(camera.y, 5.9f, 6.1f);

        var follow = Camera.main.GetComponent<SmoothFollowCs>();
        var body = GameObject.Find("body").GetComponent<Collider>();
        GameObject.Find("ZoomZone").SendMessage("OnTriggerEnter", body);
        EngineHost.Run(1f);
        // The zoom zone pulls the camera back past 5.5 and flattens its angle below 30. The
        // long-view zone brings the angle under 2.
        Assert.True(follow.distance > 5.5f);
        Assert.True(SmoothFollowCs.angle < 30f);
        GameObject.Find("ZoomZone").SendMessage("OnTriggerExit", body);
        GameObject.Find("LongViewZone").SendMessage("OnTriggerEnter", body);
        EngineHost.Run(3f);
        Assert.False(triggercheck.istriggered);
        Assert.True(SmoothFollowCs.angle < 2f);
        GameObject.Find("LongViewZone").SendMessage("OnTriggerExit", body);
        EngineHost.Run(10f);
        // Ten seconds after leaving the zones, the distance is back between 5 and 5.1.
        Assert.InRange(follow.distance, 5f, 5.1f);
        NoErrors();
    }

    // From the menu, level 3 with three flips in 58 s (its target is 60 s).
    static void FinishLevelThree()
    {
        ChooseAndPlay(3);
        EngineHost.Click(Tap);
        EngineHost.Run(57.9f);
        var bike = GameObject.Find("MainBike(Clone)").transform;
        // Thirty-six steps of 30 degrees each make 1080 degrees, which is three full turns.
        for (int frame = 0; frame < 36; frame++)
        {
            bike.eulerAngles = new Vector3(0, 0, bike.eulerAngles.z + 30);
            EngineHost.Step();
        }
        FinishAndWait();
    }

    static void FinishAndWait()
    {
        Touch("FinishLine");
        EngineHost.Run(1f);
        // One second after the touch, the camera is somewhere short of the finish at x 200.
        Assert.InRange(Camera.main.transform.position.x, 10f, 199f);
        EngineHost.Run(2.1f);
        // The results scene loads within 3.1 s of the finish. A further 1.5 s lets its screen
        // settle.
        Assert.Equal("NormalLevelCompleted", Application.loadedLevelName);
        EngineHost.Run(1.5f);
    }

    [Fact]
    public void TheFinishOpensTheResultsWhichCreditTheRunUnlockTheNextLevelAndLeadBackToTheMenuPages()
    {
        PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        FinishLevelThree();
        Assert.Contains("Flip  Score                    30", EngineHost.GuiTexts);
        Assert.Contains("Time  Bonus                   3000", EngineHost.GuiTexts);
        // 100 + (500 + 30 + 3000) / 2 = 100 + 1765 = 1865, using integer division.
        Assert.Equal(100 + (500 + 30 + 3000) / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
        // Finishing level 3 with 3 levels unlocked raises the count to 4.
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

        ClickOn(Tex("Next"));
        EngineHost.Run(.6f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, GameObject.Find("LevelSelectionPage").transform.position.y, 3);
        // Next returns to the menu with the level-selection page up and the create page still
        // below.
        Assert.Equal(-1.5f, GameObject.Find("CreatePage").transform.position.y, 3);

        // A replay unlocks nothing more; Create new opens the create-level page.
        ClickOn(Tex("Level3"));
        ClickOn(Tex("upgradePlay"));
        EngineHost.Step();
        Assert.Equal("LEVEL3", Application.loadedLevelName);
        EngineHost.Click(Tap);
        FinishAndWait();
        // Finishing level 3 again leaves the count at 4.
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        ClickOn(Tex("Replay"));
        Assert.Equal("LEVEL3", Application.loadedLevelName);
        // The last finish doesn't carry over: no results until this ride's own finish.
        EngineHost.Run(3.5f);
        // For 3.5 s after Replay, the level stays loaded and does not jump straight to the
        // results.
        Assert.Equal("LEVEL3", Application.loadedLevelName);
        EngineHost.Click(Tap);
        FinishAndWait();
        ClickOn(Tex("Createnew"));
        EngineHost.Run(.6f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, GameObject.Find("CreatePage").transform.position.y, 3);
        Assert.Equal(-1.5f, GameObject.Find("LevelSelectionPage").transform.position.y, 3);
        // Create new records the results scene as the previous scene and leaves Menu.Iscreatenew
        // false.
        Assert.Equal("NormalLevelCompleted", NewLvlCompleteUsercreating.prevScene);
        Assert.False(global::Menu.Iscreatenew);
        NoErrors();
    }
}
