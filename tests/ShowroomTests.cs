using UnityEngine;
using Xunit;

public class ShowroomTests : Play
{
    static void Stats(string power, string torque, string colour, string weight, string unlock)
    {
        Assert.Equal(new[] { power, torque, colour, weight, unlock },
            new[] { Text("PowerText"), Text("Torquetext"), Text("Tractiontext"), Text("WeightText"), Text("Unlocktext") });
    }

    [Fact]
    public void BrowsingShowsEachVehicleAndAnOwnedOneIsTheChoice()
    {
        PlayerPrefs.SetInt("car2", 1);
        Do("UIManager Menu vehicles");
        Stats("300 HP", "407 NM", "BLUE", "1700 KG", "UNLOCKED");
        Assert.False(Shown("PreviousVehicle"));
        Assert.True(Shown("Vehicle1") && Shown("SelectButton"));

        Do("VehicleSelection OnNextVehicle");
        Stats("250 HP", "300 NM", "RED", "2000 KG", "5000 XP");
        Assert.True(Shown("BuyButton") && Shown("Vehicle2"));
        Assert.False(Shown("SelectButton") || Shown("Vehicle1"));
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleId"));

        Do("VehicleSelection OnNextVehicle");
        Assert.Equal("UNLOCKED", Text("Unlocktext"));
        Assert.True(Shown("SelectButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleId"));
        Do("VehicleSelection OnPreviousVehicle", "VehicleSelection OnPreviousVehicle");
        Assert.True(Shown("SelectButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleId"));

        for (int i = 0; i < 4; i++)
            Do("VehicleSelection OnNextVehicle");
        Stats("400 HP", "400 NM", "BROWN", "1400 KG", "50 coins");
        Assert.False(Shown("NextVehicle"));
        PlayerPrefs.SetInt("language", 0);
        Do("VehicleSelection OnPreviousVehicle");
        Stats("350 HP", "400 NM", "浅蓝", "1550 KG", "15000");
    }
}
