/// <summary>
/// An empty body; whatever it does is inherited from UnreadTable, parameterized by itself.
/// </summary>
public class QuickMatchStatisticsTBL : UnreadTable<QuickMatchStatisticsTBL>
{
}
