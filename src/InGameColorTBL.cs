/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;InGameColorTBL&gt;.
/// </summary>
public class InGameColorTBL : UnreadTable<InGameColorTBL>
{
}
