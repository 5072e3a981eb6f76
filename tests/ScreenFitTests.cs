// GUI textures fitted to the screen against a 1280-wide reference.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks how FixItFit and fittext size GUI textures on a 1920 by 1080 screen against a 1280-wide
/// reference. Buttons scale with the width and stay centred, while textures tagged "bg" fill the
/// whole screen. Under fittext, a texture whose parent is "Panel" is renamed with "a_Panel" added,
/// while one under "NewLevelComplete" keeps its name. Fits compares pixel insets with a tolerance
/// of 0.001, using a comparer whose hash is constant so that near-equal floats are always compared
/// with Equals.
/// </summary>
public class ScreenFitTests : GameTest
{
    static void Fits(Rect expected, GUITexture tex)
    {
        Rect r = tex.pixelInset;
        Assert.Equal(new[] { expected.x, expected.y, expected.width, expected.height }, new[] { r.x, r.y, r.width, r.height },
            new FloatNear());
    }

    sealed class FloatNear : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Mathf.Abs(a - b) < 1e-3f;
        public int GetHashCode(float f) => 0;
    }

    [Fact]
    public void FixItFitAndFittextScaleButtonsToTheScreenWidthAndFillTheScreenWithBackgrounds()
    {
        EngineHost.SetScreen(1920, 1080);
        GUITexture button = null, background = null, score = null, title = null;
        EngineHost.Build(() =>
        {
            var page = Obj("Page");
            page.AddComponent<FixItFit>().verticalslider = Obj("Slider", page);
            button = Gui("Button", .5f, .5f, page);
            background = Gui("Background", .5f, .5f, page);
            background.tag = "bg";
            score = Gui("Score", .5f, .3f, Obj("Panel"));
            score.gameObject.AddComponent<fittext>();
            title = Gui("Title", .5f, .5f, Obj("NewLevelComplete"));
            title.tag = "bg";
            title.gameObject.AddComponent<fittext>();
        });
        EngineHost.Step();

        // 100 by 50 at 1280 wide is 150 by 75 at 1920, centred.
        Fits(new Rect(-75, -37.5f, 150, 75), button);
        Fits(new Rect(-960, -540, 1920, 1080), background);
        Assert.Equal("Scorea_Panel", score.name);
        Fits(new Rect(-75, -37.5f, 150, 75), score);
        Assert.Equal("Title", title.name);
        Fits(new Rect(-960, -540, 1920, 1080), title);
        NoErrors();
    }
}
