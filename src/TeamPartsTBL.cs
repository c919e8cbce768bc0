/// <summary>
/// Declares a table class whose whole behaviour comes from its UnreadTable base.
/// </summary>
public class TeamPartsTBL : UnreadTable<TeamPartsTBL>
{
}
