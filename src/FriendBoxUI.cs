using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friends box: the friend list, the requests (received or sent) and the search with its
/// recommendations, a tab each. A list is shown one numbered line a player, and the buttons act on
/// the player of a line. The lists come with the friend info asked for when the box opens.
/// </summary>
public class FriendBoxUI : PopupBase
{
	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Button[] button_Tabs = null;
	[SerializeField] private Button[] button_ReqSubTabs = null;
	[SerializeField] private Text txtList = null;
	[SerializeField] private InputField input_Search = null;

	private FriendBox.MainTab curMainTab = FriendBox.MainTab.Friend;
	private FriendBox.ReqSubTab curReqSubTab = FriendBox.ReqSubTab.Recv;

	private FriendsManager friendMgr { get { return Singleton<FriendsManager>.Inst; } }

	public static FriendBoxUI Open()
	{
		FriendBoxUI ui = MainUI.ActiveUI<FriendBoxUI>(UI.FriendBoxUI, new UIResc("Common", "FriendBox", "FriendBoxUI"), 950);
		if (null != ui)
			ui.Apply(FriendBox.MainTab.Friend);
		return ui;
	}

	/// <summary>
	/// Shows the open box's list again after a friend reply.
	/// </summary>
	public static void Refresh()
	{
		FriendBoxUI ui = MainUI.GetUI<FriendBoxUI>(UI.FriendBoxUI);
		if (null != ui && ui.isActive)
			ui.ApplyList();
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != input_Search)
		{
			input_Search.onEndEdit.RemoveAllListeners();
			input_Search.onEndEdit.AddListener(OnSearch);
		}
	}

	public void Apply(FriendBox.MainTab mainTab)
	{
		curMainTab = mainTab;
		curReqSubTab = FriendBox.ReqSubTab.Recv;
		ApplyList();
		Net.GProtocol.OnSend_R_FRIEND_INFO();
	}

	private void ApplyList()
	{
		for (int i = 0; i < button_Tabs.Length; ++i)
			button_Tabs[i].interactable = (i != (int)curMainTab);
		for (int i = 0; i < button_ReqSubTabs.Length; ++i)
		{
			UIUtil.SetActive(button_ReqSubTabs[i], FriendBox.MainTab.Request == curMainTab);
			button_ReqSubTabs[i].interactable = (i != (int)curReqSubTab);
		}
		UIUtil.SetActive(input_Search, FriendBox.MainTab.Search == curMainTab);

		StringBuilder sb = new StringBuilder();
		List<FriendBase> players = GetList();
		for (int i = 0; i < players.Count; ++i)
			sb.AppendFormat("{0}. {1} Lv.{2}\n", i, players[i].accountName, players[i].accountLevel);
		UIUtil.SetText(txtList, sb.ToString());
	}

	/// <summary>
	/// The players the tab shows: friends, the requests of the sub tab, or the search results
	/// (the recommendations before any search).
	/// </summary>
	private List<FriendBase> GetList()
	{
		switch (curMainTab)
		{
			case FriendBox.MainTab.Friend:
				return friendMgr.friendList.ConvertAll(a => (FriendBase)a);
			case FriendBox.MainTab.Request:
				return (FriendBox.ReqSubTab.Recv == curReqSubTab) ? friendMgr.reqRecvList : friendMgr.reqSendList;
			default:
				return (friendMgr.isSearchMode ? friendMgr.searchList : friendMgr.recommendList).ConvertAll(a => (FriendBase)a);
		}
	}

	private FriendBase GetPlayer(int index)
	{
		List<FriendBase> players = GetList();
		return (0 <= index && index < players.Count) ? players[index] : null;
	}

	private void OnSelectTab(FriendBox.MainTab mainTab)
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		curMainTab = mainTab;
		friendMgr.SetSearchMode(false);
		ApplyList();
	}

	public void OnClickFriendTab()
	{
		OnSelectTab(FriendBox.MainTab.Friend);
	}

	public void OnClickRequestTab()
	{
		OnSelectTab(FriendBox.MainTab.Request);
	}

	public void OnClickSearchTab()
	{
		OnSelectTab(FriendBox.MainTab.Search);
	}

	public void OnClickRecvTab()
	{
		curReqSubTab = FriendBox.ReqSubTab.Recv;
		ApplyList();
	}

	public void OnClickSendTab()
	{
		curReqSubTab = FriendBox.ReqSubTab.Send;
		ApplyList();
	}

	private void OnSearch(string name)
	{
		if (!string.IsNullOrEmpty(name))
			Net.GProtocol.OnSend_R_FRIEND_SEARCH(name);
	}

	/// <summary>
	/// A friend's dashboard.
	/// </summary>
	public void OnClickDetail(int index)
	{
		FriendBase player = GetPlayer(index);
		if (null != player)
			Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_GAMEINFO(player.accountID);
	}

	/// <summary>
	/// On the friend tab the friend is removed, on the received requests the request taken, on
	/// the sent ones the request called back, and on the search the player is asked to be a friend.
	/// </summary>
	public void OnClickAction(int index)
	{
		FriendBase player = GetPlayer(index);
		if (null == player)
			return;

		AppSound.PlayUISound(UIEffectSound.Ok);
		switch (curMainTab)
		{
			case FriendBox.MainTab.Friend:
				Net.GProtocol.OnSend_R_FRIEND_REMOVE(player.accountID, player.division);
				break;
			case FriendBox.MainTab.Request:
				if (FriendBox.ReqSubTab.Recv == curReqSubTab)
					Net.GProtocol.OnSend_R_FRIEND_REQUEST_RECV_CONFIRM(player.accountID, player.division);
				else
					Net.GProtocol.OnSend_R_FRIEND_REQUEST_SEND_CANCEL(player.accountID, player.division);
				break;
			case FriendBox.MainTab.Search:
				Net.GProtocol.OnSend_R_FRIEND_REQUEST_SEND(player.accountID, player.division);
				break;
		}
	}

	/// <summary>
	/// A received request turned down.
	/// </summary>
	public void OnClickDeny(int index)
	{
		FriendBase player = GetPlayer(index);
		if (null != player && FriendBox.MainTab.Request == curMainTab && FriendBox.ReqSubTab.Recv == curReqSubTab)
			Net.GProtocol.OnSend_R_FRIEND_REQUEST_RECV_DENY(player.accountID, player.division);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
