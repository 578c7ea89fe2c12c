/*
 * Pages through the showroom and checks each vehicle's stat texts, lock state and buttons, and
 * which owned vehicle becomes VehicleId. It also checks buying with XP, including the refusal
 * dialog and how long it stays.
 */
using UnityEngine;
using Xunit;

public class ShowroomTests : Play
{
    /// <summary>
    /// Compares all five texts as one array so a failure shows the whole row; the colour is read
    /// from Tractiontext.
    /// </summary>
    static void Stats(string power, string torque, string colour, string weight, string unlock)
    {
        Assert.Equal(new[] { power, torque, colour, weight, unlock },
            new[] { Text("PowerText"), Text("Torquetext"), Text("Tractiontext"), Text("WeightText"), Text("Unlocktext") });
    }

    [Fact]
    public void BrowsingShowsEachVehicleAndAnOwnedOneIsTheChoice()
    {
        // Owning car2 unlocks the third vehicle; the first shows UNLOCKED without any key.
        PlayerPrefs.SetInt("car2", 1);
        Do("UIManager Menu vehicles");
        Stats("300 HP", "407 NM", "BLUE", "1700 KG", "UNLOCKED");
        Assert.False(Shown("PreviousVehicle"));
        Assert.True(Shown("Vehicle1") && Shown("SelectButton"));

        Do("VehicleSelection OnNextVehicle");
        Stats("250 HP", "300 NM", "RED", "2000 KG", "5000 XP");
        Assert.True(Shown("BuyButton") && Shown("Vehicle2"));
        Assert.False(Shown("SelectButton") || Shown("Vehicle1"));
        // Paging onto a locked vehicle leaves VehicleId at the last owned one, 0.
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleId"));

        Do("VehicleSelection OnNextVehicle");
        Assert.Equal("UNLOCKED", Text("Unlocktext"));
        Assert.True(Shown("SelectButton"));
        // Paging onto an owned vehicle selects it, so car2 gives VehicleId 2.
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleId"));
        Do("VehicleSelection OnPreviousVehicle", "VehicleSelection OnPreviousVehicle");
        Assert.True(Shown("SelectButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleId"));

        // Four steps from the first vehicle reach the fifth, which hides NextVehicle and costs 50
        // coins.
        for (int i = 0; i < 4; i++)
            Do("VehicleSelection OnNextVehicle");
        Stats("400 HP", "400 NM", "BROWN", "1400 KG", "50 coins");
        Assert.False(Shown("NextVehicle"));
        // The language is read when the page changes, so the fourth vehicle shows its colour in
        // Chinese and its price as a bare number.
        PlayerPrefs.SetInt("language", 0);
        Do("VehicleSelection OnPreviousVehicle");
        Stats("350 HP", "400 NM", "浅蓝", "1550 KG", "15000");
    }

    [Fact]
    public void BuyingTakesTheXpAndTooLittleShowsTheRefusalForThreeSeconds()
    {
        PlayerPrefs.SetInt("XP", 6000);
        // OnRestart picks up the 6000 XP. Buying the second vehicle for 5000 leaves 1000, saves
        // car1 and selects it.
        Do("UIManager OnRestart", "UIManager Menu vehicles", "VehicleSelection OnNextVehicle", "VehicleSelection OnBuyClick");
        Assert.True(Shown("SufficientBuy"));
        Assert.Equal("5000 XP", Text("BuyText"));
        Assert.False(Shown("InActive1") || Shown("InActive2"));
        Do("VehicleSelection BuyButton");
        Assert.Equal(1000, _GameConstants.TotalXps);
        Assert.Equal(1000, PlayerPrefs.GetInt("XP"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleId"));
        Assert.True(Shown("SelectButton"));
        Assert.False(Shown("SufficientBuy"));

        // 1000 XP is too little for the third vehicle, so BuyDialog shows instead and nothing is
        // spent.
        Do("VehicleSelection OnNextVehicle", "VehicleSelection OnBuyClick", "VehicleSelection BuyButton");
        Assert.True(Shown("BuyDialog"));
        Assert.False(Shown("SufficientBuy"));
        Assert.Equal(1000, _GameConstants.TotalXps);
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        // Shown at 2.9 s and gone by 3.1 s, the dialog lasts about three seconds; after it both
        // InActive objects show.
        Do("wait 2.9");
        Assert.True(Shown("BuyDialog"));
        Do("wait 0.2");
        Assert.False(Shown("BuyDialog"));
        Assert.True(Shown("InActive1") && Shown("InActive2"));

        // Cancelling the buy panel closes it and leaves the InActive objects shown.
        Do("VehicleSelection OnBuyClick", "VehicleSelection Buycancel");
        Assert.False(Shown("SufficientBuy"));
        Assert.True(Shown("InActive1") && Shown("InActive2"));
    }
}
