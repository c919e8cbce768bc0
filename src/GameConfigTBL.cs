/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;GameConfigTBL&gt;.
/// </summary>
public class GameConfigTBL : UnreadTable<GameConfigTBL>
{
}
