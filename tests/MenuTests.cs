// The daily challenge, the main menu, theme selection, level selection and settings.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Builds the tagged music object the menu scenes use, with a DontDestroySoundSource, and
    /// returns its AudioSource.
    /// </summary>
    static AudioSource Music()
    {
        var music = Obj("AudioSource");
        music.tag = "AudioSource";
        music.AddComponent<DontDestroySoundSource>();
        return music.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Reads the private remainingTime field by reflection. If that field is missing, GetField
    /// returns null and this throws.
    /// </summary>
    static int RemainingHours(DailyChallengeTimer timer) =>
        (int)typeof(DailyChallengeTimer).GetField("remainingTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timer);

    /// <summary>
    /// Builds a new DailyChallengeTimer and runs one frame, so its check runs against the saved
    /// dailyTime and dailyDay.
    /// </summary>
    static DailyChallengeTimer CheckDailyChallenge()
    {
        DailyChallengeTimer timer = null;
        EngineHost.Build(() => timer = Obj("Daily").AddComponent<DailyChallengeTimer>());
        EngineHost.Step();
        return timer;
    }

    [Fact]
    public void DailyChallengeStartsOnAFirstRunAndOnAnotherDayButNotTwiceADay()
    {
        // On a first run there are no saved values. The test expects a challenge to start with 23
        // hours left and today's hour and day to be saved.
        DateTime now = DateTime.Now;
        Assert.Equal(23, RemainingHours(CheckDailyChallenge()));
        Assert.True(Menu.Isdialymode);
        Assert.Equal(now.Hour, PlayerPrefs.GetInt("dailyTime"));
        Assert.Equal(now.Day, PlayerPrefs.GetInt("dailyDay"));

        // Started today at midnight: no new challenge, and the hours left run to the next midnight.
        PlayerPrefs.SetInt("dailyTime", 0);
        // Worked example: at 15:00 with a saved start hour of 0 on today's date, 23 - 15 = 8 hours
        // remain. The saved hour stays 0 and the log shows the refusal line.
        Assert.Equal(23 - now.Hour, RemainingHours(CheckDailyChallenge()));
        Assert.Equal(0, PlayerPrefs.GetInt("dailyTime"));
        Assert.Contains("No you cant", EngineHost.Log);

        // Started on another day: a new challenge starts now.
        PlayerPrefs.SetInt("dailyDay", now.Day % 28 + 1);
        // Worked example: now.Day % 28 + 1 always differs from today and is a valid day in every
        // month. Day 27 gives 28, day 28 gives 1 and day 31 gives 4.
        Assert.Equal(23, RemainingHours(CheckDailyChallenge()));
        Assert.Equal(now.Hour, PlayerPrefs.GetInt("dailyTime"));
        Assert.Equal(now.Day, PlayerPrefs.GetInt("dailyDay"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // Each button name paired with the scene its click is expected to load.
        var buttons = new (string name, string scene)[]
        {
            ("PLAY", "ThemeSelection"), ("CHARACTER", "CharacterSelection"), ("BIKES", "BikeSelection"),
            ("SETTINGS", "Settings"), ("HOME", "LoadingScene"), ("PLAYOUT", "ThemeSelection"), ("THEME", "LevelSelection"),
            ("LEVELBACK", "ThemeSelection"), ("GETCOINS", "PurchaseStore"), ("RETRY", "LoadingScene"), ("NEXT LEVEL", "LoadingScene"),
        };
        // The loader is replaced on every pass, so the lambda captures this pass's name and stores
        // the new button.
        foreach (var (name, scene) in buttons)
        {
            GUITexture button = null;
            EngineHost.SceneLoader = s =>
            {
                if (s != "Menu") return;
                Layouts.MainCamera("Main Camera").AddComponent<NewMenu>();
                Music();
                button = Button(name, 0.5f, 0.5f);
            };
            EngineHost.LoadScene("Menu");
            EngineHost.Step();
            ClickOn(button);
            Assert.Equal(scene, Application.loadedLevelName);
            // HOME is also expected to clear menuLoaded.
            if (name == "HOME") Assert.False(StaticVariables.menuLoaded);
        }
        // After all the clicks the test expects levelNumber to be 1.
        Assert.Equal(1, StaticVariables.levelNumber);
        NoErrors();
    }

    [Fact]
    public void NewMenuStartsTheMusicVolumeAndMenuAds()
    {
        // The volume is 0 going in, and NewMenu is expected to apply it to AudioListener.
        StaticVariables.volume = 0;
        AudioSource music = null;
        var clip = new AudioClip();
        EngineHost.Build(() =>
        {
            Layouts.MainCamera("Main Camera").AddComponent<NewMenu>()._menuSound = clip;
            music = Music();
        });
        EngineHost.Step();

        Assert.Same(clip, music.clip);
        Assert.True(music.isPlaying);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(StaticVariables.menuLoaded);
        // The ad call is checked through the host's log line.
        Assert.Contains("ads for page MENU: none shown", EngineHost.Log);
    }

    [Fact]
    public void CameraFlightShowsTheButtonsAndPlayFliesOnToThemeSelection()
    {
        MenuCameraMove flight = null;
        GUITexture play = null;
        EngineHost.SceneLoader = s =>
        {
            if (s != "Menu") return;
            // A three-node iTween path named CamPath. After 5.1 s the camera is expected at its
            // last node, (0, 2, -10).
            var path = Obj("Path").AddComponent<iTweenPath>();
            path.pathName = "CamPath";
            path.nodes.AddRange(new[] { new Vector3(0, 10, -30), new Vector3(0, 5, -20), new Vector3(0, 2, -10) });
            flight = Layouts.MainCamera("Main Camera").AddComponent<MenuCameraMove>();
            flight._target = Obj("Target").transform;
            flight._title = Obj("Title");
            flight._title3D = Obj("Title3D");
            flight._setting = Obj("Setting");
            flight._moreGames = Obj("MoreGames");
            flight._character = Obj("Character");
            flight._bikes = Obj("Bikes");
            flight._soundEffects = Obj("Effects");
            // The effects object starts inactive, so the test can see the flight switch it on.
            flight._soundEffects.SetActive(false);
            play = Button("PLAY", 0.5f, -0.5f);
            flight._play = play.gameObject;
            Music();
        };
        EngineHost.LoadScene("Menu");
        EngineHost.Run(5.1f);
        Assert.Equal(new Vector3(0, 2, -10), flight.transform.position);
        Assert.True(flight._soundEffects.activeSelf);

        EngineHost.Run(1.5f);
        // A further 1.5 s brings PLAY up from -0.5 to 0.2 and the title to 0.42.
        Assert.Equal(0.2f, play.transform.position.y, 3);
        Assert.Equal(0.42f, flight._title.transform.position.y, 3);

        ClickOn(play);
        EngineHost.Run(0.5f);
        Assert.Equal("ThemeSelection", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void ThemeButtonsStepThroughTheThreeThemesAndTheChoiceStays()
    {
        WorldThemeSelction themes = null;
        GUITexture next = null, back = null, theme = null;
        EngineHost.SceneLoader = s =>
        {
            if (s != "ThemeSelection") return;
            themes = Layouts.MainCamera("Main Camera").AddComponent<WorldThemeSelction>();
            Obj("Bats", themes.gameObject).AddComponent<ParticleSystem>();
            themes._themeNames = new[] { Gui("Night", 0.5f, 0.8f), Gui("Ice", 0.5f, 0.8f), Gui("Desert", 0.5f, 0.8f) };
            themes._next = next = Button("NEXT", 0.9f, 0.5f);
            themes._back = back = Button("BACK", 1.1f, 0.5f);
            theme = Button("THEME", 0.5f, 0.2f);
        };
        // A stale theme of 2 is set before loading. The scene is expected to reset it to 0 and
        // move BACK to 0.1.
        StaticVariables.currentTheme = 2;
        EngineHost.LoadScene("ThemeSelection");
        EngineHost.Run(1.1f);
        Assert.Equal(0, StaticVariables.currentTheme);
        Assert.Equal(0.1f, back.transform.position.x, 3);

        // Two clicks in a row advance only one theme, to 1. The bat particles play, and a second
        // later the camera is at y -500 and BACK is at 1.1.
        ClickOn(next);
        ClickOn(next);
        Assert.Equal(1, StaticVariables.currentTheme);
        Assert.True(themes._batParticel.particleSystem.isPlaying);
        EngineHost.Run(1f);
        Assert.Equal(-500, themes.transform.position.y);
        Assert.Equal(1.1f, back.transform.position.x, 3);

        // On the last theme NEXT moves to 1.9 and only that theme's name is enabled.
        ClickOn(next);
        EngineHost.Run(1f);
        Assert.Equal(2, StaticVariables.currentTheme);
        Assert.Equal(1.9f, next.transform.position.x, 3);
        Assert.True(themes._themeNames[2].enabled && !themes._themeNames[1].enabled);

        // BACK returns to theme 1 and brings NEXT back to 0.9.
        ClickOn(back);
        EngineHost.Run(1f);
        Assert.Equal(1, StaticVariables.currentTheme);
        Assert.Equal(0.9f, next.transform.position.x, 3);

        // THEME opens LevelSelection and keeps the chosen theme.
        ClickOn(theme);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(1, StaticVariables.currentTheme);
        NoErrors();
    }

    [Fact]
    public void LevelSelectionShowsLocksPagesAndGoesOnOnlyFromAnOpenLevel()
    {
        // Fifteen entries, each ending in an underscore, with only the first two set to 1.
        PlayerPrefs.SetString("UnlockedLevels", "1_1_0_0_0_0_0_0_0_0_0_0_0_0_0_");
        LevelSelection selection = null;
        GUITexture level1 = null, level3 = null, nextPage = null, prevPage = null;
        EngineHost.SceneLoader = s =>
        {
            if (s != "LevelSelection") return;
            Obj("Unlocks").AddComponent<UnlockSetter>();
            selection = Obj("LevelSelction").AddComponent<LevelSelection>();
            var names = new GUITexture[6];
            var images = new GUITexture[6];
            var locks = new GUITexture[5];
            // Six names at full alpha, six images and five locks.
            for (int i = 0; i < 6; i++)
            {
                names[i] = Gui("Name" + i, 0.2f, 0.1f);
                names[i].color = new Color(1, 1, 1, 1);
                images[i] = Gui("Image" + i, 0.2f, 0.3f);
                if (i < 5) locks[i] = Gui("Lock" + i, 0.2f, 0.3f);
            }
            selection._levelNames = names;
            selection._targetLevelsImages = images;
            selection._locks = locks;
            selection._T1Images = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
            selection._prev = prevPage = Button("PRE_LEV", 0.1f, 0.5f);
            selection._next = nextPage = Button("NEXT_LEV", 0.9f, 0.5f);
            selection._text = new[] { Text("Caption") };
            level1 = Button("Level1", 0.2f, 0.7f);
            level3 = Button("Level3", 0.6f, 0.7f);
        };
        EngineHost.LoadScene("LevelSelection");
        EngineHost.Run(1.2f);

        // The test expects the second name at full alpha and the third at half, image 4 taken from
        // _T1Images, and no previous-page button on the first page.
        Assert.Equal(1f, selection._levelNames[1].color.a);
        Assert.Equal(0.5f, selection._levelNames[2].color.a);
        Assert.Same(selection._T1Images[4], selection._targetLevelsImages[4].texture);
        Assert.False(selection._prev.enabled);

        // Worked example: paging moves every image by 0.6 in y. Image 0 goes from 0.3 to -0.3 and
        // image 4 from 1.3 to 0.3, and paging back reverses both.
        ClickOn(nextPage);
        EngineHost.Run(1.3f);
        Assert.Equal(-0.3f, selection._targetLevelsImages[0].transform.position.y, 3);
        Assert.Equal(0.3f, selection._targetLevelsImages[4].transform.position.y, 3);
        Assert.True(selection._prev.enabled && !selection._next.enabled);
        ClickOn(prevPage);
        EngineHost.Run(1.3f);
        Assert.Equal(0.3f, selection._targetLevelsImages[0].transform.position.y, 3);
        Assert.Equal(1.3f, selection._targetLevelsImages[4].transform.position.y, 3);

        // Level3 is locked, so the scene stays. Level1 goes to BikeSelection with levelNumber 0.
        ClickOn(level3);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        ClickOn(level1);
        Assert.Equal("BikeSelection", Application.loadedLevelName);
        Assert.Equal(0, StaticVariables.levelNumber);
        NoErrors();
    }

    [Fact]
    public void LoadingSceneOpensTheThemesLevelOnlyWhenItIsOpen()
    {
        // UnlockSetter runs for one frame before theme 1, level 0 is marked open.
        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        EngineHost.Step();
        StaticVariables.unlockedLevels[1, 0] = 1;
        EngineHost.SceneLoader = s => { if (s == "LoadingScene") Obj("Loader").AddComponent<LoadLevel>(); };

        // With the menu loaded, open level 0 of theme 1 goes to Theme2_Level1. Level 1 is not
        // marked open and goes to LevelSelection. Without the menu loaded it goes to Menu.
        var cases = new (bool menuLoaded, int level, string scene)[] { (true, 0, "Theme2_Level1"), (true, 1, "LevelSelection"), (false, 0, "Menu") };
        foreach (var (menuLoaded, level, scene) in cases)
        {
            StaticVariables.currentTheme = 1;
            StaticVariables.levelNumber = level;
            StaticVariables.menuLoaded = menuLoaded;
            EngineHost.LoadScene("LoadingScene");
            // The scene is expected to switch between 1.9 s and 2.1 s after loading.
            EngineHost.Run(1.9f);
            Assert.Equal("LoadingScene", Application.loadedLevelName);
            EngineHost.Run(0.2f);
            Assert.Equal(scene, Application.loadedLevelName);
        }
        NoErrors();
    }

    [Fact]
    public void SoundToggleFlipsVolumeAndItsTexture()
    {
        Settings settings = null;
        GUITexture toggle = null;
        EngineHost.Build(() =>
        {
            settings = Obj("Settings").AddComponent<Settings>();
            settings._targetTexture = Gui("SoundIcon", 0.3f, 0.5f);
            settings._soundON = new Texture2D(1, 1);
            settings._soundOFF = new Texture2D(1, 1);
            toggle = Button("SETTINGSSOUND", 0.5f, 0.5f);
        });
        // With soundPlaying true before the first frame, Settings is expected to show the on
        // texture.
        StaticVariables.soundPlaying = true;
        EngineHost.Step();
        Assert.Same(settings._soundON, settings._targetTexture.texture);

        // The first toggle turns sound off: the flag becomes false, both volumes become 0 and the
        // off texture shows. The second restores volume 1 and the on texture.
        ClickOn(toggle);
        Assert.False(StaticVariables.soundPlaying);
        Assert.Equal(0, StaticVariables.volume);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(settings._soundOFF, settings._targetTexture.texture);

        ClickOn(toggle);
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(settings._soundON, settings._targetTexture.texture);
        NoErrors();
    }
}
