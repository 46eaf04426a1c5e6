/// <summary>
/// The three towers.
/// </summary>
public enum HanoiType
{
    A,
    B,
    C
}
