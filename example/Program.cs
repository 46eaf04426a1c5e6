// The engine's part for one run of the game: builds the objects of the scenes "Load" and "Start"
// by the names the scripts look up, runs frames of 1/60 s, plays a short mouse input once the
// countdown is over, and prints what the scripts did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// One frame of 1/60 s: sixty calls of Host.Frame add about one second to Time.time, so a
// WaitForSeconds(1) in a coroutine ends after about sixty frames.
const float frame = 1 / 60f;

// Builds the loading bar and its text under Canvas; Host.Make reuses a root or child that already
// has the name, so calling it again makes no second Canvas.
static void Canvas()
{
    Host.Make("Canvas").AddComponent<Loader>();
    Host.Make("Canvas/PanelContainer/SceneLoader/LoadingBar").AddComponent<Image>();
    Host.Make("Canvas/PanelContainer/SceneLoader/Text").AddComponent<Text>();
}

static void Show(string gesture)
{
    Console.WriteLine($"{gesture}: plates Y angle {GameObject.Find("Hanoi/Plates").transform.localEulerAngles.y}, camera at {Camera.main.transform.position}");
}

Host.Register("Load", Canvas);
Host.Register("Start", () =>
{
    Canvas();
    Host.Make("Canvas").AddComponent<UIEvent>();
    Host.Make("Canvas/PanelContainer/CountDown/Text").AddComponent<Text>();
    // The count-down panel starts inactive, so GameObject.Find can't reach its text, and the
    // lookup below goes through Canvas's transform.Find, which also sees inactive children.
    Host.Make("Canvas/PanelContainer/CountDown").SetActive(false);
    Host.Make("Hanoi/Plates");
    GameObject camera = Host.Make("Main Camera");
    camera.AddComponent<Camera>();
    camera.transform.position = new Vector3(0, 4.5f, -10);
    CameraControl control = camera.AddComponent<CameraControl>();
    control.TargetPoint = new Vector3(0, 1, 0);
    control.MaxY = 8;
});

Host.Load("Load");
Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
Text loading = GameObject.Find("Canvas/PanelContainer/SceneLoader/Text").GetComponent<Text>();
string shown = null;
while (SceneManager.GetActiveScene().name == "Load")
{
    Host.Frame(frame);
    // The null check uses Object's ==, which is also true for a Text destroyed when the scene
    // changes; only a changed text is printed.
    if (loading != null && loading.text != shown) Console.WriteLine("loading: " + (shown = loading.text));
}
Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
Console.WriteLine("music: " + BGMControl.BGM.clip.name + " on " + BGMControl.BGM.gameObject.name);

Text count = GameObject.Find("Canvas").transform.Find("PanelContainer/CountDown/Text").GetComponent<Text>();
while (GameObject.Find("Canvas").GetComponent<UIEvent>().PrepareCountDownNumber > 0)
{
    if (count.text != shown) Console.WriteLine("countdown: " + (shown = count.text));
    Host.Frame(frame);
}
Console.WriteLine("countdown over, panel shown: " + count.transform.parent.gameObject.activeSelf);

// Button down, move and button up each take their own frame, since Host.Frame clears the button
// and scroll events after the frame that saw them.
Host.SetInput(new Vector3(100, 100, 0), down: true);
Host.Frame(frame);
Host.SetInput(new Vector3(140, 60, 0));
Host.Frame(frame);
Host.SetInput(new Vector3(140, 60, 0), up: true);
Host.Frame(frame);
Show("drag right 40 px and down 40 px");
Host.SetInput(new Vector3(140, 60, 0), scroll: 1);
Host.Frame(frame);
Show("scroll 1");
Console.WriteLine("music: " + BGMControl.BGM.clip.name + (BGMControl.BGM.isPlaying ? " playing" : " stopped"));
return 0;
