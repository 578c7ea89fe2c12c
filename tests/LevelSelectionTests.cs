/*
 * Seeds lastunlock and saved scores, then checks the level menu's locks, star counts and level
 * loading.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectionTests : Play
{
    [Fact]
    public void LocksAndStarsFollowTheSavedProgress()
    {
        PlayerPrefs.SetInt("lastunlock", 4);
        // With lastunlock 4, only levels 5 and 6 are locked. Scores of 0 and -20 light no star,
        // 499 lights one, 500 and 699 two, and 700 three.
        int[] scores = { 0, 499, 500, 699, 700, -20 };
        for (int i = 0; i < 6; i++)
            PlayerPrefs.SetInt("score" + (i + 1), scores[i]);
        Do("UIManager OnRestart", "UIManager Menu levels");
        Assert.Equal(new[] { false, false, false, false, true, true }, Enumerable.Range(1, 6).Select(i => Shown("Lock" + i)));
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 0 }, Enumerable.Range(1, 6).Select(i => Lit("Stars" + i)));
    }

    [Fact]
    public void ALockedLevelShowsTheDialogueAndAnUnlockedOneLoadsTheLesson()
    {
        PlayerPrefs.SetInt("lastunlock", 4);
        Do("UIManager Menu levels", "UIManager OnLevel 5");
        Assert.True(Shown("UnlockDialogue"));
        Do("UIManager OnOkUnlockDialogue");
        Assert.False(Shown("UnlockDialogue"));

        // An unlocked level saves its number under level and loads build index 2 at the tutorial.
        Do("UIManager OnLevel 4", "wait 0.1");
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("Tutorial"));
    }
}
