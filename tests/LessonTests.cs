/*
 * Loads lessons through the menu and checks where the chosen car is placed. It also checks how the
 * intro, objective and level panels follow each other while time stops and starts, and how crashes
 * lead to a failed lesson that saves its result.
 */
using EVP;
using UnityEngine;
using Xunit;

public class LessonTests : Play
{
    [Fact]
    public void TheChosenCarStartsAtTheLevelThenTheObjectiveAndTheIntroShow()
    {
        // VehicleId 2 is expected to bring up the object v3 and hide v1.
        PlayerPrefs.SetInt("VehicleId", 2);
        // A lastunlock of 3 lets level 3 open.
        PlayerPrefs.SetInt("lastunlock", 3);
        Do("UIManager OnLevel 3", "wait 1");
        var car = GameObject.Find("v3");
        Assert.False(Shown("v1"));
        Assert.Equal(new Vector3(-760.7f, -4.1f, 741.3f), car.transform.position);
        Assert.Equal(270, car.transform.eulerAngles.y);
        Assert.Same(car.transform, GameObject.Find("Main Camera").GetComponent<VehicleCameraController>().target);
        Assert.Same(car.GetComponent<VehicleController>(), GameObject.Find("MainController").GetComponent<VehicleStandardInput>().target);
        Assert.StartsWith("You ", Text("TutorialText"));

        Do("GameManager SkipClick");
        Assert.Equal(_GameConstants.ObjectiveText1, Text("TutorialText"));
        Assert.False(Shown("skipButton"));
        // 2.5 s after the skip, the level's intro panel replaces the tutorial with Time.timeScale
        // at 0; Lesson relies on this before it calls OnResume.
        Do("wait 2.5");
        Assert.True(Shown("Level3"));
        Assert.False(Shown("Tutorial"));
        Assert.Equal(0, Time.timeScale);

        Do("GameManager OnResume");
        Assert.True(Shown("Controllers"));
        Assert.False(Shown("Level3"));
        float time = Time.time;
        Do("wait 1");
        // After resuming, one second of waiting moves Time.time by one second, within two
        // decimals.
        Assert.Equal(time + 1, Time.time, 2);
    }

    [Fact]
    public void CrashesAtSpeedFailTheLessonUnlessTheCarIsReset()
    {
        Lesson();
        Assert.Equal(100, _GameConstants.heatlh);
        Do("VehicleController OnAccelDown");
        // Three crashes 5 s apart at full throttle are followed by ResetVehicle, which is expected
        // to restore heatlh to 100. After that, three more crashes leave the lesson running and a
        // fourth fails it.
        for (int i = 0; i < 3; i++)
            Do("wait 5", "crash");
        Do("VehicleController ResetVehicle");
        Assert.Equal(100, _GameConstants.heatlh);
        for (int i = 0; i < 3; i++)
            Do("wait 5", "crash");
        Assert.False(Shown("LevelFailed"));
        Do("wait 5", "crash", "wait 0.1");

        Assert.True(Shown("LevelFailed"));
        Assert.False(Shown("LevelClear"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(_GameConstants.ShowTime(), Text("timetext"));
        // The failed panel shows -100 and one mistake, from throttling without the belt. The saved
        // XP stays at its starting 1000, lastunlock stays 1, and no score1 is written.
        Assert.Equal("-100", Text("Xptext"));
        Assert.Equal("1", Text("Mistakestext"));
        Assert.Equal(1000, PlayerPrefs.GetInt("XP"));
        Assert.Equal(1, PlayerPrefs.GetInt("lastunlock"));
        Assert.False(PlayerPrefs.HasKey("score1"));

        // Restart reloads the lesson at its tutorial, and main menu returns to the start screen.
        Do("GameManager OnRestart", "wait 0.1");
        Assert.True(Shown("Tutorial"));
        Assert.False(Shown("LevelFailed"));
        Do("GameManager OnMainMenu", "wait 0.1");
        Assert.True(Shown("StartGame"));
    }
}
