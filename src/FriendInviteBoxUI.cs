using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Box that lists the player's friends to invite to a friendly quick match or a championship room.
/// It asks the server for the friend list when opened and shows it as it arrives.
/// </summary>
public class FriendInviteBoxUI : PopupBase
{
	public enum InviteType
	{
		QuickMatch,
		Championship,
	}

	public enum MainTab
	{
		Friend,
	}

	public class SetInfo
	{
		public InviteType inviteType = InviteType.QuickMatch;
		public MainTab curMainTab = MainTab.Friend;

		public void Reset()
		{
			inviteType = InviteType.QuickMatch;
			curMainTab = MainTab.Friend;
		}
	}

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Text txtFriends = null;

	private SetInfo setInfo = null;
	private int shownCount = -1;

	private List<Friend> friends { get { return Singleton<FriendsManager>.Inst.friendList; } }

	public static FriendInviteBoxUI Open(SetInfo setInfo)
	{
		UI uiType = (InviteType.Championship == setInfo.inviteType) ? UI.ChampionshipFriendInviteBoxUI : UI.QuickMatchFriendInviteBoxUI;
		FriendInviteBoxUI ui = MainUI.ActiveUI<FriendInviteBoxUI>(uiType, new UIResc("Common", "FriendBox", "FriendInviteBoxUI"), 950);
		if (null != ui)
			ui.Apply(setInfo);
		return ui;
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
	}

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		shownCount = -1;

		Net.GProtocol.OnSend_R_FRIEND_LIST();
		Refresh();
	}

	void Update()
	{
		if (null != friends && friends.Count != shownCount)
			Refresh();
	}

	/// <summary>
	/// One line a friend: its number for OnClickInvite, name and level.
	/// </summary>
	private void Refresh()
	{
		StringBuilder sb = new StringBuilder();
		int count = (null != friends) ? friends.Count : 0;
		for (int i = 0; i < count; ++i)
			sb.AppendFormat("{0}. {1} Lv.{2}\n", i, friends[i].accountName, friends[i].accountLevel);

		shownCount = count;
		UIUtil.SetText(txtFriends, sb.ToString());
	}

	/// <summary>
	/// Invites the friend on line index to the match or room this box was opened for.
	/// </summary>
	public void OnClickInvite(int index)
	{
		if (null == friends || index < 0 || friends.Count <= index)
			return;

		AppSound.PlayUISound(UIEffectSound.Ok);

		Friend friend = friends[index];
		if (InviteType.Championship == setInfo.inviteType)
		{
			Net.GProtocol.OnSend_R_CHAMP_INVITE(friend.accountID);
		}
		else
		{
			QuickMatch.FriendInfo friendInfo = DataCenter.Inst.quickMatchMgr.friendInfo;
			Net.GProtocol.OnSend_R_QUICKMATCH_EXERCISE_INVITE(friendInfo.matchQType, friendInfo.playTypeSettingTID, friend.accountID, 0);
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
