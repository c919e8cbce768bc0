/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;HighlightHomerunDefineTBL&gt;.
/// </summary>
public class HighlightHomerunDefineTBL : UnreadTable<HighlightHomerunDefineTBL>
{
}
