/*
 * Drives the tower view each frame from mouse and touch input. A two-finger pinch or the mouse
 * wheel moves the camera along z, and a single-pointer drag rotates the Plates object about y
 * while moving the camera up or down between TargetPoint.y and MaxY; the camera keeps looking at
 * TargetPoint. Input is read only when no panel is shown, rolling is not locked and the countdown
 * held by UIEvent has reached zero, and the camera's depth is then clamped between -3 and a limit
 * that grows with PlayerData's current level.
 */
using UnityEngine;
using SuperLibrary;
using SuperLibrary.ToolKit.Unity;
using System.Linq;
using UnityEngine.EventSystems;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// Static, so the drag state is shared by every instance and can be read by other code without
    /// a reference.
    /// </summary>
    public static bool inPress = false;

    public Vector3 TargetPoint;

    public float MaxY;

    public float InchingCheck;

    private UIEvent UIEventScript;
    private GameObject Plates;
    // Use this for initialization
    void Start()
    {
        UIEventScript = GameObject.Find("Canvas").GetComponent<UIEvent>();
        Plates = GameObject.Find("Hanoi/Plates");
    }

    private Vector3 prevMousePos;
    // Update is called once per frame
    void Update()
    {
        // Returning here also skips the LookAt and the countdown panel call for this frame.
        if (Main.PanelIsVisible || Main.RollLocked) return;

        if (UIEventScript.PrepareCountDownNumber <= 0)
        {
            InputAnalysis();
        }
        Camera.main.transform.LookAt(TargetPoint);

        if (!Main.CameraReseting)
        {
            UIEventScript.ShowCountDownPanel();
        }
    }

    private void Reseting()
    {
        SuperLibrary.ToolKit.Unity.Tween.Let(Camera.main.gameObject)
                                        .PositionTo(SuperLibrary.ToolKit.Unity.Tween.AxisType.All,
                                         new Vector3(Camera.main.transform.position.x, 4.5f, -10))
                                        .TakeTime(1)
                                        .Ease(SuperLibrary.ToolKit.Unity.Tween.EaseType.Linear)
                                        .ValueIsTarget(true)
                                        .LaterProcess();
        SuperLibrary.ToolKit.Unity.Tween.Launch(Camera.main.gameObject);
        Debug.Log("RRRRRRRRRRRR");
    }
    private void InputAnalysis()
    {
        if (Input.touchCount > 1)
        {
            //判断不允许旋转了
            inPress = false;
            SuperDebug.Log4GUI(SuperDebug.Info("Position[0]", Input.touches[0].position), SuperDebug.Info("Position[1]", Input.touches[1].position));
            SuperDebug.Log4GUI(SuperDebug.Info("RawPosition[0]", Input.touches[0].rawPosition), SuperDebug.Info("RawPosition[1]", Input.touches[1].rawPosition));
            SuperDebug.Log4GUI(SuperDebug.Info("deltaPosition[0]", Input.touches[0].deltaPosition), SuperDebug.Info("deltaPosition[1]", Input.touches[1].deltaPosition));
            // rawPosition is where each touch began, so c - r is the change in finger spread since
            // then: spreading from 200 to 400 pixels moves the camera 0.2 forward on each frame
            // the spread holds.
            float r = Vector2.Distance(Input.touches[0].rawPosition, Input.touches[1].rawPosition);
            float c = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);


            Camera.main.transform.position += Vector3.forward * (c - r) * 0.001f;
        }
        else
        {
            // Single-pointer input over UI is ignored so buttons do not also rotate the scene, but
            // releasing the button there still ends a drag.
            if (EventSystem.current.IsPointerOverGameObject())
            {
                if (Input.GetMouseButtonUp(0)) inPress = false;
                return;
            }

            if (Input.mouseScrollDelta.y != 0)
            {
                Camera.main.transform.position += Vector3.forward * Input.mouseScrollDelta.y;
            }

            if (Input.GetMouseButtonDown(0))
            {
                inPress = true;
                // Storing the press position makes the first drag delta zero.
                prevMousePos = Input.mousePosition;
            }

            if (inPress)
            {
                float horizontal = Input.mousePosition.x - prevMousePos.x;
                // Half a degree per pixel: a 20-pixel drag to the right turns the plates by -10
                // degrees about y.
                Plates.transform.localEulerAngles -= Vector3.up * horizontal * 0.5f;

                float vertical = Input.mousePosition.y - prevMousePos.y;
                // With the later halving this is 0.025 units per pixel, against the drag: moving
                // up 40 pixels lowers the camera by 1.
                Vector3 offset = Vector3.up * vertical * 0.05f;
                Camera.main.transform.localPosition -= offset * 0.5f;
                if (Camera.main.transform.localPosition.y <= TargetPoint.y)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, TargetPoint.y, Camera.main.transform.localPosition.z);

                }
                if (Camera.main.transform.localPosition.y >= MaxY)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, MaxY, Camera.main.transform.localPosition.z);

                }

                prevMousePos = Input.mousePosition;
            }



            if (Input.GetMouseButtonUp(0))
            {
                inPress = false;
            }
        }
        if (Camera.main.transform.position.z > -3f)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -3f);
        }
        // Far limit: at level 32 it is -25, while below level 20 the product stays above -15 and
        // is raised to -15, e.g. level 16 gives -12.5.
        float distance = -25f * (PlayerData.Instance.CurrentLevel / 32f);
        if (distance > -15f) distance = -15f;
        if (Camera.main.transform.position.z < distance)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, distance);
        }

    }
}
