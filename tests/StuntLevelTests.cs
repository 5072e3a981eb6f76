// J27 and J28: a built-in stunt level (clock, pause menu, level-1 hints, follow camera, fail screen)
// and its results screens.
using System.Linq;
using UnityEngine;
using Xunit;

public class StuntLevelTests : GameTest
{
    // Leveltarget's pause button at 1280 wide: x 1207, GUI y 13, 64 square.
    static readonly Vector2 PauseButton = new Vector2(1239, 720 - 45);

    public StuntLevelTests()
    {
        EngineHost.Prefab("MainBike", root => Obj("body", root));
        EngineHost.SceneLoader = LayOut;
    }

    static void LayOut(string scene)
    {
        if (scene.StartsWith("LEVEL")) Level();
        else if (scene == "Menu") Obj("Menu").AddComponent<Menu_Vallavex>();
        else if (scene == "Loading") Obj("Loading").AddComponent<loading>();
        else if (scene == "CongratsPage")
        {
            var page = Obj("Congrats").AddComponent<CongratsPage>();
            (page.GuiSkinStyle, page.GuiSkinStyle2, page.GuiSkinStyle3) = (new GUISkin(), new GUISkin(), new GUISkin());
            page.Next = Gui("Next", .79f, .5f);
            (page.Board, page.share, page.moregames, page.home) = (Gui("Board", 0, -1), Gui("Share", 0, -1), Gui("Moregames", 0, -1), Gui("Home", 0, -1));
            Gui("watchvideo", 0, -1);
            page.timerTxt = Text("Timer");
        }
        else if (scene == "GameWin")
        {
            var win = Obj("GameWin").AddComponent<newGameWin>();
            (win.GuiSkinStyle, win.GuiSkinStyle2, win.GuiSkinStyle3) = (new GUISkin(), new GUISkin(), new GUISkin());
            (win.Board, win.share, win.createNewlevel, win.reply) = (Gui("Board", 0, -1), Gui("Fb", 0, -1), Gui("Createnew", 0, -1), Gui("Replay", 0, -1));
            (win.moregames, win.home) = (Gui("Moregames", 0, -1), Gui("Home", 0, -1));
            Gui("watchvideo", 0, -1);
        }
        else if (scene == "NormalLevelCompleted")
        {
            Obj("Results").AddComponent<NormalLevelcomplete>();
            Gui("Next", .3f, .5f); Gui("Home", .5f, .5f); Gui("Replay", .7f, .5f); Gui("Createnew", .5f, .2f);
        }
    }

    // A stunt level: the fail screen and pause menu parked off screen, the controls, the level-1
    // hints below the screen, the bike's start, the follow camera and the level's target.
    static void Level()
    {
        var fail = Obj("Levelfail");
        fail.AddComponent<Levelfail>();
        Gui("Levelfailbg", 0, 0, fail); Gui("Levelfailbox", 0, 0, fail); Gui("Levelfailtitle", 0, 0, fail);
        Gui("LevelHome", 1.5f, .35f, fail); Gui("LevelMoregames", 1.5f, .2f, fail); Gui("LevelReplay", 1.5f, .5f, fail);
        var pause = Obj("Pausesetup");
        Gui("Pausebg", 0, 0, pause); Gui("Pausebox", 0, 0, pause);
        foreach (var name in new[] { "Pausehome", "Pausemoregames", "Pausereplay", "Pausesound" }) Gui(name, 1.5f, .3f, pause);
        Gui("Pausecontinue", 1.5f, .55f, pause);
        Gui("Accel", .1f, .1f, Obj("Controls"));
        var help = Obj("Helptextures");
        foreach (var name in Hints.Append("Boosthelp")) Gui(name, .5f, -1.5f, help);
        Obj("Playerpos").transform.position = new Vector3(0, 2, 0);
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCs>();
        var target = Obj("Leveltarget");
        target.AddComponent<AudioSource>();
        var level = target.AddComponent<Leveltarget>();
        (level.Pausesetup, level.Score, level.Targettime) = (pause.transform, 500, 60);
    }

    static readonly string[] Hints = { "Accelhelp", "Brakehelp", "Righthelp", "Lefthelp" };

    static GUITexture Tex(string name) => GameObject.Find(name).guiTexture;

    static void Pause()
    {
        EngineHost.Click(PauseButton);
        EngineHost.Run(1.1f);
    }

    [Fact]
    public void ClockCountsUpOnceTheIntroSaysStartAndThePauseMenuPausesAndContinues()
    {
        EngineHost.LoadScene("LEVEL2");
        EngineHost.Run(1f);
        Assert.Empty(EngineHost.GuiTexts);
        Introcam.nowstart = true;
        EngineHost.Run(74.5f);
        Assert.Equal("01:15", EngineHost.GuiTexts.Single());

        Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Empty(EngineHost.GuiTexts);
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
        NoErrors();
    }

