/*
 * Checks that throttle, brake, handbrake, reverse and reset change the speed of the car found as
 * v1, and that the speed text and needle follow that speed in MPH or KPH.
 */
using EVP;
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
    /// <summary>
    /// This is a property, so it finds the object again on each access and follows whichever scene
    /// is loaded.
    /// </summary>
    static VehicleController Car => GameObject.Find("v1").GetComponent<VehicleController>();

    [Fact]
    public void ThrottleBrakesAndGearsShowOnTheMeter()
    {
        Lesson();
        Do("VehicleController OnSeatBeltClick", "VehicleController OnAccelDown", "wait 2");
        Assert.True(Car.speed > 10);
        // The text is the floored speed times 3: a speed of 12.4 reads "36 MPH", and the needle
        // sits at 360 - 12 = 348 degrees.
        Assert.Equal(Mathf.Floor(Car.speed) * 3 + " MPH", Text("speedText"));
        Assert.Equal(360 - Mathf.Floor(Car.speed), GameObject.Find("Needle").transform.eulerAngles.z, 3);
        Assert.Equal(_GameConstants.ShowTime(), Text("TimeText"));
        // With the belt fastened before the throttle, the XP text reads 100.
        Assert.Equal("100 XP", Text("XpText"));

        Do("VehicleController OnAccelUp", "VehicleController breakDown 1", "wait 2");
        Assert.Equal("0 MPH", Text("speedText"));
        Do("VehicleController breakDown 0", "VehicleController OnAccelDown", "wait 1", "VehicleController OnAccelUp",
            "VehicleController Handbrake 1", "wait 2");
        Assert.Equal("0 MPH", Text("speedText"));

        // With metric set, the throttle after OnToggleClick is expected to drive backwards. The
        // text is the floored speed times -4: a speed of -2.3 floors to -3 and reads "12 KPH".
        PlayerPrefs.SetInt("metric", 1);
        Do("VehicleController Handbrake 0", "VehicleController OnToggleClick", "VehicleController OnAccelDown", "wait 1");
        Assert.True(Car.speed < -1);
        Assert.Equal(Mathf.Floor(Car.speed) * -4 + " KPH", Text("speedText"));
        Do("VehicleController OnAccelUp", "VehicleController ResetVehicle");
        Assert.Equal(0, Car.speed);
    }

    [Fact]
    public void TiltSteersInModeOneOnlyScaledByTheSlider()
    {
        // Steps the mode row once and sets the tilt slider to 0.5 before the lesson, which then
        // hides Steer and LF.
        Do("UIManager Menu settings", "ModeSelection OnNextMode", "slide Tilt 0.5");
        Lesson();
        Assert.False(Shown("Steer") || Shown("LF"));
        // Full tilt, scaled by the slider, gives a steer input of 0.5 and turns the car.
        Do("tilt 1", "VehicleController OnAccelDown", "wait 1");
        Assert.Equal(0.5f, Car.steerInput);
        Assert.NotEqual(0, Car.transform.eulerAngles.y);

        // Opening settings again puts the mode row back at its first option. Tilt is still 1 but
        // is ignored, and the car keeps heading 0.
        Do("GameManager OnMainMenu", "wait 0.1", "UIManager Menu settings", "UIManager Menu levels");
        Lesson();
        Assert.True(Shown("Steer"));
        Assert.False(Shown("LF"));
        Do("VehicleController OnAccelDown", "wait 1");
        Assert.Equal(0, Car.transform.eulerAngles.y);
    }
}
