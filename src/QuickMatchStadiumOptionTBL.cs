/// <summary>
/// Declares nothing of its own; every member comes from the UnreadTable base.
/// </summary>
public class QuickMatchStadiumOptionTBL : UnreadTable<QuickMatchStadiumOptionTBL>
{
}
