/*
 * Shows the matches of a championship round in a recycling scroll list, with three pages: the
 * player's own match area, the first seven matches and the last seven. Apply records whether the
 * room was joined, and Refresh stores the room, user list and round. Refresh then shows the play
 * group or the view group, depending on whether the local user has a match in the room's current
 * round. RefreshList then dispatches on pageType. Each page fills up to seven rows and registers
 * UpdateItem or UpdateItemDesc with the InfiniteScrollRect so recycled rows are refilled with the
 * matching data as they scroll. Tab handlers call OnChangePage, which redraws only when the page
 * actually changes.
 */
using DG.Tweening;
using Lorrotix.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialRoomRoundUI : UIBase
{
	/// <summary>
	/// MyMatch is 0, so a new instance starts on the player's own match page.
	/// </summary>
	private enum PageType : int
	{
		MyMatch							= 0,						/* 내매치 */
		TopMatch						= 1,						/* 상위매치 */
		BotMatch						= 2,						/* 하위매치 */
	}

	[SerializeField]
	private Unit.UnitStringUI unit_Strings;
	[SerializeField]
	private Unit.UnitScrollRectUI unit_ListUI;
    [SerializeField]
    private GameObject go_PlayGroup;
    [SerializeField]
    private GameObject go_ViewGroup;

    public System.Action<int, int> onUserDetail{ get; set; }
    
	private Championship.RoomInfo roomInfo { get; set; }
	private Championship.UserList userList { get; set; }
	private Championship.Round roundInfo { get; set; }
	private PageType pageType { get; set; }
    private bool isViewer { get; set; }
	/// <summary>
	/// Set to the page being drawn at the start of every RefreshList.
	/// </summary>
	private PageType						prevPage { get; set; }		/* 이전페이지*/

    public override void Init()
    {
		base.Init();

		this.InitString();	
	}

	public void Apply(Championship.RoomInfo roomInfo, Championship.UserList userList, Championship.Round round)
	{
		// With a null room, isViewer keeps its previous value.
		if (null != roomInfo)
		{
            this.isViewer = !roomInfo.isJoinRoom;
		}

		this.Refresh(roomInfo, userList, round);
	}

	public void Refresh(Championship.RoomInfo roomInfo, Championship.UserList userList, Championship.Round round)
    {
		this.roomInfo = roomInfo;
		this.userList = userList;
        this.roundInfo = round;

		if (null == userList || null == roomInfo ||  null == roundInfo)
		{
			return;
		}

        // A joined user still counts as a viewer unless they are found by the local account ID,
        // the round has a match for their seed number, and that match's round number equals the
        // room's current round.
        bool isView = !roomInfo.isJoinRoom;
        if (false == isView)
        {
            Championship.RoundMatch match = null;
            Championship.User user = userList.Find(Singleton<UserInfo>.Inst.accountID);
            if (null != user)
            {
                match = this.roundInfo.FindUserMatch(user.seedNo);
            }
            isView = null != match && match.roundNo == this.roomInfo.roundNo ? false : true;
        }

        // Exactly one of the two groups is active after this.
        UIUtil.SetActive(this.go_PlayGroup, !isView);
        UIUtil.SetActive(this.go_ViewGroup, isView);

        if (isView != this.isViewer)
        {
            this.isViewer = isView;
        }

        this.RefreshList();
	}

	private void InitString()
    {
		this.unit_Strings.Set(0, 951140);			/* 내매치 */
		this.unit_Strings.Set(1, 951141);			/* 상위매치 */
		this.unit_Strings.Set(2, 951142);			/* 하위매치 */
		this.unit_Strings.Set(3, 951143);			/* 매치를 선택해주세요 */
	}

	private void RefreshList()
	{
		this.prevPage = this.pageType;
		switch(this.pageType)
		{
		case PageType.MyMatch: this.RefreshMyMatchList(); break;
		case PageType.TopMatch: this.RefreshViewTopList(); break;
		case PageType.BotMatch: this.RefreshViewBotList(); break;
		}
	}

	private void RefreshMyMatchList()
	{
		// 초기화
		if(null == this.unit_ListUI)
		{
			return;
		}

		this.unit_ListUI.RemoveAll();

		// Listeners are cleared before adding, so repeated refreshes register UpdateItem only
		// once.
		InfiniteScrollRect infiniteScrollRect = this.unit_ListUI.scrollRect as InfiniteScrollRect;
		if(null != infiniteScrollRect)
		{
			infiniteScrollRect.OnStart(7, this.roundInfo.Count);
			infiniteScrollRect.onItemUpdated.RemoveAllListeners();
			infiniteScrollRect.onItemUpdated.AddListener(this.UpdateItem);			
		}

		int startIdx		= -1;
		int endIdx			= -1;
		bool isBotMove		= false;
		// Past seven matches, the seven-row window is placed around the first match flagged as the
		// user's.
		if(7 < this.roundInfo.Count)
		{
			int myMatchIdx	= -1;

			for(int i = 0; this.roundInfo.Count > i; i++)
			{
				Championship.RoundMatch round = this.roundInfo.Get(i);
				if(null == round)
				{
					continue;
				}

				if(true == round.isUserMatch)
				{
					myMatchIdx	= i;
					break;
				}
			}

			// With 20 matches and the user's match at index 15, 20 - 15 = 5 < 7, so startIdx is
			// 13. At index 18, startIdx is also 13, and 18 > 17 sets isBotMove.
			if((this.roundInfo.Count - myMatchIdx) < 7)
			{
				startIdx		= (this.roundInfo.Count - 7);
				if((this.roundInfo.Count - 3) < myMatchIdx)
				{
					isBotMove	= true;
				}
			}
			else
			{
				// If no match is marked as the player's, myMatchIdx stays -1 and Count + 1 is
				// never below 7, so the window starts at the first match.
				startIdx		= Math.Max(0, myMatchIdx);
			}
			endIdx				= startIdx + 7;
		}
		else
		{
			// When there are seven or fewer matches, the list starts at 0. Rows for which Get
			// yields null are skipped.
			startIdx	= 0;
			endIdx		= this.roundInfo.Count;
		}

		for(int i = startIdx; (startIdx + 7) > i; i++)
		{
			Championship.RoundMatch match = this.roundInfo.Get(i);
			if(null == match)
			{
				continue;
			}

			var item = this.unit_ListUI.AddItem<ChampionshipCustomRoundItemUI>();
			if(null != item)
			{
				item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
                // Parity uses the absolute index so the background matches what UpdateItem gives
                // the same match while scrolling.
                item.SetBackground(0 == i % 2 ? false : true);
                item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
                if (2 == this.roundInfo.Count)
                {
                    item.SetGameName(950610);   /* 준결승전 */
                }
                else if (1 == this.roundInfo.Count)
                {
                    item.SetGameName(950611);   /* 결승전 */
                }
                else
                {
                    item.SetGameName(0);        /* 예선전 */
                }
			}
		}

		if(null != infiniteScrollRect)
		{
			// When the user's match is among the last three, the content is shifted and paging
			// starts at the final seven; otherwise paging starts at startIdx and the scroll
			// position is reset.
			if(true == isBotMove)
			{
				infiniteScrollRect.content.anchoredPosition = new Vector2(infiniteScrollRect.content.anchoredPosition.x, 230.0f);
				infiniteScrollRect.OnStartPage(this.roundInfo.Count - 7, this.roundInfo.Count);
			}
			else
			{
				infiniteScrollRect.OnStartPage(startIdx);
				this.unit_ListUI.ResetPosition();
			}
		}
	}

	private void RefreshViewTopList()
	{
		// 초기화
		if(null == this.unit_ListUI)
		{
			return;
		}

		this.unit_ListUI.RemoveAll();

		InfiniteScrollRect infiniteScrollRect = this.unit_ListUI.scrollRect as InfiniteScrollRect;
		if(null != infiniteScrollRect)
		{
			infiniteScrollRect.OnStart(7, this.roundInfo.Count);
			infiniteScrollRect.onItemUpdated.RemoveAllListeners();
			infiniteScrollRect.onItemUpdated.AddListener(this.UpdateItem);			
		}

		int idx		= 0;
		// The top page always shows indices 0 to 6 from the start of the round.
		for(int i = 0; i < 7; i++)
		{
			Championship.RoundMatch match = this.roundInfo.Get(i);
			if(null == match)
			{
				continue;
			}

			var item = this.unit_ListUI.AddItem<ChampionshipCustomRoundItemUI>();
			if(null != item)
			{
				item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
                item.SetBackground(0 == i % 2 ? false : true);
                item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
                if (2 == this.roundInfo.Count)
                {
                    item.SetGameName(950610);   /* 준결승전 */
                }
                else if (1 == this.roundInfo.Count)
                {
                    item.SetGameName(950611);   /* 결승전 */
                }
                else
                {
                    item.SetGameName(0);        /* 예선전 */
                }
			}
			idx++;
		}

		this.unit_ListUI.ResetPosition();
	}

	private void RefreshViewBotList()
	{
		// 초기화
		if(null == this.unit_ListUI)
		{
			return;
		}

		this.unit_ListUI.RemoveAll();

		InfiniteScrollRect infiniteScrollRect = this.unit_ListUI.scrollRect as InfiniteScrollRect;
		if(null != infiniteScrollRect)
		{
			infiniteScrollRect.OnStart(7, this.roundInfo.Count);
			infiniteScrollRect.onItemUpdated.RemoveAllListeners();
			infiniteScrollRect.onItemUpdated.AddListener(this.UpdateItemDesc);
		}

		int idx		= 0;
		for(int i = 0; i < 7; i++)
		{
			// Reads from the end: with 10 matches, i = 0 shows match 9 and i = 6 shows match 3.
			Championship.RoundMatch match = this.roundInfo.Get((this.roundInfo.Count - (i + 1)));
			if(null == match)
			{
				continue;
			}

			var item = this.unit_ListUI.AddItem<ChampionshipCustomRoundItemUI>();
			if(null != item)
			{
				item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
                item.SetBackground(0 == i % 2 ? false : true);
                item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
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
			idx++;
		}
		this.unit_ListUI.ResetPosition();
	}

	/// <summary>
	/// Called by the scroll rect for each recycled row, with realIndex mapped directly to a match.
	/// It repeats the row setup used when the list is first filled.
	/// </summary>
	private void UpdateItem(RectTransform itemRect, int realIndex)
	{
		if(null == itemRect)
		{
			return;
		}

		ChampionshipCustomRoundItemUI item = itemRect.GetComponent<ChampionshipCustomRoundItemUI>();
		if(null == item)
		{
			return;
		}

		Championship.RoundMatch match = this.roundInfo.Get(realIndex);
		if(null == match)
		{
			return;
		}

		item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
        item.SetBackground(0 == realIndex % 2 ? false : true);
        item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
        if (2 == this.roundInfo.Count)
        {
            item.SetGameName(950610);           /* 준결승전 */
        }
        else if (1 == this.roundInfo.Count)
        {
            item.SetGameName(950611);           /* 결승전 */
        }
        else
        {
            item.SetGameName(0);                /* 예선전 */
        }
    }

	private void UpdateItemDesc(RectTransform itemRect, int realIndex)
	{
		if(null == itemRect)
		{
			return;
		}

		ChampionshipCustomRoundItemUI item = itemRect.GetComponent<ChampionshipCustomRoundItemUI>();
		if(null == item)
		{
			return;
		}

		// Uses the same reversed mapping as RefreshViewBotList, so realIndex 0 is the last match
		// and scrolling continues in descending order.
		Championship.RoundMatch match = this.roundInfo.Get((this.roundInfo.Count - (realIndex + 1)));
		if(null == match)
		{
			return;
		}

		item.Apply(this.userList, match, this.roomInfo.isJoinRoom);
        item.SetBackground(0 == realIndex % 2 ? false : true);
        item.onDetailUser = new Action<int, int>(this.OnUserDetailView);
        if (2 == this.roundInfo.Count)
        {
            item.SetGameName(950610);           /* 준결승전 */
        }
        else if (1 == this.roundInfo.Count)
        {
            item.SetGameName(950611);           /* 결승전 */
        }
        else
        {
            item.SetGameName(0);                /* 예선전 */
        }
    }

	private void OnUserDetailView(int accountID, int accountDivision)
	{
		if (null != this.onUserDetail)
		{
			this.onUserDetail(accountID, accountDivision);
		}
	}

    private void OnChangePage(PageType page)
    {
        // Selecting the page already shown does nothing, so Refresh is the way to redraw the same
        // page.
        if (this.pageType == page)
        {
            return;
        }

        this.pageType = page;

        this.RefreshList();
    }

    public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

    /// <summary>
    /// Each handler calls OnChangePage on both the on and off changes; the equality check in
    /// OnChangePage keeps a repeated page from redrawing.
    /// </summary>
    public void OnMyMatch(bool isOn)
    {
        if (true == isOn)
        {
        }
        this.OnChangePage(PageType.MyMatch);
    }

    public void OnTopView(bool isOn)
    {
        if (true == isOn)
        {
        }
        this.OnChangePage(PageType.TopMatch);
    }

    public void OnBotView(bool isOn)
    {
        if (true == isOn)
        {
        }
        this.OnChangePage(PageType.BotMatch);
    }
}
