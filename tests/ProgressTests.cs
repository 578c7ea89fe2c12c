/*
 * Drives lessons through their checkpoints and checks the level-clear panel, the XP it adds, the
 * unlock and best score it saves, and where the next-level button leads.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : Play
{
    /// <summary>The level-clear panel's score and stars, and the progress saved with it.</summary>
    static void Cleared(int score, int stars, int xp, int lastunlock, string bestKey, int best)
    {
        Assert.True(Shown("LevelClear"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(score.ToString(), Text("Xptext"));
        Assert.Equal(stars, Lit("Stars"));
        // xp is the saved total: the starting 1000 plus this run's score, so a score of 600 gives
        // 1600.
        Assert.Equal(xp, PlayerPrefs.GetInt("XP"));
        Assert.Equal(lastunlock, PlayerPrefs.GetInt("lastunlock"));
        Assert.Equal(best, PlayerPrefs.GetInt(bestKey));
    }

    [Fact]
    public void ThreeCheckpointsClearTheLevelAndUnlockTheNext()
    {
        Lesson();
        // Leaving Checkpoint1 before entering 2 and 3 is expected not to clear the level; entering
        // Checkpoint1 again then clears it.
        Do("VehicleController OnSeatBeltClick", "enter Checkpoint1", "leave Checkpoint1", "enter Checkpoint2", "enter Checkpoint3");
        Assert.False(Shown("LevelClear"));
        Do("enter Checkpoint1");
        // With the belt fastened, the score of 600 lights two stars, unlocks level 2 and is saved
        // as score1.
        Cleared(600, 2, 1600, 2, "score1", 600);
        Assert.Equal("0", Text("Mistakestext"));

        Do("GameManager OnNextLevel", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(Shown("Tutorial"));
    }

    [Fact]
    public void AReplayedEarlierLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("lastunlock", 3);
        Lesson(2);
        Do("VehicleController OnSeatBeltClick", "enter Checkpoint1", "enter Checkpoint2", "enter Checkpoint3");
        // Clearing level 2 while lastunlock is 3 leaves lastunlock at 3.
        Cleared(600, 2, 1600, 3, "score2", 600);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestAndTheLastLevelLeadsToTheMenu()
    {
        PlayerPrefs.SetInt("lastunlock", 6);
        PlayerPrefs.SetInt("score6", 700);
        Lesson(6);
        // Throttling without the belt lowers the score to 400 and one star, while the saved best
        // of 700 is kept.
        Do("VehicleController OnAccelDown", "enter Checkpoint1", "enter Checkpoint2", "enter Checkpoint3");
        Cleared(400, 1, 1400, 6, "score6", 700);

        // After the last level, next level leads back to the start screen.
        Do("GameManager OnNextLevel", "wait 0.1");
        Assert.True(Shown("StartGame"));
    }
}
