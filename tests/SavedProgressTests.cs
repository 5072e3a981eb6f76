// Saved progress read into the shared statics.
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that build an UnlockSetter, step once, and then check the PlayerPrefs it wrote and the
/// values it read into StaticVariables. Unlock and best-time strings are underscore-separated, and
/// their entries fill a theme-by-level table in rows of five: index 5 is [1, 0] and index 14 is [2,
/// 4]. On a first run it writes default strings, and it reads the progress saved by
/// Settings.UnlockAllLevels as every level open. The bike table holds six entries even though the
/// default bike string has five.
/// </summary>
public class SavedProgressTests : GameTest
{
    [Fact]
    public void FirstRunWritesTheDefaultsAndReadsThem()
    {
        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        EngineHost.Step();

        Assert.Equal("1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedLevels"));
        Assert.Equal("1_0_0_0_0", PlayerPrefs.GetString("UnlockedBikes"));
        Assert.Equal("1_0_0_0_0", PlayerPrefs.GetString("UnlockedCharacters"));
        Assert.Equal(1, StaticVariables.unlockedLevels[0, 0]);
        Assert.Equal(0, StaticVariables.unlockedLevels[0, 1]);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, StaticVariables.unlockedBikes);
        Assert.Equal(5000, StaticVariables.bikesCost[1]);
        NoErrors();
    }

    [Fact]
    public void SavedUnlocksAndBestTimesAreReadRowByRow()
    {
        PlayerPrefs.SetString("UnlockedLevels", "1_1_0_0_0_1_0_0_0_0_0_0_0_0_1_");
        PlayerPrefs.SetString("UnlockedBikes", "1_0_1_0_0_");
        PlayerPrefs.SetString("BestTime", "0_45_0_0_0_0_0_0_0_0_0_0_0_0_90_");
        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        EngineHost.Step();

        Assert.Equal(1, StaticVariables.unlockedLevels[0, 1]);
        Assert.Equal(1, StaticVariables.unlockedLevels[1, 0]);
        Assert.Equal(1, StaticVariables.unlockedLevels[2, 4]);
        Assert.Equal(0, StaticVariables.unlockedLevels[1, 1]);
        Assert.Equal(1, StaticVariables.unlockedBikes[2]);
        Assert.Equal(45, StaticVariables.bestTime[0, 1]);
        Assert.Equal(90, StaticVariables.bestTime[2, 4]);
    }

    [Fact]
    public void UnlockAllLevelsIsReadAsEveryLevelOpen()
    {
        EngineHost.Build(() => Obj("Settings").AddComponent<Settings>()._targetTexture = Obj("SoundIcon").AddComponent<GUITexture>());
        EngineHost.Step();
        Object.FindObjectsOfType<Settings>()[0].UnlockAllLevels();

        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        EngineHost.Step();

        for (int theme = 0; theme < 3; theme++)
            for (int level = 0; level < 5; level++)
                Assert.Equal(1, StaticVariables.unlockedLevels[theme, level]);
    }
}
