/// <summary>
/// Declares a table type whose only content is its UnreadTable base, typed to itself.
/// </summary>
public class DefaultRunnerConstTBL : UnreadTable<DefaultRunnerConstTBL>
{
}
