/*
 * Checks how the lesson scores blinker use at its periodic check and the seat belt against the
 * throttle, and that free mode scores nothing. It reads _GameConstants.score and Mistakes
 * directly.
 */
using Xunit;

public class ScoringTests : Play
{
    /// <summary>Runs frames until the blinker check, every 4 s, shows its next message.</summary>
    static void NextCheck()
    {
        // First waits out any message still shown, then waits for the next one, each loop capped
        // at 300 frames of 0.02 s, or 6 s.
        for (int i = 0; i < 300 && Shown("IndicatorsWarning"); i++)
            Do("wait 0.02");
        for (int i = 0; i < 300 && !Shown("IndicatorsWarning"); i++)
            Do("wait 0.02");
    }

    [Fact]
    public void TurnsScoreTheBlinkerOfTheirSideAndNotHazards()
    {
        const string wrong = "Wrong Blinker useage -30 XP", good = "Good Blinker useage +30 XP";
        Lesson();
        // Each row builds on the state left by the rows before it. Steering right without a
        // blinker costs 30 and a mistake, and the right blinker earns it back. Steering left with
        // the right blinker on costs 30, and the left blinker earns it back. The last row turns
        // the left blinker off so the hazard click takes effect, and hazards count as wrong.
        foreach (var (taps, score, mistakes, message) in new[] {
            ("VehicleController OnRightDown", -30, 1, wrong),
            ("VehicleController OnRightIndicator", 0, 1, good),
            ("VehicleController OnleftDown", -30, 2, wrong),
            ("VehicleController OnLeftIndicator", 0, 2, good),
            ("VehicleController OnLeftIndicator;VehicleController OnWarningClick", -30, 3, wrong) })
        {
            // Rows joined with ';' are split into separate commands.
            Do(taps.Split(';'));
            NextCheck();
            Assert.Equal(score, _GameConstants.score);
            Assert.Equal(mistakes, _GameConstants.Mistakes);
            Assert.Equal(message, Text("IndicatorsWarning"));
        }

        // Restarted while still steering left: the new lesson's first check reads the new car.
        Do("GameManager OnPauseClick", "GameManager OnRestart", "wait 1");
        // After the restart the message is gone and score and Mistakes are back at 0.
        Assert.False(Shown("IndicatorsWarning"));
        Assert.Equal(0, _GameConstants.score);
        Assert.Equal(0, _GameConstants.Mistakes);
    }

    [Fact]
    public void ThrottleWithoutTheBeltCostsOnceAndTheBeltPaysOnce()
    {
        Lesson();
        Do("VehicleController OnAccelDown");
        // The first throttle without the belt costs 100 and one mistake. The next press only
        // repeats the message, without the XP.
        Assert.Equal(-100, _GameConstants.score);
        Assert.Equal(1, _GameConstants.Mistakes);
        Assert.Equal("You don't use Seat Belt -100 XP. Press button to wear.", Text("Beltwarning"));
        Do("VehicleController OnAccelUp", "VehicleController OnAccelDown");
        Assert.Equal(-100, _GameConstants.score);
        Assert.Equal("You don't use Seat Belt. Press button to wear.", Text("Beltwarning"));
        // Of the two belt clicks only one pays the 100, which brings the score to 0; the message
        // is gone after 2.1 s.
        Do("VehicleController OnSeatBeltClick", "VehicleController OnSeatBeltClick");
        Assert.Equal(0, _GameConstants.score);
        Assert.Equal("Seatbelt used +100 XP", Text("Beltwarning"));
        Do("wait 2.1");
        Assert.False(Shown("Beltwarning"));
    }

    [Fact]
    public void FreeModeScoresNothing()
    {
        // OnMode 1 saves free as 1, as SettingsTests checks.
        Do("UIManager OnMode 1");
        Lesson();
        Do("VehicleController OnAccelDown", "VehicleController OnRightDown", "wait 5", "VehicleController OnSeatBeltClick");
        Assert.Equal(0, _GameConstants.score);
        Assert.False(Shown("Beltwarning") || Shown("IndicatorsWarning"));
    }
}
