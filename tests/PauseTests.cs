/*
 * Checks that pausing freezes game time and that resume, restart and main menu each set the time
 * scale back to 1. It also checks the showroom's turn rate and that the checkpoint arrow faces its
 * target.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
    [Fact]
    public void PauseStopsTimeAndResumeRestartAndMainMenuStartIt()
    {
        Lesson();
        Do("VehicleController OnAccelDown", "GameManager OnPauseClick");
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("Beltwarning") || Shown("Level1") || Shown("LevelClear"));
        float time = Time.time;
        Do("wait 1");
        // Time.time must not move during a paused second, so the pause has to set the time scale
        // to 0.
        Assert.Equal(time, Time.time);

        Do("GameManager OnResume");
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Do("GameManager OnPauseClick", "GameManager OnRestart", "wait 0.1");
        Assert.True(Shown("Tutorial"));
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Do("GameManager OnPauseClick", "GameManager OnMainMenu", "wait 0.1");
        Assert.True(Shown("StartGame"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheArrowFacesItsTargetAndTheShowroomTurns()
    {
        Do("UIManager Menu vehicles");
        var showroom = GameObject.Find("vehicles").transform;
        float heading = showroom.eulerAngles.y;
        Do("wait 1");
        // The showroom turns 50 degrees per second; the result is taken modulo 360 to match
        // eulerAngles.
        Assert.Equal((heading + 50) % 360, showroom.eulerAngles.y, 1);

        Lesson();
        var arrow = GameObject.Find("Arrow").transform;
        Assert.Equal(0, arrow.eulerAngles.y, 1);
        // Putting Checkpoint1 10 units along +x from the arrow should turn the arrow to 90 degrees
        // within one 0.02 s frame.
        GameObject.Find("Checkpoint1").transform.position = arrow.position + new Vector3(10, 0, 0);
        Do("wait 0.02");
        Assert.Equal(90, arrow.eulerAngles.y, 1);
    }
}
