/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;HighlightDefineTBL&gt;.
/// </summary>
public class HighlightDefineTBL : UnreadTable<HighlightDefineTBL>
{
}
