/*
 * Checks that each settings row shows one option and hides its next or previous button at its
 * ends, and that the Metrics and ModeSelection rows save metric and mode as they step. It also
 * checks the language, free mode and tilt slider, and that texts and sprites change with the
 * language.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
    /// <summary>
    /// The order of this array fixes the order of the index arrays asserted below.
    /// </summary>
    static readonly string[] rows = { "Graphics", "Transmission", "Metrics", "ModeSelection" };

    /// <summary>Whether a row's child (0 its options, 1 next, 2 previous) is shown.</summary>
    static bool Part(string row, int child) => GameObject.Find(row).transform.GetChild(child).gameObject.activeSelf;

    /// <summary>The indices of the row's options that are shown.</summary>
    static int[] Options(string row)
    {
        // The row's first child holds the options; callers use Single, so exactly one option must
        // be active.
        var modes = GameObject.Find(row).transform.GetChild(0);
        return Enumerable.Range(0, modes.childCount).Where(i => modes.GetChild(i).gameObject.activeSelf).ToArray();
    }

    static void StepAll(string step)
    {
        // Three steps per row are enough to reach the far end of every row.
        foreach (var row in rows)
            for (int i = 0; i < 3; i++)
                Do(row + " " + step);
    }

    [Fact]
    public void EachRowStepsAndStopsAtItsEndsAndSavesUnitsAndMode()
    {
        // The saved metric 1 and mode 2 are expected to be overwritten with 0 when settings opens,
        // while Graphics starts on option 1.
        PlayerPrefs.SetInt("metric", 1);
        PlayerPrefs.SetInt("mode", 2);
        Do("UIManager Menu settings");
        Assert.Equal(new[] { 1, 0, 0, 0 }, rows.Select(r => Options(r).Single()));
        Assert.Equal(0, PlayerPrefs.GetInt("metric"));
        Assert.Equal(0, PlayerPrefs.GetInt("mode"));

        StepAll("OnNextMode");
        // Graphics and ModeSelection stop at 2 and Transmission and Metrics at 1, each with its
        // next button hidden.
        Assert.Equal(new[] { 2, 1, 1, 2 }, rows.Select(r => Options(r).Single()));
        Assert.All(rows, r => Assert.False(Part(r, 1)));
        Assert.Equal(1, PlayerPrefs.GetInt("metric"));
        Assert.Equal(2, PlayerPrefs.GetInt("mode"));

        StepAll("OnPreviousMode");
        Assert.Equal(new[] { 0, 0, 0, 0 }, rows.Select(r => Options(r).Single()));
        Assert.All(rows, r => Assert.False(Part(r, 2)));
        Assert.Equal(0, PlayerPrefs.GetInt("metric"));
        Assert.Equal(0, PlayerPrefs.GetInt("mode"));

        // The slider writes _GameConstants.TiltSenstivity, and OnMode 1 saves free as 1.
        Do("UIManager OnLanguageClick 0", "UIManager OnMode 1", "slide Tilt 0.25");
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        Assert.Equal(1, PlayerPrefs.GetInt("free"));
        Assert.Equal(0.25f, _GameConstants.TiltSenstivity);
    }

    [Fact]
    public void TextsAndSpritesFollowTheLanguageWithinAFrame()
    {
        Assert.Equal("PLAY", Text("PlayText"));
        Assert.Equal("logo_english", GameObject.Find("Logo").GetComponent<Image>().sprite.name);
        // Language 0 changes PlayText and the logo sprite within the same Do call.
        Do("UIManager OnLanguageClick 0");
        Assert.Equal("开始", Text("PlayText"));
        Assert.Equal("logo_chinese", GameObject.Find("Logo").GetComponent<Image>().sprite.name);
    }
}
