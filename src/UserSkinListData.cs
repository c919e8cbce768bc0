/// <summary>
/// One row of the UserSkinList table.
/// </summary>
public class UserSkinListData
{
	public int TID;
	public int kindTID;
	public int nameStringID;
}
