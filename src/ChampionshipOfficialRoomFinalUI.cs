/*
 * Shows one page of a championship round's matches in a pooled list, with one or two tabs
 * depending on the round's size. Apply turns on the first tab and returns to page 1, then Refresh
 * stores the room, user list and round. When all three are non-null, Refresh sets the tab labels
 * and fills the list with the current page of match rows. The page toggles step curPageNo by one
 * within 1 to maxPageNo and rebuild the list. Each row's detail click is passed on through
 * onUserDetail.
 */
using DG.Tweening;
using Lorrotix.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialRoomFinalUI : UIBase
{
	[SerializeField]
	private Unit.UnitStringUI unit_Strings;
	[SerializeField]
	private Unit.UnitPoolUI unit_PoolUI;
	[SerializeField]
	private int itemCount;
    [SerializeField]
    private UIToggle toggle_Tab1;
    [SerializeField]
    private UIToggle toggle_Tab2;
    [SerializeField]
    private UILabel labe_Tab1;
    [SerializeField]
    private RectTransform rt_Rebuild;

	public System.Action<int, int>		onUserDetail { get; set; }

	private Championship.RoomInfo		roomInfo { get; set; }
	private Championship.UserList		userList { get; set; }
	private Championship.Round			roundInfo { get; set; }

    private int							curPageNo { get; set; }
	/// <summary>
	/// Rounds the page count up: 9 matches with itemCount 4 gives ceil(2.25) = 3. It falls back to
	/// 1 when either value is zero or less, so the Clamp in GetPageNo always has a valid upper
	/// bound. It reads roundInfo, so it assumes a round has been stored.
	/// </summary>
	private int							maxPageNo
	{
		get
		{
			return
				0 >= this.roundInfo.Count || 0 >= this.itemCount ?
				1 : Mathf.CeilToInt((float)this.roundInfo.Count / (float)this.itemCount);
		}
	}

	public override void Init()
	{
		base.Init();

		this.InitString();	
	}

	public void Apply(Championship.RoomInfo roomInfo, Championship.UserList userList, Championship.Round round)
	{
		// Apply resets before refreshing so a newly shown room starts on page 1 with the first tab
		// on, while a later call to Refresh alone keeps the current page.
		this.ResetData();

		this.Refresh(roomInfo, userList, round);
	}

	public void Refresh(Championship.RoomInfo roomInfo, Championship.UserList userList, Championship.Round round)
    {
		this.roomInfo = roomInfo;
		this.userList = userList;
		this.roundInfo = round;

		// The fields are assigned before this check, so a null argument still replaces the stored
		// data but leaves the tab and list as they were.
		if(null == userList || null == roomInfo || null == this.roundInfo)
		{
			return;
		}

        this.RefreshTab();
		this.RefreshList();
	}

	private void InitString()
    {
		this.unit_Strings.Set(0, 951146);			/* 종료라운드 */
	}

	private void ResetData()
	{
        if (null != this.toggle_Tab1)
        {
            this.toggle_Tab1.isOn = true;
        }
		this.curPageNo	= 1;
	}

    private void RefreshTab()
    {
        // With two or more matches the second tab is shown and the first stays clickable;
        // otherwise the second is hidden and the first is locked.
        if (2 <= this.roundInfo.Count)
        {
            UIUtil.SetActive(this.toggle_Tab2, true);
            UIUtil.SetText(this.labe_Tab1, 951145);         /* 종료라운드(1/2) */

            if (null != this.toggle_Tab1)
            {
                this.toggle_Tab1.interactable = true;
            }
        }
        else
        {
            UIUtil.SetActive(this.toggle_Tab2, false);
            UIUtil.SetText(this.labe_Tab1, 951147);         /* 종료라운드 */

            if (null != this.toggle_Tab1)
            {
                this.toggle_Tab1.interactable = false;
            }
        }

        // Rebuilds the layout now so the new label text and tab visibility are sized in this
        // frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.rt_Rebuild);
    }

	private void RefreshList()
	{
		if(null == this.unit_PoolUI)
		{
			return;
		}

		this.unit_PoolUI.ClearItem();

		// The list is cleared before this check, so an itemCount of zero or less leaves it empty.
		if(this.itemCount <= 0)
		{
			return;
		}

		// Page 2 with itemCount 4 starts at index 4 and shows matches 4 to 7.
		int startIdx	= (this.curPageNo - 1) * this.itemCount;
		for(int i = 0; this.itemCount > i; i++)
		{
			Championship.RoundMatch match = this.roundInfo.Get(startIdx + i);
			// Stops at the first missing match, so the last page shows only the remaining rows.
			if(null == match)
			{
				return;
			}

            var item = this.unit_PoolUI.AddItem<ChampionshipCustomRoundItemUI>();
			if(null != item)
			{
				item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
                item.SetBackground(0 == i % 2 ? false : true);
                item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
                // The game name depends on the total match count in the round: 2 and 1 each get
                // their own string, and any other count gets 0.
                if (2 == this.roundInfo.Count)
                {
                    item.SetGameName(950610);       /* 준결승전 */
                }
                else if (1 == this.roundInfo.Count)
                {
                    item.SetGameName(950611);       /* 결승전 */
                }
                else
                {
                    item.SetGameName(0);            /* 예선전 */
                }
			}
		}
	}

    private int GetPageNo(int addPageNo)
    {
        // Clamping keeps the page in range: from page 1, a step of -1 stays on 1, and a step past
        // maxPageNo stays on the last page.
        return Mathf.Clamp(this.curPageNo + addPageNo, 1, this.maxPageNo);
    }

	private void OnChangePage(int pageNo)
	{
		this.curPageNo	= pageNo;
		this.RefreshList();
	}

	private void OnUserDetailView(int accountID, int accountDivision)
	{
		if (null != this.onUserDetail)
		{
			this.onUserDetail(accountID, accountDivision);
		}
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

    /// <summary>
    /// Toggles report both on and off changes, and only the change to on moves the page.
    /// </summary>
    public void OnClickPage1(bool isOn)
    {
        if (true == isOn)
        {
            this.OnChangePage(this.GetPageNo(-1));
        }
    }
    public void OnClickPage2(bool isOn)
    {
        if (true == isOn)
        {
            this.OnChangePage(this.GetPageNo(+1));
        }
    }
}
