/// <summary>
/// Table type with no members of its own; UnreadTable&lt;CorrectionStatVSTBL&gt; supplies
/// everything.
/// </summary>
public class CorrectionStatVSTBL : UnreadTable<CorrectionStatVSTBL>
{
}
