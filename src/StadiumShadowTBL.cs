/// <summary>
/// Declares the table as an UnreadTable of itself with no own fields.
/// </summary>
public class StadiumShadowTBL : UnreadTable<StadiumShadowTBL>
{
}
