/*
 * Drives the dashboard through Play's commands and checks which indicator, beam, engine and belt
 * objects exist afterwards, with waits timing each check inside a blink phase.
 */
using Xunit;

public class DashboardTests : Play
{
    /// <summary>
    /// True when at least one named object is found, so Assert.False on it means none of them are
    /// shown.
    /// </summary>
    static bool AnyShown(params string[] names) => System.Array.Exists(names, Shown);

    [Fact]
    public void BlinkersAndHazardsBlinkAndCancelEachOther()
    {
        Lesson();
        // Checks at 0.3, 0.7 and 1.2 s after the press expect the left blinker lit, then unlit
        // with LeftOff shown, then lit again.
        Do("VehicleController OnLeftIndicator", "wait 0.3");
        Assert.True(Shown("LeftIndicators") && Shown("LeftOn"));
        Do("wait 0.4");
        Assert.False(AnyShown("LeftIndicators", "LeftOn"));
        Assert.True(Shown("LeftOff"));
        Do("wait 0.5");
        Assert.True(Shown("LeftIndicators") && Shown("LeftOn"));

        // Switching to the right blinker is expected to clear the left one.
        Do("VehicleController OnRightIndicator", "wait 0.3");
        Assert.True(Shown("RightIndicators") && Shown("RightOn"));
        Assert.False(AnyShown("LeftIndicators", "LeftOn"));
        // Hazards clicked while a blinker is running are expected to stay off.
        Do("VehicleController OnWarningClick");
        Assert.False(Shown("WarningOn"));

        // The right blinker is turned off first, so the hazard click then flashes both sides
        // without either side's own On mark.
        Do("VehicleController OnRightIndicator", "VehicleController OnWarningClick", "wait 0.3");
        Assert.True(Shown("WarningOn") && Shown("LeftIndicators") && Shown("RightIndicators"));
        Assert.False(AnyShown("LeftOn", "RightOn"));
        Do("wait 0.4");
        Assert.False(AnyShown("WarningOn", "LeftIndicators", "RightIndicators"));
        Do("wait 0.4");
        Assert.True(Shown("WarningOn"));
        // A second hazard click stops the flashing and leaves WarningOff shown.
        Do("VehicleController OnWarningClick", "wait 1");
        Assert.False(AnyShown("WarningOn", "LeftIndicators", "RightIndicators"));
        Assert.True(Shown("WarningOff"));
    }

    [Fact]
    public void BeamsAreExclusiveTheEngineSwapsItsButtonsAndTheBeltFastens()
    {
        Lesson();
        Do("VehicleController OnHighBeam", "VehicleController OnLowBeam");
        Assert.True(Shown("High") && Shown("HighOn"));
        Assert.False(AnyShown("Low", "LowOn"));
        Do("VehicleController OnHighBeam", "VehicleController OnLowBeam");
        Assert.True(Shown("Low") && Shown("LowOn"));
        Assert.False(AnyShown("High", "HighOn"));

        Do("VehicleController OnEngineStart");
        Assert.True(Shown("stopButton"));
        Assert.False(Shown("startButton"));
        Do("VehicleController OnEngineStop");
        Assert.True(Shown("startButton"));
        Assert.False(Shown("stopButton"));

        Do("VehicleController OnSeatBeltClick");
        Assert.True(Shown("BeltOk"));
        Assert.False(Shown("Belt"));
    }
}
