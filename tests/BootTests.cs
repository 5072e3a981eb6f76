// The first scene, the splash and the version check against the server stand-in.
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    static void Boot()
    {
        EngineHost.SceneLoader = FirstScenes.LayOut;
        EngineHost.LoadScene("Premenu");
    }

    [Fact]
    public void SameVersionShowsNoPopupAndTheSplashMovesOnToTheMenu()
    {
        var _ = Servers.Shared;
        Boot();
        EngineHost.RunUntil(() => Application.loadedLevelName == "Menu");

        Assert.True(LevelParser.mee.UpdatePopup.transform.position.y < 0);
        Assert.NotNull(GameObject.Find("LevelParser"));
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedLevels"));
        Assert.True(PlayerPrefs.HasKey("ulevelss"));
        NoErrors();
    }

    [Fact]
    public void AnotherVersionSlidesTheUpdatePopupInAndItsButtonsWork()
    {
        var _ = Servers.Shared;
        using (Servers.UseVersion("19"))
        {
            Boot();
            EngineHost.RunUntil(() => LevelParser.mee && LevelParser.mee.UpdatePopup.transform.position.y > 0.6f);
            EngineHost.Run(4f);
            Assert.Equal("Premenu", Application.loadedLevelName);

            ClickOn(LevelParser.mee.updateBtn);
            Assert.Single(EngineHost.OpenedURLs, url => url.StartsWith("market://details?id="));

            ClickOn(LevelParser.mee.CloseBtn);
            EngineHost.Run(1.2f);
            Assert.Equal("Menu", Application.loadedLevelName);
            Assert.True(LevelParser.mee.UpdatePopup.transform.position.y < 0);
        }
        NoErrors();
    }
}
