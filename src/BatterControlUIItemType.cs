/// <summary>
/// Lists batter control UI items, valued 0 (swing) through 9 (homebase).
/// </summary>
public enum BatterControlUIItemType
{
    swing,
    autocontact,
    ready,
    steal1b,
    steal2b,
    steal3b,
    bunt,
    pitchlog,
    camchange,
    homebase,
}
