/*
 * Checks first-run defaults, the start screen, the main and settings menus, and Escape and Quit.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstRunShowsTheStartScreenThenTheMenusWithXpAndCoins()
    {
        // With prefs deleted, the menu scene is expected to write lastunlock 1 and language 1,
        // then show 1000 XP and 1 gold.
        Assert.Equal(1, PlayerPrefs.GetInt("lastunlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.True(Shown("StartGame"));
        Assert.False(Shown("MenuSelection"));

        Do("UIManager Menu main");
        Assert.False(Shown("StartGame"));
        Assert.Equal("1000", Text("Xptext"));
        Assert.Equal("1", Text("GoldText"));

        Do("UIManager Menu settings");
        Assert.True(Shown("Settings"));
        Assert.False(Shown("MenuSelection"));
    }

    [Fact]
    public void EscapeOpensTheExitScreenOnlyBeforeTheFirstMenu()
    {
        Do("key Escape");
        Assert.True(Shown("Exit"));
        Assert.False(Shown("StartGame"));
        // Once the main menu has opened, Escape no longer shows Exit; Quit is seen through
        // Host.quit.
        Do("UIManager Menu main", "key Escape");
        Assert.False(Shown("Exit"));
        Do("UIManager Quit");
        Assert.True(Host.quit);
    }
}
