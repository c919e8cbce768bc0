/// <summary>
/// No fields or methods here; the UnreadTable base supplies all its behavior.
/// </summary>
public class QuickMatchTeamUniformListTBL : UnreadTable<QuickMatchTeamUniformListTBL>
{
}
