/// <summary>
/// Holds no members; everything it does is inherited from UnreadTable, closed over this class.
/// </summary>
public class CommonBroadCastTBL : UnreadTable<CommonBroadCastTBL>
{
}
