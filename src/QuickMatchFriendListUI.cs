using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Friend tab of the quick match friend select box: one item per friend with its online state.
/// Pressing an item asks the box to show that friend's details.
/// </summary>
public class QuickMatchFriendListUI : QuickMatchFriendSelectTabUI
{
	[SerializeField] private Unit.UnitScrollRectUI unitScroll = null;
	[SerializeField] private GameObject go_Empty = null;

	/// <summary>
	/// Called with the friend's account ID when an item is pressed.
	/// </summary>
	public Action<int> onDetailBox { get; set; }

	private readonly List<QuickMatchFriendItemUI> mItems = new List<QuickMatchFriendItemUI>();

	public override void Init()
	{
		base.Init();
		if (null != unitScroll) { unitScroll.Init(); }
	}

	public override void Apply(QuickMatchFriendSelectBox.SetInfo setInfo)
	{
		base.Apply(setInfo);
		Refresh();
	}

	public override void Refresh()
	{
		mItems.Clear();
		if (null != unitScroll) { unitScroll.RemoveAll(); }

		List<Friend> friends = (null != setInfo) ? setInfo.friendMgr.friendList : null;
		int count = (null != friends) ? friends.Count : 0;

		for (int i = 0; i < count; ++i)
		{
			Friend friend = friends[i];
			if (null == friend || null == unitScroll) { continue; }

			QuickMatchFriendItemUI item = unitScroll.AddItem<QuickMatchFriendItemUI>();
			if (null == item) { continue; }

			UserInfo user = new UserInfo();
			user.accountID = friend.accountID;
			item.SetItem(user, (int)FriendBase.ConnectState.Disconnect != friend.loginState);
			mItems.Add(item);
		}

		UIUtil.SetActive(go_Empty, 0 == count);
	}

	public void OnClickItem(int index)
	{
		if (index < 0 || index >= mItems.Count || null == mItems[index]) { return; }
		if (null != onDetailBox) { onDetailBox(mItems[index].userID); }
	}
}
