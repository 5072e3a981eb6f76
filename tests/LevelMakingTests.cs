// The create-level menu, the level editor, its tutorial, the test ride, saving and publishing, and
// the online list of published levels.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class LevelMakingTests : GameTest
{
    /// <summary>
    /// Converts a world point to the screen pixel the tests press, through Camera.main, so it only
    /// works once a scene with a main camera has been built.
    /// </summary>
    static Vector2 Screen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

    // Press, move, hold still a frame (so nothing glides on) and release.
    static void Drag(Vector2 from, Vector2 to)
    {
        EngineHost.Press(from);
        // Each input change gets its own Step, so the press, the move and the release land on
        // separate frames.
        EngineHost.Step();
        EngineHost.MoveMouse(to);
        EngineHost.Step();
        EngineHost.Step();
        EngineHost.Release();
        EngineHost.Step();
    }

    // The gizmo with its two handle planes and the editor's sounds.
    static void Gizmo()
    {
        var gizmo = Obj("RTController");
        gizmo.AddComponent<RTController>();
        // TranslatingPlane is a unit square over the gizmo's origin, one unit towards the camera
        // (z -1). RotatingPlane is half that size and two units to the right, which is where the
        // turn drag in the editor test presses.
        foreach (var (name, at, size) in new[] { ("TranslatingPlane", new Vector3(0, 0, -1), new Vector3(1, 1, 0.1f)), ("RotatingPlane", new Vector3(2, 0, -1), new Vector3(0.5f, 0.5f, 0.1f)) })
        {
            var plane = Obj(name, gizmo);
            plane.AddComponent<MeshRenderer>();
            plane.AddComponent<BoxCollider>();
            plane.transform.localPosition = at;
            plane.transform.localScale = size;
        }
        var sounds = Obj("Soundmanager");
        sounds.AddComponent<AudioSource>();
        // Four empty clips fill the sound list. The tests only check whether the shared
        // AudioSource is playing, never which clip it plays.
        sounds.AddComponent<Leveleditorsound>().Sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
    }

    /// <summary>
    /// Scene loader for the editor tests; any other scene name builds nothing. It wires MainView to
    /// the results panel and the test-ride button, disables the Accel and Brake controls, and adds
    /// the gizmo, the track, the target, the editor and a TestInventory.
    /// </summary>
    static void Editor(string scene)
    {
        if (scene != "LevelEditor") return;
        var camera = Layouts.MainCamera("Camera");
        var view = camera.AddComponent<MainView>();
        camera.AddComponent<RTCameraController>();
        view.NewlevelCompletesetup = Layouts.ResultsPanel().gameObject;
        view.testRideBtn = Gui("TestRide", 0.9f, 0.9f, Layouts.Group("Playarecontrols", "Undo"));
        // The riding controls start disabled, and the test ride test still expects Accel disabled
        // on the results screen.
        foreach (Transform control in Layouts.Group("Controls", "Accel", "Brake").transform) control.guiTexture.enabled = false;
        Gizmo();
        Layouts.Track();
        Layouts.Target(GameObject.Find("Leveltarget"));
        Obj("Editor").AddComponent<Editortarget>();
        Obj("InventoryDisplay");
        Obj("Inventory").AddComponent<TestInventory>();
    }

    /// <summary>
    /// Looked up again on every read, so it always follows the Soundmanager of the current scene.
    /// </summary>
    static AudioSource Sound => GameObject.Find("Soundmanager").GetComponent<AudioSource>();

    // A long press on an icon of the inventory bar, which is 192 pixels a piece on a 1280 screen.
    static GameObject PlaceFromInventory(int icon)
    {
        // Worked example: icon 2 presses x = 2 * 192 + 96 = 480, the centre of the third icon. y
        // 640 is the bar's row, the same row the scroll drags use. The new piece is expected to be
        // the last entry of MainView.allobjs.
        EngineHost.Press(new Vector2(icon * 192 + 96, 640));
        EngineHost.Run(0.16f);
        EngineHost.Release();
        EngineHost.Step();
        return MainView.allobjs.Last();
    }

    [Fact]
    public void CreateLevelMenuTakesNameThemeAndDistanceThenGoesToTheTutorialOrTheEditor()
    {
        createlvlbtns menu = null;
        // Sixteen buttons laid out five to a row. Column i % 5 gives x from 0.1 to 0.9 and row i /
        // 5 gives y from 0.15 upwards, so enterNameSrart (index 13) sits at x 0.7, y 0.55 and no
        // two buttons overlap.
        var names = new[] { "createlvlbtn", "Createlvlback", "backSelTheme", "nobtn", "yesbtn", "250Mts", "500Mts", "1000Mts",
            "nightTheme", "fantasyTheme", "iceTheme", "desertTheme", "skyTheme", "enterNameSrart", "blackbg", "tutorialpopup" };
        EngineHost.SceneLoader = s =>
        {
            // Apart from Menu and Loading, scenes load empty. That is enough for TutorialScene and
            // LevelEditor, because only their names are checked.
            if (s == "Loading") Obj("Loading").AddComponent<loading>();
            if (s != "Menu") return;
            var panels = Obj("Panels").AddComponent<Menu_Vallavex>();
            panels.createlvlPage = Obj("CreatePage");
            panels.selectthemePage = Obj("ThemePage");
            panels.userlvlPage = Obj("UserLevelsPage");
            Obj("Styles").AddComponent<Downloadlvlbtn>().username_style = new GUIStyle();
            menu = Obj("CreateLevel").AddComponent<createlvlbtns>();
            for (int i = 0; i < names.Length; i++) Gui(names[i], 0.1f + 0.2f * (i % 5), 0.15f + 0.2f * (i / 5));
        };
        EngineHost.LoadScene("Menu");
        EngineHost.Step();
        // Local helper that returns the GUITexture of a button found by name in the current scene.
        GUITexture Button(string name) => GameObject.Find(name).guiTexture;

        ClickOn(Button("createlvlbtn"));
        Assert.True(Menu_Vallavex.Inselectthemeactive);
        // The name is set straight on the field. After one frame the test expects it reduced to
        // "Rider1".
        menu.playerNametext = "Rider_1! Long";
        EngineHost.Step();
        Assert.Equal("Rider1", menu.playerNametext);

        // With no distance chosen, or no name, the start button does nothing.
        ClickOn(Button("enterNameSrart"));
        Assert.True(Menu_Vallavex.Inselectthemeactive);
        ClickOn(Button("iceTheme"));
        ClickOn(Button("500Mts"));
        // Picking iceTheme and then 500Mts is expected to set skyboxnumber 2 and lvldistance 2,
        // and to swap both buttons to their selected textures while nightTheme keeps its plain
        // one.
        Assert.Equal(2, Menu.skyboxnumber);
        Assert.Equal(2, Menu.lvldistance);
        Assert.Equal("selectedsky3", Button("iceTheme").texture.name);
        Assert.Equal("ni8", Button("nightTheme").texture.name);
        Assert.Equal("500_selected", Button("500Mts").texture.name);
        // Theme and distance are now both set, so this press tests the empty-name case on its own.
        menu.playerNametext = "";
        ClickOn(Button("enterNameSrart"));
        Assert.True(Menu_Vallavex.Inselectthemeactive);

        menu.playerNametext = "Rider1";
        ClickOn(Button("enterNameSrart"));
        Assert.False(Menu_Vallavex.Inselectthemeactive);
        // The accepted name is copied both to NameString on the results screen and to the saved
        // "myuname" preference.
        Assert.Equal("Rider1", NewLvlCompleteUsercreating.NameString);
        Assert.Equal("Rider1", PlayerPrefs.GetString("myuname"));
        EngineHost.Run(1f);
        // After a second the tutorial question is expected at half alpha.
        Assert.Equal(0.5f, Button("tutorialpopup").color.a);

        ClickOn(Button("yesbtn"));
        EngineHost.Step();
        Assert.Equal("TutorialScene", Application.loadedLevelName);

        // The loader assigns menu again, so this reads the fresh component, which gets the saved
        // name back.
        EngineHost.LoadScene("Menu");
        EngineHost.Step();
        Assert.Equal("Rider1", menu.playerNametext);
        ClickOn(Button("nobtn"));
        EngineHost.Step();
        Assert.Equal("LevelEditor", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void EditorPlacesSelectsMovesTurnsAndDeletesPiecesAndPansAndScrolls()
    {
        // The piece placed from icon 2 below is expected to be this Curve90.
        Layouts.Piece("Curve90");
        EngineHost.SceneLoader = Editor;
        EngineHost.LoadScene("LevelEditor");
        EngineHost.Step();

        GameObject piece = PlaceFromInventory(2);
        Assert.Equal("Curve90", piece.name);
        // A new piece appears at the world origin and is added to RTController.InventortList as
        // well as to MainView.allobjs.
        Assert.Equal(Vector3.zero, piece.transform.position);
        Assert.Contains(piece, RTController.InventortList);

        // Pressing on the piece's position hits it. The sound plays while the press is held and
        // stops once the drag ends. The piece lands exactly where the pointer is released and
        // stays selected.
        EngineHost.Press(Screen(Vector3.zero));
        EngineHost.Step();
        Assert.True(Sound.isPlaying);
        EngineHost.MoveMouse(Screen(new Vector3(1, 0.5f, 0)));
        EngineHost.Step();
        EngineHost.Release();
        EngineHost.Step();
        Assert.Equal(new Vector3(1, 0.5f, 0), piece.transform.position);
        Assert.Same(piece, RTController.selectedObject);
        Assert.False(Sound.isPlaying);

        // The rotating plane sits 2 units right of the piece: a quarter turn of the pointer around
        // the piece turns it a quarter turn.
        Drag(Screen(new Vector3(3, 0.5f, 0)), Screen(new Vector3(1, 2.5f, 0)));
        // Worked example: the piece is at (1, 0.5). The press at (3, 0.5) is 2 units to its right
        // and the release at (1, 2.5) is 2 units above it, which makes 90 degrees, checked to one
        // decimal place.
        Assert.Equal(90, piece.transform.eulerAngles.z, 1);

        // closeBtnBox uses GUI coordinates, with y counted down from the top, so the press flips
        // y: screen y = height - box.y - 25. That puts the press 25 pixels into the box from its
        // top-left corner.
        Rect box = MainView.closeBtnBox;
        EngineHost.Press(new Vector2(box.x + 25, UnityEngine.Screen.height - box.y - 25));
        EngineHost.Step();
        Assert.DoesNotContain(piece, MainView.allobjs);
        // Assert.False passes on a destroyed GameObject, because Unity's bool conversion treats a
        // destroyed object as false.
        Assert.False(piece);
        Assert.True(Sound.isPlaying);
        // The delete sound is expected to stop within 0.6 s while the press is still held.
        EngineHost.Run(0.6f);
        Assert.False(Sound.isPlaying);
        EngineHost.Release();
        EngineHost.Step();

        // Dragging empty space pans the camera against the pointer, never left of XLimit 0.
        Drag(new Vector2(400, 300), new Vector2(300, 300));
        // Worked example: a 100-pixel drag to the left moves the camera 1 unit to the right. The
        // next drag, 300 pixels to the right, would take it to -2, so it stops at 0.
        Assert.Equal(1, Camera.main.transform.position.x, 3);
        Drag(new Vector2(400, 300), new Vector2(700, 300));
        Assert.Equal(0, Camera.main.transform.position.x, 3);

        // The inventory bar scrolls with the pointer and stops at its end.
        var bar = GameObject.Find("InventoryDisplay").transform;
        Drag(new Vector2(1000, 640), new Vector2(800, 640));
        // A 200-pixel drag to the left moves the bar to -0.4. The 1200-pixel drag would carry it
        // far past -2, so it is held there.
        Assert.Equal(-0.4f, bar.position.x, 3);
        Drag(new Vector2(1250, 640), new Vector2(50, 640));
        Assert.Equal(-2, bar.position.x, 3);
        NoErrors();
    }

    [Fact]
    public void TutorialPagesTurnOnTapsAndStepsAdvanceAsTheAskedForPiecesArePlaced()
    {
        TutorialCheck tutorial = null;
        // The scene is built directly, without a loader. It has three pieces: Curve90 at the
        // origin, One4CircleSmall at (3, -2) and BoxBiglThin at (-3, -2), each with a 2x1x1
        // collider. It also has thirteen popup textures, one for each step index.
        EngineHost.Build(() =>
        {
            var camera = Layouts.MainCamera("Camera");
            camera.AddComponent<RTCameraController>();
            tutorial = Obj("Tutorial").AddComponent<TutorialCheck>();
            tutorial.helpArrow = Gui("HelpArrow", 0.5f, 0.5f);
            tutorial.MainPopUp = Gui("Popup", 0.5f, 0.9f);
            tutorial.allTextures = Enumerable.Range(0, 13).Select(i => new Texture2D(1, 1)).ToArray();
            tutorial.Arrowdirection = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
            tutorial.planess = new[] { Obj("Plane0"), Obj("Plane1"), Obj("Plane2") };
            Gizmo();
            Layouts.Group("Playarecontrols", "Undo");
            foreach (var (name, x) in new[] { ("Curve90", 0f), ("One4CircleSmall", 3f), ("BoxBiglThin", -3f) })
            {
                var piece = Obj(name);
                piece.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
                piece.transform.position = new Vector3(x, x == 0 ? 0 : -2, 0);
            }
        });
        EngineHost.Step();
        // RTController has already picked up all three pieces as inventory before the first tap.
        Assert.Equal(3, RTController.InventortList.Count);

        // A tap on the popup turns a reading page and shows the next; on other steps it moves on
        // only as RTController moves them on.
        void Tap(int step)
        {
            ClickOn(tutorial.MainPopUp);
            // Each tap checks both the step counter and that the popup shows that step's texture.
            Assert.Equal(step, TutorialCheck.HelpCount);
            Assert.Same(tutorial.allTextures[step], tutorial.MainPopUp.texture);
        }
        Tap(1);
        // A second tap changes nothing, because step 1 waits for a piece to be placed.
        Tap(1);
        // Moving Curve90 two units to the right is not enough. The next drag, to (5.5, -5), moves
        // the tutorial to step 2 and gives the arrow its first direction texture.
        Drag(Screen(Vector3.zero), Screen(new Vector3(2, 0, 0)));
        Assert.Equal(1, TutorialCheck.HelpCount);
        Drag(Screen(new Vector3(2, 0, 0)), Screen(new Vector3(5.5f, -5, 0)));
        Assert.Equal(2, TutorialCheck.HelpCount);
        Assert.Same(tutorial.allTextures[2], tutorial.MainPopUp.texture);
        Assert.Same(tutorial.Arrowdirection[0], tutorial.helpArrow.texture);

        Tap(3);
        // On step 3 a 100-pixel pan moves on to step 4 at once, but the page texture only changes
        // a second later.
        Drag(new Vector2(600, 600), new Vector2(500, 600));
        Assert.Equal(4, TutorialCheck.HelpCount);
        EngineHost.Run(1f);
        Assert.Same(tutorial.allTextures[4], tutorial.MainPopUp.texture);
        Tap(5);
        Tap(5);

        // Step 5: the small quarter circle, turned more than 16 degrees, far right and low.
        var quarter = GameObject.Find("One4CircleSmall");
        Drag(Screen(quarter.transform.position), Screen(new Vector3(16.5f, -4, 0)));
        Assert.Equal(5, TutorialCheck.HelpCount);
        Vector2 centre = Screen(new Vector3(16.5f, -4, 0));
        // Worked example: the drag starts 144 pixels right of the piece's centre and ends on the
        // same circle at 30 degrees (cos and sin of pi / 6). That is over the 16 degrees asked
        // for, so the step moves on to 6, and the next tap takes the counter to 9.
        Drag(centre + new Vector2(144, 0), centre + new Vector2(144 * (float)System.Math.Cos(System.Math.PI / 6), 144 * (float)System.Math.Sin(System.Math.PI / 6)));
        Assert.Equal(6, TutorialCheck.HelpCount);
        Tap(9);
        // At step 9 the third plane is hidden. The last page stays at 12 when it is tapped again.
        Assert.False(tutorial.planess[2].activeSelf);
        Tap(10);
        Tap(11);
        Tap(12);
        Tap(12);
        NoErrors();
    }

    // The editor with one piece placed, and a test ride started.
    static void StartTestRide()
    {
        // Sky 3 and distance 1 set here become skyno '3_1' in the saved level XML in the publish
        // tests.
        Layouts.Piece("Curve90");
        Layouts.Bike();
        Menu.skyboxnumber = 3;
        Menu.lvldistance = 1;
        Layouts.Boot(Editor, "LevelEditor");
        NewLvlCompleteUsercreating.NameString = "Rider1";
        PlaceFromInventory(2);
        // The piece is dragged to (4.5, -1). The saved XML and the downloaded user level later
        // show this position.
        Drag(Screen(Vector3.zero), Screen(new Vector3(4.5f, -1, 0)));
        ClickOn(MainView.mee.testRideBtn);
        Assert.True(MainView.nowinTestMode);
    }

    /// <summary>
    /// Starts a test ride and lets it run for the given seconds. It then touches the finish and
    /// waits 3.1 s so the results are up, and returns the object named body.
    /// </summary>
    static GameObject RideToTheEnd(float seconds = 0)
    {
        StartTestRide();
        EngineHost.Run(seconds);
        Touch("LevelComplete_End");
        EngineHost.Run(3.1f);
        return GameObject.Find("body");
    }

    /// <summary>
    /// The cash saved under the gameEnum.Earnedcash preference.
    /// </summary>
    static int Cash => PlayerPrefs.GetInt(gameEnum.Earnedcash);

    [Fact]
    public void TestRideStartsFromThePlayerPositionFinishesWithResultsAndReplaysBackToEditing()
    {
        PlayerPrefs.SetInt(gameEnum.Earnedcash, 100);
        // Distance 1 earns the 3000 bonus inside 40 seconds: 45 s and the 3 s before the results
        // earn 1000. Half the round goes to cash, once.
        GameObject body = RideToTheEnd(45f);
        Assert.Equal(new Vector3(-5, 0, 0), body.transform.position);
        Assert.False(GameObject.Find("Undo").guiTexture.enabled);
        Assert.False(GameObject.Find("Accel").guiTexture.enabled);
        var results = MainView.mee.NewlevelCompletesetup;
        Assert.True(results.activeSelf && results.GetComponent<NewLvlCompleteUsercreating>().enabled);
        EngineHost.Run(1.5f);
        Assert.Contains("Time  Bonus                   1000", EngineHost.GuiTexts);
        // Worked example: 100 starting cash plus half of 1000 gives 600.
        Assert.Equal(100 + 1000 / 2, Cash);

        // Replay is expected to end test mode, destroy the body, re-enable Undo, disable the
        // results script and put the camera back at (0, 0, -10).
        ClickOn(GameObject.Find("Replaya_lvl").guiTexture);
        EngineHost.Step();
        Assert.False(MainView.nowinTestMode);
        Assert.False(body);
        Assert.True(GameObject.Find("Undo").guiTexture.enabled);
        Assert.False(results.GetComponent<NewLvlCompleteUsercreating>().enabled);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);

        // A second, short ride: its clock starts again.
        ClickOn(MainView.mee.testRideBtn);
        Touch("LevelComplete_End");
        EngineHost.Run(4.6f);
        Assert.Contains("Time  Bonus                   3000", EngineHost.GuiTexts);
        // Worked example: finished well inside 40 s, the bonus is 3000, and 600 plus half of 3000
        // gives 2100.
        Assert.Equal(600 + 3000 / 2, Cash);
        NoErrors();
    }

    [Fact]
    public void ACrashInATestRideShowsTheFailScreenAfterWhichTheEditorTakesInputAgain()
    {
        StartTestRide();
        // Touching the placed Curve90 counts as a crash. After 1.2 s the fail screen script is
        // enabled and Time.timeScale is 0.
        Touch("Curve90");
        EngineHost.Run(1.2f);
        Assert.True(GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled);
        Assert.Equal(.42f, GameObject.Find("LevelReplay").transform.position.x, 3);
        Assert.Equal(0, Time.timeScale);

        // The replay button reloads LevelEditor. The test then expects no GUI text left after a
        // second, and a 100-pixel pan that moves the camera 1 unit, as in the editor test.
        ClickOn(GameObject.Find("LevelReplay").guiTexture);
        Assert.Equal("LevelEditor", Application.loadedLevelName);
        Assert.False(MainView.nowinTestMode);
        EngineHost.Run(1f);
        Assert.Empty(EngineHost.GuiTexts);
        Drag(new Vector2(400, 300), new Vector2(300, 300));
        Assert.Equal(1, Camera.main.transform.position.x, 3);
        NoErrors();
    }

    // A test ride's results publish the level; its code shows.
    static string Publish()
    {
        RideToTheEnd();
        EngineHost.Run(1.5f);
        ClickOn(GameObject.Find("Fba_lvl").guiTexture);
        // RunUntil is asserted true, so the test fails if no code ever appears.
        Assert.True(EngineHost.RunUntil(() => NewLvlCompleteUsercreating.publishtext.text != ""));
        return NewLvlCompleteUsercreating.publishtext.text;
    }

    [Fact]
    public void PublishUploadsTheLevelRegistersItAndShowsItsCode()
    {
        // Saved on a device that writes a comma for the decimal point, the level keeps the dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var server = Servers.Shared;
        string code = Publish();
        // A code has six digits, each from 1 to 8.
        Assert.Matches("^[1-8]{6}$", code);
        // The server stores the level as xmls/<code>.xml. Each element carries name, xx, yy and
        // rotz, with a dot as the decimal point even under de-DE.
        string xml = File.ReadAllText(Path.Combine(server.DataFolder, "xmls", code + ".xml"));
        Assert.Equal("<levels skyno='3_1'><el name='Curve90' xx='4.5' yy='-1' rotz='0' /></levels>", xml);
        // The registration holds the name, the code and the literal "temail".
        Assert.Contains(("Rider1", code, "temail"), server.Registrations);
        // On the device, createulevels holds the code, and keys made from the code hold the
        // published flag and the sky number.
        Assert.Equal(code, PlayerPrefs.GetString("createulevels"));
        Assert.Equal("true", PlayerPrefs.GetString(code + "ispublished"));
        Assert.Equal(3, PlayerPrefs.GetInt(code + "skyboxnumber"));

        EngineHost.Run(1.5f);
        ClickOn(GameObject.Find("twittera_lvl").guiTexture);
        // The tweet button is expected to open a twitter.com URL that contains the code.
        Assert.Contains(EngineHost.OpenedURLs, url => url.StartsWith("https://twitter.com/") && url.Contains(code));
        NoErrors();
    }

    [Fact]
    public void OfflinePublishSavesLocallyAndTheNextPublishKeepsTheSameCode()
    {
        var server = Servers.Shared;
        RideToTheEnd();
        EngineHost.Run(1.5f);
        // The game goes offline after the results are up but before the publish press.
        Application.internetReachability = NetworkReachability.NotReachable;
        ClickOn(GameObject.Find("Fba_lvl").guiTexture);
        EngineHost.Run(0.6f);

        // Offline, a code is still made and the XML is kept in PlayerPrefs under the code itself,
        // marked unpublished. lvledit is set and the error popup is moved on screen, with y above
        // 0.
        string code = PlayerPrefs.GetString("createulevels");
        Assert.Matches("^[1-8]{6}$", code);
        Assert.StartsWith("<levels skyno='3_1'><el name='Curve90'", PlayerPrefs.GetString(code));
        Assert.Equal("false", PlayerPrefs.GetString(code + "ispublished"));
        Assert.True(prevCreated.lvledit);
        Assert.True(LevelParser.mee.errorPopup.transform.position.y > 0);

        // Back online, the OK on the network popup lets the player publish again: same code.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        ClickOn(LevelParser.mee.neterrorokbtn);
        ClickOn(GameObject.Find("Fba_lvl").guiTexture);
        // Publishing again keeps the code in createulevels, so the same file name appears on the
        // server.
        Assert.True(EngineHost.RunUntil(() => PlayerPrefs.GetString(code + "ispublished") == "true"));
        Assert.Equal(code, PlayerPrefs.GetString("createulevels"));
        Assert.True(File.Exists(Path.Combine(server.DataFolder, "xmls", code + ".xml")));
        Assert.Equal(code, NewLvlCompleteUsercreating.publishtext.text);
    }

    // The online list page, offline and then online, lists the levels published through the game
    // with author and plays from the server; a tile's play button plays its level. There, a crash
    // after a test ride opens the fail screen.
    [Fact]
    public void PublishedLevelsAreListedOnlineAndATilePlaysItsLevel()
    {
        var server = Servers.Shared;
        string code = Publish();
        // Tile prefab for the list: the Tile script gets its four text fields, a play button and
        // an empty star array.
        var tilePrefab = EngineHost.Prefab("Tile", tile =>
        {
            var t = tile.AddComponent<Tile>();
            t.srNoTxt = Text("Number", tile);
            t.levelName = Text("Code", tile);
            t.playerName = Text("Author", tile);
            t.playedCount = Text("Plays", tile);
            t.playBtn = Gui("Play", 0.3f, 0, tile);
            t.allStars = new GUITexture[0];
        });
        // Menu gets the error text and a list with two rows. Layouts.UserLevel handles the other
        // scene names.
        EngineHost.SceneLoader = scene =>
        {
            if (scene == "Loading") Obj("Loading").AddComponent<loading>();
            Layouts.UserLevel(scene);
            if (scene != "Menu") return;
            Text("DataErrorText");
            var list = Obj("OnlineList").AddComponent<SliderControlVertical>();
            list.rows = 2;
            list.sliderpage = list.gameObject;
            list.refObj = tilePrefab;
        };
        // Waits for the result buttons left by Publish, then goes home while offline.
        EngineHost.Run(1.5f);
        Application.internetReachability = NetworkReachability.NotReachable;
        ClickOn(GameObject.Find("Homea_lvl").guiTexture);
        EngineHost.Run(0.6f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("Data not available", GameObject.Find("DataErrorText").guiText.text);
        // There is no Button1, so no tile was made.
        Assert.Null(GameObject.Find("Button1"));

        // Online, but the server doesn't answer: the same text.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // A proxy on the local discard port makes the requests fail while reachability still
        // reports a network.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        EngineHost.LoadScene("Menu");
        Assert.True(EngineHost.RunUntil(() => GameObject.Find("DataErrorText").guiText.text == "Data not available"));
        Assert.Null(GameObject.Find("Button1"));

        // Servers.Shared points the game's HTTP at the server again.
        server = Servers.Shared;
        EngineHost.LoadScene("Menu");
        // Tiles are matched by their code text, prefixed "LEVEL CODE: ". SingleOrDefault throws if
        // two tiles show the same code.
        Tile TileOf(string level) => Object.FindObjectsOfType<Tile>().SingleOrDefault(t => t.levelName.text == "LEVEL CODE: " + level);
        Assert.True(EngineHost.RunUntil(() => TileOf(code) != null));
        // The test expects one tile fewer than the parsed list holds.
        Assert.Equal(MironoJsonListParser.AllUserLevelsList.Count - 1, Object.FindObjectsOfType<Tile>().Length);
        Assert.Equal(("Rider1", "Plays: 0"), (TileOf(code).playerName.text, TileOf(code).playedCount.text));

        ClickOn(TileOf(code).playBtn);
        Assert.True(EngineHost.RunUntil(() => Application.loadedLevelName == "LEVEL_USERS"));
        EngineHost.Run(0.04f);
        Assert.Equal(new Vector3(4.5f, -1, 0), GameObject.Find("Curve90").transform.position);
        // Opening the level is expected to count one play on the server for that code.
        Assert.True(EngineHost.RunUntil(() => server.Plays.TryGetValue(code, out int plays) && plays == 1));

        // After the test ride's finish, a crash in a user level still counts.
        Touch("Crash");
        EngineHost.Step();
        Assert.True(GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled);
        NoErrors();
    }
}
