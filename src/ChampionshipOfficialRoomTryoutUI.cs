/*
 * Shows the tryout ranking as a scroll list of member rows on one of two pages: page 0 is a window
 * around the user's row and page 1 is the top ranks. Apply stores the list, resets to page 0 and
 * draws, while Refresh redraws the stored list on the current page. A toggle only sets the page
 * and asks the owner for a new list; the redraw waits for the owner's next Refresh, or Apply,
 * which returns to page 0. The infinite scroll rect calls UpdateItem to fill rows from the stored
 * list by index.
 */
using Lorrotix.UI;
using System;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialRoomTryoutUI : UIBase
{
	[SerializeField]
	private UnitStringUI unit_Strings;

	[SerializeField]
	private UnitScrollRectUI unit_Scroll;

	[SerializeField]
	private int itemCount;

	[SerializeField]
	private UIToggle toggle_My;

	[SerializeField]
	private UIToggle toggle_Top;

	public Action<int, int> onUserDetail
	{
		get;
		set;
	}

	public Action onReqMyRankList
	{
		get;
		set;
	}

	public Action onReqTopRankList
	{
		get;
		set;
	}

	private Championship.UserList userList
	{
		get;
		set;
	}

	private int maxUserCount
	{
		get;
		set;
	}

	private int curPageNo
	{
		get;
		set;
	}
	/// <summary>
	/// Removing all listeners before adding keeps a repeated Init from registering UpdateItem
	/// twice.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.InitString();
		if (null != this.unit_Scroll)
		{
			InfiniteScrollRect infiniteScrollRect = this.unit_Scroll.scrollRect as InfiniteScrollRect;
			if (null != infiniteScrollRect)
			{
				infiniteScrollRect.onItemUpdated.RemoveAllListeners();
				infiniteScrollRect.onItemUpdated.AddListener(new UnityEngine.Events.UnityAction<RectTransform, int>(this.UpdateItem));
			}
		}
	}

	public void Apply(Championship.UserList userList, int maxUserCount)
	{
		this.ResetData();
		this.userList = userList;
		this.maxUserCount = maxUserCount;
		// A null list is still stored, but nothing is drawn.
		if (userList == null)
		{
			return;
		}
		this.Refresh();
	}

	public void Refresh()
	{
		this.RefreshList();
	}

	private void InitString()
	{
		UnitStringUI.Set(this.unit_Strings, 0, 951138, new object[0]);
		UnitStringUI.Set(this.unit_Strings, 1, 951139, new object[0]);
	}

	private void ResetData()
	{
		this.curPageNo = 0;
	}

	private void RefreshList()
	{
		if (this.curPageNo == 0)
		{
			this.RefreshMyRankList();
		}
		else if (this.curPageNo == 1)
		{
			this.RefreshTopRankList();
		}
	}

	private void RefreshMyRankList()
	{
		if (null == this.unit_Scroll)
		{
			return;
		}
		this.unit_Scroll.RemoveAll();
		if (this.userList.Count <= 0)
		{
			return;
		}
		InfiniteScrollRect infiniteScrollRect = this.unit_Scroll.scrollRect as InfiniteScrollRect;
		if (null != infiniteScrollRect)
		{
			// The scroll rect is started with seven slots over the full list count.
			infiniteScrollRect.OnStart(7, this.userList.Count);
		}

		int startRow = -1;
		int endRow = -1;
		bool isUserNearEnd = false;
		// With more than seven users, the window starts at the user's row unless fewer than seven
		// rows follow it, in which case it covers the last seven rows. For example, with 20 users,
		// a user at row 5 gives rows 5 to 11, and a user at row 16 gives rows 13 to 19.
		if (7 < this.userList.Count)
		{
			int userRow = -1;
			for (int i = 0; i < this.userList.Count; i++)
			{
				Championship.User user = this.userList.Get(i);
				if (user != null)
				{
					if (user.isUser)
					{
						userRow = i;
						break;
					}
				}
			}
			// If no row has isUser, userRow stays -1. The list count minus -1 is then not below 7, so
			// startRow becomes -1 and the window is rows -1 to 5.
			if (this.userList.Count - userRow < 7)
			{
				startRow = this.userList.Count - 7;
				// True only when the user is in the last two rows. For example, with 20 users that
				// means rows 18 and 19.
				if (this.userList.Count - 3 < userRow)
				{
					isUserNearEnd = true;
				}
			}
			else
			{
				startRow = userRow;
			}
			endRow = startRow + 7;
		}
		else
		{
			// With seven or fewer users, the window is the whole list starting at row 0.
			startRow = 0;
			endRow = this.userList.Count;
		}
		int start = startRow;
		// Seven rows are read from the window start, and any row for which Get returns null adds
		// no item.
		for (int j = start; j < start + 7; j++)
		{
			Championship.User user = this.userList.Get(j);
			if (user != null)
			{
				if (user.isUser)
				{
					startRow = j;
				}
				// startRow was set to the window start or to the user's row above, so this test passes
				// whenever startRow is 0 or more.
				if (startRow >= 0 || user.isUser)
				{
					ChampionshipOfficialMemberItemUI championshipOfficialMemberItemUI = this.unit_Scroll.AddItem<ChampionshipOfficialMemberItemUI>();
					if (null != championshipOfficialMemberItemUI)
					{
						championshipOfficialMemberItemUI.Apply(user);
						// Odd rows get the alternate background, the same rule UpdateItem applies.
						championshipOfficialMemberItemUI.SetBackground((j % 2 == 1));
						championshipOfficialMemberItemUI.onDetailUser = new Action<int, int>(this.OnUserDetailView);
					}
				}
			}
		}
		if (null != infiniteScrollRect)
		{
			// Near the end, the content is moved to a fixed offset and the page starts at the last
			// seven rows. Otherwise the page starts at the window start and the position is reset.
			if (isUserNearEnd)
			{
				infiniteScrollRect.content.anchoredPosition = new Vector2(infiniteScrollRect.content.anchoredPosition.x, 230f);
				infiniteScrollRect.OnStartPage(this.userList.Count - 7, this.userList.Count);
			}
			else
			{
				infiniteScrollRect.OnStartPage(start);
				this.unit_Scroll.ResetPosition();
			}
		}
	}

	/// <summary>
	/// Always draws from row 0, with up to seven rows.
	/// </summary>
	private void RefreshTopRankList()
	{
		if (null == this.unit_Scroll)
		{
			return;
		}
		this.unit_Scroll.RemoveAll();
		if (this.userList.Count <= 0)
		{
			return;
		}
		InfiniteScrollRect infiniteScrollRect = this.unit_Scroll.scrollRect as InfiniteScrollRect;
		if (null != infiniteScrollRect)
		{
			infiniteScrollRect.OnStart(7, this.userList.Count);
		}

		for (int i = 0; i < 7; i++)
		{
			Championship.User user = this.userList.Get(i);
			if (user != null)
			{
				ChampionshipOfficialMemberItemUI championshipOfficialMemberItemUI = this.unit_Scroll.AddItem<ChampionshipOfficialMemberItemUI>();
				if (null != championshipOfficialMemberItemUI)
				{
					championshipOfficialMemberItemUI.Apply(user);
					championshipOfficialMemberItemUI.SetBackground((i % 2 == 1));
					championshipOfficialMemberItemUI.onDetailUser = new Action<int, int>(this.OnUserDetailView);
				}
			}
		}
		this.unit_Scroll.ResetPosition();
	}

	private void OnUserDetailView(int accountID, int accountDivision)
	{
        if (null != this.onUserDetail)
        {
            this.onUserDetail.Invoke(accountID, accountDivision);
        }
	}

	/// <summary>
	/// Refills a row the scroll rect reuses at realIndex, and skips when the row lacks the item
	/// component or Get returns null.
	/// </summary>
	private void UpdateItem(RectTransform itemRect, int realIndex)
	{
		if (null == itemRect)
		{
			return;
		}
		ChampionshipOfficialMemberItemUI component = itemRect.GetComponent<ChampionshipOfficialMemberItemUI>();
		if (null == component)
		{
			return;
		}
		Championship.User user = this.userList.Get(realIndex);
		if (user == null)
		{
			return;
		}
		component.Apply(user);
		component.SetBackground(realIndex % 2 == 1);
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
	}

	/// <summary>
	/// Acts only when the toggle turns on. With no owner callback set, the page number is left
	/// unchanged.
	/// </summary>
	public void OnValueChangeMy(bool isOn)
	{
		if (!isOn)
		{
			return;
		}
		if (this.onReqMyRankList == null)
		{
			return;
		}
		this.curPageNo = 0;
		this.onReqMyRankList();
	}

	public void OnValueChangeTop(bool isOn)
	{
		if (!isOn)
		{
			return;
		}
		if (this.onReqTopRankList == null)
		{
			return;
		}
		this.curPageNo = 1;
		this.onReqTopRankList();
	}
}
