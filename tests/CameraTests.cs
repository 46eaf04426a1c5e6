/*
 * Runs the scene Start through Stage and checks how drags, scrolling and two-touch pinches turn
 * the plates and move the camera, the Y and Z limits the camera keeps, and the cases where input
 * is ignored: the countdown, the Main flags and a pointer over UI.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// The scene "Start" after its countdown of three seconds.
    /// </summary>
    private static void Ready()
    {
        Stage.StartScene();
        Stage.Frames(200);
    }

    [Fact]
    public void CountdownShowsThreeTwoOneThenHidesAndHoldsInputBack()
    {
        UIEvent ui = Stage.StartScene();
        Transform panel = GameObject.Find("Canvas").transform.Find("PanelContainer/CountDown");
        Stage.Frames(1);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("3", panel.Find("Text").GetComponent<Text>().text);
        // A drag while the countdown runs must leave the plates where they are.
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(100, 0, 0));
        Assert.Equal(0, Stage.PlatesAngle);
        Stage.Frames(60);
        Assert.Equal("2", panel.Find("Text").GetComponent<Text>().text);
        Stage.Frames(60);
        Assert.Equal("1", panel.Find("Text").GetComponent<Text>().text);
        Assert.True(panel.gameObject.activeSelf);
        Stage.Frames(60);
        Assert.Equal(0, ui.PrepareCountDownNumber);
        Assert.False(panel.gameObject.activeSelf);
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(100, 0, 0));
        // After the countdown, the same 100 px drag to the right turns the plates by -50 degrees.
        Assert.Equal(-50, Stage.PlatesAngle);
    }

    [Fact]
    public void DragSpinsPlatesAndMovesCameraScrollAndPinchZoom()
    {
        Ready();
        Stage.Drag(new Vector3(100, 100, 0), new Vector3(140, 60, 0));
        // 40 px right gives -20, the same half degree per pixel as above, and 40 px down raises
        // the camera from 4.5 to 5.5.
        Assert.Equal(-20, Stage.PlatesAngle, 3);
        Assert.Equal(5.5f, Stage.CameraPosition.y, 3);
        // LookAt from (0, 5.5, -10) toward the target (0, 1, 0) gives a pitch of atan(4.5 / 10),
        // about 24.2 degrees.
        Assert.Equal(24.2f, Camera.main.transform.localEulerAngles.x, 1);
        Host.SetInput(new Vector3(140, 60, 0), scroll: 1);
        Stage.Frames(1);
        Assert.Equal(-9, Stage.CameraPosition.z, 3);
        Touch first = new Touch { rawPosition = new Vector2(0, 0), position = new Vector2(0, 0) };
        Touch second = new Touch { rawPosition = new Vector2(200, 0), position = new Vector2(300, 0) };
        // The gap between the touches grows from 200 to 300 px, an outward pinch, which moves the
        // camera from -9 to -8.9 on z.
        Host.SetInput(Vector3.zero, false, false, 0, true, first, second);
        Stage.Frames(1);
        Assert.Equal(-8.9f, Stage.CameraPosition.z, 3);
    }

    [Fact]
    public void CameraIsHeldBetweenTargetAndMaxYAndBetweenNearAndFarZ()
    {
        Ready();
        // A long drag up would take the camera below the target's Y of 1, so it is held at 1; the
        // drag back stops at MaxY 8.
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(0, 1000, 0));
        Assert.Equal(1, Stage.CameraPosition.y);
        Stage.Drag(new Vector3(0, 1000, 0), new Vector3(0, 0, 0));
        Assert.Equal(8, Stage.CameraPosition.y);
        Host.SetInput(Vector3.zero, scroll: 100);
        Stage.Frames(1);
        Assert.Equal(-3, Stage.CameraPosition.z);
        Host.SetInput(Vector3.zero, scroll: -100);
        Stage.Frames(1);
        Assert.Equal(-15, Stage.CameraPosition.z);
        // The far limit follows the saved level: -15 before, and -50 once CurrentLevel is 64.
        PlayerData.Instance.CurrentLevel = 64;
        Host.SetInput(Vector3.zero, scroll: -100);
        Stage.Frames(1);
        Assert.Equal(-50, Stage.CameraPosition.z);
    }

    [Fact]
    public void NothingMovesWhilePanelShownRollLockedOrPointerOverUI()
    {
        Ready();
        Main.PanelIsVisible = true;
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(100, 100, 0));
        Main.PanelIsVisible = false;
        // These flags are static and outlive the scene, so each is set back before the next drag.
        Main.RollLocked = true;
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(100, 100, 0));
        Main.RollLocked = false;
        Stage.Drag(new Vector3(0, 0, 0), new Vector3(100, 100, 0), overUI: true);
        Assert.Equal(0, Stage.PlatesAngle);
        Assert.Equal(4.5f, Stage.CameraPosition.y);
        // The button is pressed off UI and released over UI; the move after it must not turn the
        // plates.
        Host.SetInput(new Vector3(0, 0, 0), down: true);
        Stage.Frames(1);
        Host.SetInput(new Vector3(0, 0, 0), up: true, overUI: true);
        Stage.Frames(1);
        Host.SetInput(new Vector3(100, 0, 0));
        Stage.Frames(1);
        Assert.Equal(0, Stage.PlatesAngle);
    }
}
