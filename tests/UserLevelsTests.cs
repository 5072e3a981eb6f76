// My levels, play by code, finishing or crashing in a user level, and the daily challenge's finish.
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the user-level flow end to end. Levels come either from XML files written into the
/// server's data folder under their code, or from PlayerPrefs entries for levels made on the
/// device. Play boots the menu, asks LevelParser.mee to download a code and waits until LEVEL_USERS
/// is loaded. The tests then touch the finish or crash object and check the results, fail or
/// daily-challenge pages, the PlayerPrefs keys those pages write, and the menu tiles built from
/// those keys. The scene callback given to Layouts.Boot builds each scene's objects by scene name,
/// and the daily-challenge test wraps it to add its own.
/// </summary>
public class UserLevelsTests : GameTest
{
    /// <summary>
    /// Two pieces whose xx, yy and rotz become position x, y and the z rotation in the tests below.
    /// The skyno '2_3' leads to skybox index 2 and a stored skyboxnumber of 2, as the second test
    /// asserts.
    /// </summary>
    const string Level = "<levels skyno='2_3'><el name='Curve90' xx='4' yy='-2' rotz='30' /><el name='BoxBiglThin' xx='12' yy='-10' rotz='0' /></levels>";

    // The menu's user-level page: the created and the downloaded levels, each a row of tiles.
    static void Menu(string scene)
    {
        // Called for every scene name, so anything other than the menu leaves the scene untouched.
        if (scene != "Menu") return;
        var panels = Obj("Panels").AddComponent<Menu_Vallavex>();
        panels.userlvlPage = Obj("UserLevelsPage");
        var created = Obj("CreatedSlider").AddComponent<SlidercreatelvlControlHorizontal>();
        created.sliderpager = created.gameObject;
        created.aa = Thumbnails();
        created.refObj = EngineHost.Prefab("CreatedTile", tile =>
        {
            var level = tile.AddComponent<prevCreated>();
            level.playBtn = Gui("Play", 0.2f, 0.6f, tile).gameObject;
            level.editlvl = Gui("Edit", 0.2f, 0.6f, tile).gameObject;
            level.sharebtn = Gui("Share", 0.2f, 0.45f, tile).gameObject;
            level.published = Obj("Published", tile);
            level.createlvlGui = Gui("Thumbnail", 0.2f, 0.75f, tile);
            level.createdlvlcode = Obj("Code", tile).AddComponent<GUIText>();
            level.createdlvlcodetitle = Obj("Title", tile).AddComponent<GUIText>();
        });
        var downloaded = Obj("DownloadedSlider").AddComponent<SliderControlHorizontal>();
        downloaded.sliderpage = Obj("DownloadedPage");
        downloaded.aa = Thumbnails();
        downloaded.refObj = EngineHost.Prefab("DownloadedTile", tile =>
        {
            var level = tile.AddComponent<prevDonloaded>();
            level.playBtn = Gui("Play", 0.3f, 0.3f, tile).gameObject;
            level.myLvlGui = Gui("Thumbnail", 0.3f, 0.15f, tile);
            level.downloadlvlcodetext = Obj("Code", tile).AddComponent<GUIText>();
            level.downlocodetitle = Obj("Title", tile).AddComponent<GUIText>();
        });
    }

    static Texture[] Thumbnails() => Enumerable.Range(0, 5).Select(i => (Texture)new Texture2D(1, 1)).ToArray();

    static void Scenes(string scene)
    {
        Menu(scene);
        Layouts.UserLevel(scene);
        // Layouts.UserLevel runs for every scene, and the editor scene also gets a main camera
        // with a MainView.
        if (scene == "LevelEditor") Layouts.MainCamera("Camera").AddComponent<MainView>();
    }

    static GameServer ServerWith(string code, string xml)
    {
        var server = Servers.Shared;
        // The file name is the level code, so the different code in each test keeps its level
        // apart from the others in the same folder.
        File.WriteAllText(Path.Combine(server.DataFolder, "xmls", code + ".xml"), xml);
        return server;
    }

    static void Prefabs()
    {
        Layouts.Piece("Curve90");
        Layouts.Piece("BoxBiglThin");
        Layouts.Bike();
    }

