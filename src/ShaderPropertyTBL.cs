/// <summary>
/// Declares the table as an UnreadTable of itself, adding no members.
/// </summary>
public class ShaderPropertyTBL : UnreadTable<ShaderPropertyTBL>
{
}