    [Fact]
    public void PauseReplayRestartsTheLevelAndItsClockAndPauseHomeGoesToTheMenu()
    {
        EngineHost.LoadScene("LEVEL2");
        Introcam.nowstart = true;
        EngineHost.Run(30.5f);
        Pause();
        ClickOn(Tex("Pausereplay"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(new Vector3(0, 2, 0), triggercheck.savepos);
        EngineHost.Run(5.5f);
        Assert.Equal("00:05", EngineHost.GuiTexts.Single());

        Pause();
        ClickOn(Tex("Pausehome"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void LevelOneShowsItsHintsStepByStepAndHidesThemWhilePaused()
    {
        EngineHost.LoadScene("LEVEL1");
        EngineHost.Step();
        Introcam.isskiped = true;
        EngineHost.Run(2.6f);
        Assert.Equal(.25f, Tex("Accelhelp").transform.position.y, 3);
        Assert.Equal(-1.5f, Tex("Brakehelp").transform.position.y, 3);

        // The rider does what each hint asks: the hint leaves and the next one comes in.
        float[] shown = { .25f, .05f, .25f, .05f };
        for (int step = 1; step <= 4; step++)
        {
            Leveltarget.count = step;
            EngineHost.Run(1.6f);
            Assert.Equal(-1.5f, Tex(Hints[step - 1]).transform.position.y, 3);
            if (step < 4) Assert.Equal(shown[step], Tex(Hints[step]).transform.position.y, 3);
        }

        Leveltarget.isboost = true;
        EngineHost.Run(1.1f);
        Assert.Equal(.25f, Tex("Boosthelp").transform.position.y, 3);
        EngineHost.Run(4f);
        Assert.Equal(-1.5f, Tex("Boosthelp").transform.position.y, 3);

        Pause();
        Assert.All(GameObject.Find("Helptextures").GetComponentsInChildren<GUITexture>(), t => Assert.False(t.enabled));
        NoErrors();
    }

    [Fact]
    public void TheCameraFollowsTheBikeSpawnedAtPlayerpos()
    {
        EngineHost.LoadScene("LEVEL2");
        EngineHost.Step();
        GameObject bike = GameObject.Find("MainBike(Clone)");
        Assert.Equal(new Vector3(0, 2, 0), bike.transform.position);

        bike.transform.position = new Vector3(100, 4, 0);
        EngineHost.Run(5f);
        Vector3 camera = Camera.main.transform.position;
        Assert.InRange(camera.x, 95f, 99f);
        Assert.InRange(camera.y, 5.9f, 6.1f);
        NoErrors();
    }

    [Fact]
    public void ACrashShowsTheFailScreenWhoseReplayAndHomeButtonsWork()
    {
        EngineHost.LoadScene("LEVEL2");
        EngineHost.Step();
        // The bike's controller brings the fail screen up on a crash.
        Leveltarget.Levelfailobj.GetComponent<Levelfail>().enabled = true;
        EngineHost.Run(1.2f);
        Assert.Equal(new Rect(0, 0, 1280, 720), Tex("Levelfailbg").pixelInset);
        Assert.Equal(.25f, Tex("Levelfailbg").color.a, 3);
        Assert.Equal(.42f, Tex("LevelReplay").transform.position.x, 3);
        Assert.Contains("ads for page LEVELFAIL: none shown", EngineHost.Log);
        Assert.Equal(0, Time.timeScale);

        ClickOn(Tex("LevelReplay"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1.5f, Tex("LevelReplay").transform.position.x, 3);

        Leveltarget.Levelfailobj.GetComponent<Levelfail>().enabled = true;
        EngineHost.Run(1.2f);
        ClickOn(Tex("LevelHome"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    // The menu starts level 3; the run lasts 45 s and the rider flips three times.
    static void FinishLevelThree(string results)
    {
        EngineHost.LoadScene("Menu");
        Menu.Levelnumber = 3;
        EngineHost.LoadScene("LEVEL3");
        Introcam.nowstart = true;
        EngineHost.Run(45.5f);
        Motorcycle_Controller.score = 3;
        EngineHost.LoadScene(results);
        EngineHost.Step();
    }

    [Fact]
    public void CongratsPageAddsTheCashUnlocksTheNextLevelStoresTheTimeAndNextGoesToTheMenu()
    {
        PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        FinishLevelThree("CongratsPage");

        Assert.Equal(100 + (500 + 30 + 1000) / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.Equal(45, PlayerPrefs.GetInt("LevelTime3"));
        Assert.Equal("0 : 45", GameObject.Find("Timer").guiText.text);

        ClickOn(Tex("Next"));
        Assert.Equal("CongratsPage", Application.loadedLevelName);
        EngineHost.Run(1f);
        Assert.Contains("Total Score                  1530", EngineHost.GuiTexts);
        ClickOn(Tex("Next"));
        Assert.Equal("Menu", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void GameWinGivesTheBigBonusWithinTheTargetTimeUnlocksNothingOnAReplayAndItsButtonsLoadTheirScenes()
    {
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
        FinishLevelThree("GameWin");
        Assert.Equal((500 + 30 + 3000) / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
        Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

        foreach (var (button, scene) in new[] { ("Home", "Menu"), ("Replay", "LEVEL3"), ("Createnew", "Menu") })
        {
            EngineHost.LoadScene("GameWin");
            EngineHost.Run(1.5f);
            ClickOn(Tex(button));
            Assert.Equal(scene, Application.loadedLevelName);
        }
        Assert.True(Menu.Iscreatenew);
        Assert.Equal("NormalLevelCompleted", NewLvlCompleteUsercreating.prevScene);
        NoErrors();
    }

    [Fact]
    public void NormalLevelCompleteSendsItsButtonsToTheirScenesOnceClicksAreLetThrough()
    {
        Menu.Levelnumber = 3;
        foreach (var (button, scene) in new[] { ("Next", "Menu"), ("Replay", "LEVEL3"), ("Home", "Menu"), ("Createnew", "Menu") })
        {
            EngineHost.LoadScene("NormalLevelCompleted");
            EngineHost.Run(1.1f);
            ClickOn(Tex(button));
            Assert.Equal(scene, Application.loadedLevelName);
        }
        Assert.True(Menu.islevelcomplete);
        Assert.True(Menu.Iscreatenew);
        Assert.Equal("NormalLevelCompleted", NewLvlCompleteUsercreating.prevScene);
        NoErrors();
    }
}
