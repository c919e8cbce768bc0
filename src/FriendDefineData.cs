/// <summary>
/// Friend rules; each value is its row index in the FriendDefine table.
/// </summary>
public enum FriendDefineData
{
	ListSearchMax,
}
