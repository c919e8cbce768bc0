/// <summary>
/// Declares a table type that adds nothing to UnreadTable, parameterised on itself.
/// </summary>
public class DefaultBatterTBL : UnreadTable<DefaultBatterTBL>
{
}
