/// <summary>
/// Table type with no members of its own; UnreadTable&lt;CorrectionStatValueTBL&gt; supplies
/// everything.
/// </summary>
public class CorrectionStatValueTBL : UnreadTable<CorrectionStatValueTBL>
{
}
