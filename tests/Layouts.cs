// Scene layouts shared by the level-making and user-level tests: the named objects the scripts look
// up, the results panel, and level pieces as prefabs.
using System;
using UnityEngine;
using static GameTest;

public static class Layouts
{
    // A piece of track: a prefab with a 2 by 1 box, loaded by its name.
    public static void Piece(string name)
    {
        EngineHost.Prefab(name, root =>
        {
            root.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
            root.AddComponent<MeshRenderer>();
        });
    }

    // The first scene (LevelParser and its popups persist), then the scene to test, through the
    // given layouts; "Loading" carries its script.
    public static void Boot(Action<string> layOut, string scene)
    {
        EngineHost.SceneLoader = s =>
        {
            if (s == "Premenu") FirstScenes.LayOut(s);
            else if (s == "Loading") Obj("Loading").AddComponent<loading>();
            else layOut(s);
        };
        EngineHost.LoadScene("Premenu");
        EngineHost.Step();
        EngineHost.LoadScene(scene);
        EngineHost.Step();
    }

    public static GameObject MainCamera(string name)
    {
        var camera = Obj(name);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    // A user level: its setup with the results panel, the track, the crash trigger under it, the
    // follow camera, the controls, the level's target and the intro.
    public static void UserLevel(string scene)
    {
        if (scene != "LEVEL_USERS") return;
        Obj("Setup").AddComponent<Crashsetup>().NewlevelCompletesetup = ResultsPanel().gameObject;
        Track();
        Obj("Crash").AddComponent<BoxCollider>().isTrigger = true;
        MainCamera("Main Camera").AddComponent<SmoothFollowCs>();
        Group("Controls", "Accel", "Brake");
        Target(GameObject.Find("Leveltarget"));
        Obj("IntroCamera").AddComponent<Introcam>();
    }

    // The level's target on this object, with its pause menu and fail screen parked off screen.
    public static Leveltarget Target(GameObject on)
    {
        var fail = Obj("Levelfail");
        fail.AddComponent<Levelfail>();
        Gui("Levelfailbg", 0, 0, fail); Gui("Levelfailbox", 0, 0, fail); Gui("Levelfailtitle", 0, 0, fail);
        Gui("LevelHome", 1.5f, .35f, fail); Gui("LevelMoregames", 1.5f, .2f, fail); Gui("LevelReplay", 1.5f, .5f, fail);
        var pause = Obj("Pausesetup");
        Gui("Pausebg", 0, 0, pause); Gui("Pausebox", 0, 0, pause);
        foreach (var name in new[] { "Pausehome", "Pausemoregames", "Pausereplay", "Pausesound" }) Gui(name, 1.5f, .3f, pause);
        Gui("Pausecontinue", 1.5f, .55f, pause);
        var target = on.AddComponent<Leveltarget>();
        target.Pausesetup = pause.transform;
        target.Audiosounds = new[] { new AudioClip { name = "intro" }, new AudioClip { name = "ride" } };
        return target;
    }

    // The upgrade page: its choose buttons, the pages of bikes, helmets, jackets, pants and packs,
    // their next/previous buttons, the level buttons, Back, Play, Buy and Cost.
    public static UpgradePageNew UpgradePage()
    {
        var page = Obj("UpgradePage").AddComponent<UpgradePageNew>();
        page.chooseBike = Gui("chooseBike", 0.1f, 0.9f);
        page.ChooseHelmat = Gui("ChooseHelmat", 0.3f, 0.9f);
        page.chooseJacket = Gui("chooseJacket", 0.5f, 0.9f);
        page.choosePants = Gui("choosePants", 0.7f, 0.9f);
        page.choosePacks = Gui("choosePacks", 0.9f, 0.9f);
        page.allBikesIn = Obj("allBikesIn"); page.allHelmatsIn = Obj("allHelmatsIn");
        page.allJacketsIn = Obj("allJacketsIn"); page.allpantsIn = Obj("allpantsIn"); page.allPacksIn = Obj("allPacksIn");
        page.BikesAndBtns = Obj("BikesAndBtns"); page.HelmatsAndBtns = Obj("HelmatsAndBtns");
        page.JacketsAndBtns = Obj("JacketsAndBtns"); page.PantsAndBtns = Obj("PantsAndBtns"); page.PacksAndBtns = Obj("PacksAndBtns");
        string[] kinds = { "Bike", "Helmat", "Jacket", "Pant", "Packs" };
        for (int i = 0; i < kinds.Length; i++)
        {
            Gui("nextUpgrade" + kinds[i], 0.1f + 0.2f * i, 0.6f);
            Gui("prevUpgrade" + kinds[i], 0.1f + 0.2f * i, 0.45f);
        }
        for (int i = 1; i < 14; i++) Gui("Level" + i, 0.07f * i, 0.3f);
        Gui("backUpgradePage", 0.05f, 0.05f);
        Gui("upgradePlay", 0.95f, 0.05f);
        Gui("Buy", 0.5f, 0.2f).texture = Resources.Load("Buy") as Texture2D;
        Text("Cost").text = "500";
        Obj("Bikedetails");
        return page;
    }

    public static GameObject Group(string name, params string[] children)
    {
        var group = Obj(name);
        for (int i = 0; i < children.Length; i++) Gui(children[i], 0.05f + 0.1f * i, 0.05f, group);
        return group;
    }

    // The level's start, its end marker and the end points it moves to, by distance.
    public static void Track()
    {
        Obj("Playerpos").transform.position = new Vector3(-5, 0, 0);
        var end = Obj("LevelComplete_End");
        end.tag = "Finish";
        end.AddComponent<BoxCollider>().isTrigger = true;
        for (int d = 1; d <= 3; d++) Obj("Endpoint" + d).transform.position = new Vector3(40 * d, 1, 0);
        Obj("Leveltarget").AddComponent<AudioSource>();
    }

    // The stunt bike that levels and test rides spawn, with the body that meets the triggers.
    public static void Bike()
    {
        EngineHost.Prefab("MainBike", root =>
        {
            root.AddComponent<Motorcycle_Controller>();
            var body = Obj("body", root);
            body.AddComponent<BoxCollider>();
            body.AddComponent<BodyTriggerCs>();
        });
    }

    // The results panel: buttons named as fittext names them under their panel, inactive until
    // the level is finished, and its results script disabled until then.
    public static NewLvlCompleteUsercreating ResultsPanel()
    {
        var panel = Obj("NewLevelComplete");
        var results = panel.AddComponent<NewLvlCompleteUsercreating>();
        results.enabled = false;
        GUITexture Button(string name, float x, float y) => Gui(name, x, y, panel);
        results.Board = Button("Boarda_lvl", -1, 0.07f);
        results.home = Button("Homea_lvl", -1, 0.83f);
        results.Next = Button("Nexta_lvl", -1, 0.59f);
        results.reply = Button("Replaya_lvl", -1, 0.41f);
        results.publish = Button("Fba_lvl", -1, 0.08f);
        results.terms1 = Button("terms1a_lvl", -1, 0.22f);
        results.moregames = Button("Moregamesa_lvl", -1, 0.22f);
        results.share = Button("Sharea_lvl", 0.6f, -1);
        results.twitter = Button("twittera_lvl", 0.75f, -1);
        results.publishLoading = Button("PUBLISHLOADINGa_lvl", 0.5f, 0.5f);
        results.selctCheck = Button("Selecta_lvl", 0.2f, -1);
        results.selctCheck.texture = new Texture2D(1, 1) { name = "select" };
        results.watchvideo = Button("watchvideoa_lvl", -1, 0.9f);
        Button("craeteNewa_lvl", 0.5f, -1);
        results.GuiSkinStyle = new GUISkin();
        results.GuiSkinStyle2 = new GUISkin();
        results.GuiSkinStyle3 = new GUISkin();
        Obj("publishsuccses").transform.position = new Vector3(0.5f, -1, 0);
        Obj("lvlcode").AddComponent<GUIText>();
        panel.SetActive(false);
        return results;
    }
}
