/// <summary>
/// Declares an empty table class that takes all behaviour from UnreadTable, typed to itself.
/// </summary>
public class DefaultCommonTBL : UnreadTable<DefaultCommonTBL>
{
}