    // The first scene, then the level with this code, downloaded and laid out.
    static void Play(string code, System.Action<string> scenes = null)
    {
        Prefabs();
        Layouts.Boot(scenes ?? Scenes, "Menu");
        // Five materials must exist before the download, because the level's skyno picks one of
        // them as RenderSettings.skybox.
        LevelParser.mee.skybox = Enumerable.Range(0, 5).Select(i => EngineHost.NewMaterial("Sky" + i)).ToArray();
        LevelParser.mee.getLevelDataAt(code, false);
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "LEVEL_USERS"));
        // Two frames let the freshly loaded level run before the callers make their assertions.
        EngineHost.Step();
        EngineHost.Step();
    }

    static void Finish() => Touch("LevelComplete_End");

    [Fact]
    public void MyLevelsListsCreatedLevelsPlaysSharesAndEditsThem()
    {
        ServerWith("111111", Level);
        // Codes are joined by underscores, and the tiles come out in that order: 111111 is Button0
        // and 222222 is Button1.
        PlayerPrefs.SetString("createulevels", "111111_222222");
        PlayerPrefs.SetString("111111ispublished", "true");
        PlayerPrefs.SetInt("111111skyboxnumber", 1);
        // Only 222222 keeps its XML in PlayerPrefs under its own code. The editor lays out this
        // XML, which has one Curve90 at (3, -2) rotated 45.
        PlayerPrefs.SetString("222222", "<levels skyno='4_1'><el name='Curve90' xx='3' yy='-2' rotz='45' /></levels>");
        PlayerPrefs.SetString("222222ispublished", "false");
        PlayerPrefs.SetString("222222uname", "Rider1");
        Prefabs();
        Layouts.Boot(Scenes, "Menu");
        Menu_Vallavex.userlvlUp();
        EngineHost.Step();

        var published = GameObject.Find("Button0").GetComponent<prevCreated>();
        var local = GameObject.Find("Button1").GetComponent<prevCreated>();
        Assert.Equal("111111", published.createdlvlcode.text);
        // The published tile uses element 1 of the slider's aa, matching 111111skyboxnumber = 1.
        Assert.Same(GameObject.Find("CreatedSlider").GetComponent<SlidercreatelvlControlHorizontal>().aa[1], published.createlvlGui.texture);
        // A published level can be played and shared but not edited. An unpublished one can only
        // be edited.
        Assert.True(published.playBtn.activeSelf && published.sharebtn.activeSelf && !published.editlvl.activeSelf);
        Assert.True(local.editlvl.activeSelf && !local.playBtn.activeSelf);

        ClickOn(published.sharebtn.guiTexture);
        Assert.Contains(EngineHost.OpenedURLs, url => url.Contains("111111"));

        ClickOn(local.editlvl.guiTexture);
        EngineHost.Step();
        Assert.Equal("LevelEditor", Application.loadedLevelName);
        GameObject piece = RTController.InventortList.Single();
        Assert.Equal("Curve90", piece.name);
        Assert.Equal(new Vector3(3, -2, 0), piece.transform.position);
        Assert.Equal(45, piece.transform.eulerAngles.z, 3);
        Assert.Equal("222222", prevCreated.overwriteLevelName);
        // The editor is told to overwrite 222222 and takes the creator name from the 222222uname
        // key.
        Assert.Equal("Rider1", NewLvlCompleteUsercreating.NameString);

        // After editing, a published level still plays rather than opening the editor.
        EngineHost.LoadScene("Menu");
        EngineHost.Step();
        Menu_Vallavex.userlvlUp();
        EngineHost.Step();
        ClickOn(GameObject.Find("Button0").GetComponent<prevCreated>().playBtn.guiTexture);
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "LEVEL_USERS"));
        NoErrors();
    }

    [Fact]
    public void ALevelPlayedByCodeIsLaidOutRememberedAndCounted()
    {
        // Played on a device that writes a comma for the decimal point.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var server = ServerWith("123456", Level.Replace("xx='4'", "xx='4.5'"));
        Play("123456");

        var curve = GameObject.Find("Curve90").transform;
        Assert.Equal(new Vector3(4.5f, -2, 0), curve.position);
        Assert.Equal(30, curve.eulerAngles.z, 3);
        Assert.Equal(new Vector3(12, -10, 0), GameObject.Find("BoxBiglThin").transform.position);
        Assert.Same(LevelParser.mee.skybox[2], RenderSettings.skybox);
        Assert.Equal(new Vector3(120, 1, 0), GameObject.Find("LevelComplete_End").transform.position);
        Assert.Equal(-40, GameObject.Find("Crash").transform.position.y);
        Assert.Equal(new Vector3(-5, 0, 0), GameObject.Find("MainBike(Clone)").transform.position);
        // A played code is recorded in ulevelss and its skybox index is stored as 2. The menu
        // later uses both to build the downloaded tile.
        Assert.Equal("123456", PlayerPrefs.GetString("ulevelss"));
        Assert.Equal(2, PlayerPrefs.GetInt("123456skyboxnumber"));
        Assert.False(LevelParser.mee.loadingscreen.gameObject.activeSelf);
        // The server counts plays per code. This first play brings 123456 to 1, and the replay
        // from the menu brings it to 2.
        Assert.True(EngineHost.RunUntil(() => server.Plays.TryGetValue("123456", out int n) && n == 1));

        // An unknown code and a device offline each show their popup and stay where they are.
        LevelParser.mee.getLevelDataAt("777777", false);
        Assert.True(EngineHost.RunUntil(() => LevelParser.mee.invalidCodePopup.transform.position.y > 0.2f));
        // Reachability is switched off only for this request and restored afterwards, so the later
        // download from the menu can go ahead.
        Application.internetReachability = NetworkReachability.NotReachable;
        LevelParser.mee.getLevelDataAt("123456", false);
        EngineHost.Run(0.6f);
        // After 0.6 s the error popup has moved to y = 0.27 and the scene is still LEVEL_USERS.
        Assert.Equal(0.27f, LevelParser.mee.errorPopup.transform.position.y, 3);
        Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // The downloaded level is listed in the menu and plays again from there.
        EngineHost.LoadScene("Menu");
        EngineHost.Step();
        Menu_Vallavex.userlvlUp();
        EngineHost.Step();
        var icon = GameObject.Find("Button0").GetComponent<prevDonloaded>();
        Assert.Equal("123456", icon.downloadlvlcodetext.text);
        // The tile's texture is element 2 of the slider's aa, matching the stored skyboxnumber of
        // 2.
        Assert.Same(GameObject.Find("DownloadedSlider").GetComponent<SliderControlHorizontal>().aa[2], icon.myLvlGui.texture);
        ClickOn(icon.playBtn.guiTexture);
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "LEVEL_USERS"));
        Assert.True(EngineHost.RunUntil(() => server.Plays["123456"] == 2));
    }

    [Fact]
    public void FinishingAUserLevelOpensItsResultsWhoseButtonsWork()
    {
        ServerWith("234567", Level);
        Play("234567");
        Finish();
        // The results panel appears within 3.1 s of touching the end. Its Next button takes
        // another 1.5 s to reach x = 0.79.
        EngineHost.Run(3.1f);

        var results = GameObject.Find("Setup").GetComponent<Crashsetup>().NewlevelCompletesetup;
        Assert.True(results.activeSelf);
        Assert.False(Camera.main.GetComponent<SmoothFollowCs>().enabled);
        Assert.Equal(Vector3.zero, Camera.main.transform.position);
        Assert.False(GameObject.Find("Accel").guiTexture.enabled);
        EngineHost.Run(1.5f);
        Assert.Equal(0.79f, GameObject.Find("Nexta_lvl").transform.position.x, 3);
        // An ordinary finish shows a 3000 time bonus. The daily challenge below shows 1000.
        Assert.Contains("Time  Bonus                   3000", EngineHost.GuiTexts);

        ClickOn(GameObject.Find("Replaya_lvl").guiTexture);
        EngineHost.Step();
        Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
        // Replay reloads the same level with its pieces laid out again.
        Assert.NotNull(GameObject.Find("Curve90"));

        Finish();
        // 4.6 s is the 3.1 s plus 1.5 s above, so Next is in place before it is clicked.
        EngineHost.Run(4.6f);
        ClickOn(GameObject.Find("Nexta_lvl").guiTexture);
        EngineHost.Step();
        Assert.Equal("Menu", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void ACrashOpensTheFailScreen()
    {
        ServerWith("345678", Level);
        Play("345678");
        Touch("Crash");
        EngineHost.Step();
        // One frame after the crash the fail screen is on and the static crash flag has been
        // cleared again.
        Assert.True(GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled);
        Assert.False(Motorcycle_Controller.crash);
        EngineHost.Run(1.2f);
        Assert.Equal(0.25f, GameObject.Find("Levelfailbg").guiTexture.color.a, 3);
        Assert.Equal(0.42f, GameObject.Find("LevelHome").transform.position.x, 3);
        Assert.Equal(1280, GameObject.Find("Levelfailbg").guiTexture.pixelInset.width);
        // After 1.2 s the fail overlay has finished appearing and the game is paused with a time
        // scale of 0.
        Assert.Equal(0, Time.timeScale);
        NoErrors();
    }

    // The menu finds a new daily challenge; the next user level finished is that challenge.
    [Fact]
    public void ANewDailyChallengeMakesTheNextFinishItsPageWhichEndsItAndRestartsTheCountdown()
    {
        ServerWith("456789", Level);
        PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
        Play("456789", s =>
        {
            Scenes(s);
            // The timer is added only to the menu, which is the first scene booted. That is where
            // the new challenge is found before the level is played.
            if (s == "Menu") Obj("Daily").AddComponent<DailyChallengeTimer>();
            if (s != "Userlevelcomplete") return;
            var page = Obj("Congrats").AddComponent<CongratsPage>();
            (page.GuiSkinStyle, page.GuiSkinStyle2, page.GuiSkinStyle3) = (new GUISkin(), new GUISkin(), new GUISkin());
            page.Next = Gui("Next", -1, .5f);
            (page.Board, page.share, page.moregames, page.home) = (Gui("Board", 0, -1), Gui("Share", 0, -1), Gui("Moregames", 0, -1), Gui("Home", 0, -1));
            // This object is created but not assigned to any field of the page.
            Gui("watchvideo", 0, -1);
            page.timerTxt = Text("Timer");
        });
        // The intro ends at 5 s; the finish comes 20 s later and the page 3 s after it.
        EngineHost.Run(25f);
        Finish();
        EngineHost.Run(3.1f);
        Assert.Equal("Userlevelcomplete", Application.loadedLevelName);
        Assert.True(Level_User.Isdailychallenge);
        // The time shown on the page and the value stored in LevelTime0 are both 23 seconds.
        Assert.Equal("0 : 23", GameObject.Find("Timer").guiText.text);
        Assert.Equal(23, PlayerPrefs.GetInt("LevelTime0"));
        EngineHost.Run(2.5f);
        // Finishing the challenge restarts the countdown from a full day. About 3 s have passed,
        // so it reads 23:59:57.
        Assert.Equal("23:59:57", LevelParser.displaytimer.text);
        // Cash goes from 100 to 600: the page adds half of the 1000 time bonus it shows.
        Assert.Equal(100 + 1000 / 2, PlayerPrefs.GetInt(gameEnum.Earnedcash));
        Assert.Contains("Time  Bonus                   1000", EngineHost.GuiTexts);

        // The same day the menu finds no new challenge: the next finish opens the usual results.
        ClickOn(GameObject.Find("Next").guiTexture);
        EngineHost.Step();
        Assert.Equal("Menu", Application.loadedLevelName);
        // On the menu's second visit the timer logs this message instead of starting a new
        // challenge.
        Assert.Contains("No you cant", EngineHost.Log);
        LevelParser.mee.getLevelDataAt("456789", false);
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "LEVEL_USERS"));
        EngineHost.Run(0.04f);
        Finish();
        EngineHost.Run(3.1f);
        Assert.Equal("LEVEL_USERS", Application.loadedLevelName);
        // No challenge is active now, so the finish stays in LEVEL_USERS and opens the ordinary
        // results panel.
        Assert.True(GameObject.Find("Setup").GetComponent<Crashsetup>().NewlevelCompletesetup.activeSelf);
        // A minute of the countdown takes 60 seconds.
        EngineHost.Run(60f);
        // After 60 s of game time the countdown has dropped from 23:59:xx into 23:58:xx.
        Assert.StartsWith("23:58:", LevelParser.displaytimer.text);
        NoErrors();
    }
}
