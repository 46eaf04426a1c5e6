using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What each test starts from: a freshly loaded empty scene, and the objects of "Start".
/// </summary>
static class Stage
{
    public static void Fresh()
    {
        Host.Load("Test");
        Main.PanelIsVisible = Main.RollLocked = Main.CameraReseting = false;
    }

    public static void Frames(int count, float deltaTime = 1 / 60f)
    {
        for (int i = 0; i < count; i++) Host.Frame(deltaTime);
    }

    /// <summary>
    /// The Canvas with UIEvent and its hidden countdown, Hanoi/Plates and the main camera.
    /// </summary>
    public static UIEvent StartScene()
    {
        Fresh();
        UIEvent ui = Host.Make("Canvas").AddComponent<UIEvent>();
        Host.Make("Canvas/PanelContainer/CountDown/Text").AddComponent<UnityEngine.UI.Text>();
        Host.Make("Canvas/PanelContainer/CountDown").SetActive(false);
        Host.Make("Hanoi/Plates");
        GameObject camera = Host.Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 4.5f, -10);
        CameraControl control = camera.AddComponent<CameraControl>();
        control.TargetPoint = new Vector3(0, 1, 0);
        control.MaxY = 8;
        return ui;
    }

    /// <summary>
    /// A mouse drag from one point to another: pressed, moved, released.
    /// </summary>
    public static void Drag(Vector3 from, Vector3 to, bool overUI = false)
    {
        Host.SetInput(from, down: true, overUI: overUI);
        Host.Frame(1 / 60f);
        Host.SetInput(to, overUI: overUI);
        Host.Frame(1 / 60f);
        Host.SetInput(to, up: true, overUI: overUI);
        Host.Frame(1 / 60f);
    }

    public static Vector3 CameraPosition { get { return Camera.main.transform.position; } }
    public static float PlatesAngle { get { return GameObject.Find("Hanoi/Plates").transform.localEulerAngles.y; } }
}
