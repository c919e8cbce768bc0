/*
 * Keeps the account's five friend lists and the search-mode flag in one singleton. Reply handlers
 * fill the lists through the Clear and Add calls, the UI reads them through Find and Get, and Del
 * removes single entries. Lists only change through these methods; their setters are private.
 * Every list lookup matches on accountID and takes the first hit.
 */
using System.Collections.Generic;

/// <summary>
/// The account's friend lists as the friend replies give them: friends, requests sent and
/// received, search results and recommendations.
/// </summary>
public class FriendsManager : Singleton<FriendsManager>
{
	public List<Friend> friendList { get; private set; }
	public List<FriendBase> reqSendList { get; private set; }
	public List<FriendBase> reqRecvList { get; private set; }
	public List<FriendSearch> searchList { get; private set; }
	public List<FriendSearch> recommendList { get; private set; }
	/// <summary>
	/// True while the friend screen shows search results instead of the friend list.
	/// </summary>
	public bool isSearchMode { get; private set; }

	/// <summary>
	/// All five lists are created here and never replaced, so none of them is ever null.
	/// </summary>
	public FriendsManager()
	{
		friendList = new List<Friend>();
		reqSendList = new List<FriendBase>();
		reqRecvList = new List<FriendBase>();
		searchList = new List<FriendSearch>();
		recommendList = new List<FriendSearch>();
	}

	/// <summary>
	/// Empties every list but leaves isSearchMode as it was.
	/// </summary>
	public void CleanUp()
	{
		ClearFriends();
		ClearReqSend();
		ClearReqRecv();
		ClearSearch();
		recommendList.Clear();
	}

	public void SetSearchMode(bool isSearch)
	{
		isSearchMode = isSearch;
	}

	public void ClearFriends() { friendList.Clear(); }
	public void ClearReqSend() { reqSendList.Clear(); }
	public void ClearReqRecv() { reqRecvList.Clear(); }
	public void ClearSearch() { searchList.Clear(); }

	public void AddFriend(Friend friend) { friendList.Add(friend); }
	public void AddReqSendFriend(FriendBase friend) { reqSendList.Add(friend); }
	public void AddReqRecvFriend(FriendBase friend) { reqRecvList.Add(friend); }
	public void AddSearchFriend(FriendSearch friend) { searchList.Add(friend); }
	public void AddRecommendFriend(FriendSearch friend) { recommendList.Add(friend); }

	/// <summary>
	/// List.Find returns null when no entry has this accountID, and only the first match when
	/// several share it.
	/// </summary>
	public Friend FindFriend(int accountID) { return friendList.Find(a => a.accountID == accountID); }
	public FriendBase FindReqSendFriend(int accountID) { return reqSendList.Find(a => a.accountID == accountID); }
	public FriendBase FindReqRecvFriend(int accountID) { return reqRecvList.Find(a => a.accountID == accountID); }

	/// <summary>
	/// An index at or past Count gives null rather than throwing.
	/// </summary>
	public FriendBase GetReqSendFriend(int index) { return index < reqSendList.Count ? reqSendList[index] : null; }
	public FriendBase GetReqRecvFriend(int index) { return index < reqRecvList.Count ? reqRecvList[index] : null; }

	public Friend DelFriend(int accountID) { return Remove(friendList, accountID); }
	public FriendBase DelReqSendFriend(int accountID) { return Remove(reqSendList, accountID); }
	public FriendBase DelReqRecvFriend(int accountID) { return Remove(reqRecvList, accountID); }
	public FriendSearch DelSearchFriend(int accountID) { return Remove(searchList, accountID); }
	public FriendSearch DelRecommendFriend(int accountID) { return Remove(recommendList, accountID); }

	/// <summary>
	/// Online friends first (playing before connected), then by the shortest time since logout.
	/// </summary>
	public void SortingFriend()
	{
		// loginState is compared r against l, so higher states come first; on a tie logoutSec
		// sorts ascending, e.g. 30 comes before 600.
		friendList.Sort((l, r) => 0 != r.loginState.CompareTo(l.loginState) ? r.loginState.CompareTo(l.loginState) : l.logoutSec.CompareTo(r.logoutSec));
	}

	/// <summary>
	/// Removes only the first entry with this accountID and returns it; if none matches, the list
	/// is unchanged and null is returned.
	/// </summary>
	private static T Remove<T>(List<T> list, int accountID) where T : FriendBase
	{
		T friend = list.Find(a => a.accountID == accountID);
		if (null != friend)
			list.Remove(friend);
		return friend;
	}
}
