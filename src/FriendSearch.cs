/// <summary>
/// A user from a friend search or the recommendations, marked when already a friend or when a
/// request is pending either way.
/// </summary>
public class FriendSearch : FriendBase
{
	public bool isFriend { get; private set; }
	public bool isRequest { get; private set; }

	public void SetFriendState(bool isFriend) { this.isFriend = isFriend; }
	public void SetRequestState(bool isRequest) { this.isRequest = isRequest; }
}
