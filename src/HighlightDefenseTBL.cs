/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;HighlightDefenseTBL&gt;.
/// </summary>
public class HighlightDefenseTBL : UnreadTable<HighlightDefenseTBL>
{
}
