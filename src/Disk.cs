using UnityEngine;

/// <summary>
/// Per-disk data: Index orders size for stacking, with -1 meaning unassigned.
/// </summary>
public class Disk : MonoBehaviour
{
    public HanoiType Type;

    public int Index = -1;

    public HanoiStack CurrentStack;

    public HanoiStack PreviousStack;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
