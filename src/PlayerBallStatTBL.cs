/// <summary>
/// A table class on the UnreadTable base, adding no members.
/// </summary>
public class PlayerBallStatTBL : UnreadTable<PlayerBallStatTBL>
{
}
