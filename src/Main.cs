/// <summary>
/// Game-wide flags that CameraControl reads; false until a caller sets them.
/// </summary>
public class Main
{
    public static bool PanelIsVisible = false;
    public static bool RollLocked = false;
    public static bool CameraReseting = false;
}
