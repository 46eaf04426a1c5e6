using UnityEngine;

/// <summary>
/// Marks a tower's disk container, and each disk on it, with the tower's HanoiType.
/// </summary>
public class ZoneCollider : MonoBehaviour
{
    public HanoiType type;
}
