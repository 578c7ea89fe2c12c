using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new player on the menu scene and types the example's commands.</summary>
public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Host.key = KeyCode.None;
        Host.tilt = new Vector3();
        Host.quit = false;
        Application.LoadLevel(1);
        Host.Frame();
    }

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines)
            Commands.Run(line);
    }

    /// <summary>Loads the lesson, skips the objective and resumes from the level's intro panel.</summary>
    protected static void Lesson(int level = 1) =>
        Do("UIManager OnLevel " + level, "wait 0.1", "GameManager SkipClick", "wait 2.5", "GameManager OnResume");

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>How many of the object's children are shown.</summary>
    protected static int Lit(string name)
    {
        var stars = GameObject.Find(name).transform;
        int lit = 0;
        for (int i = 0; i < stars.childCount; i++)
            lit += stars.GetChild(i).gameObject.activeSelf ? 1 : 0;
        return lit;
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
