/*
 * Shows one page of custom championship rooms in a fixed set of slots and tracks the current and
 * last page. Prev, Next and Refresh clicks become start-index requests sent through onReqPage. The
 * scene answers by calling Apply with the start index and the total count; Apply recomputes the
 * page numbers and fills the slots from champMgr.roomList. The other buttons only forward to the
 * callbacks the scene assigned. Refresh is throttled by a five-second timer that Update counts
 * down on the button label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ChampionshipCustomLobbySceneUI : UIBase
{
	#region UI Variables

	[SerializeField]
	GameObject go_EmptyGroup;

	[SerializeField]
	Unit.UnitStringUI unit_Strings;

	[SerializeField]
	ChampionshipCustomRoomListItemUI[] ui_Rooms;

	[SerializeField]
	Text text_Page;

	[SerializeField]
	Button button_Prev;

	[SerializeField]
	Button button_Next;

	[SerializeField]
	Button button_Refresh;
	[SerializeField]
	Text text_Refresh;

	#endregion

	#region Members

	/// <summary>
	/// After Apply, curPage is 1-based for any positive start index, and maxPage is never below 1.
	/// </summary>
	int curPage;
	int maxPage;

	Championship.RoomList roomList;

	bool isRefresh;
	ExpireTimer refreshTimer = new ExpireTimer();
	#endregion

	#region Properties

	/// <summary>
	/// The slot count sets the page size for every request; with no slots array it is 0.
	/// </summary>
	public int pageItemCount
	{
		get { return ui_Rooms == null ? 0 : ui_Rooms.Length; }
	}

	public int curStartIdx
	{
		get;
		set;
	}

	public PageViewType pageViewType
	{
		get;
		private set;
	}

	public Action<int, int> onReqPage
	{
		get;
		set;
	}

	public Action onCreateRoom
	{
		get;
		set;
	}

	public Action onSearchRoom
	{
		get;
		set;
	}

	public Action onIntpuRoomNo
	{
		get;
		set;
	}

	public Action<int> onEnterRoom
	{
		get;
		set;
	}

	public Action<int> onEnterViewer
	{
		get;
		set;
	}

	private ChampionshipManager champMgr
	{
		get { return Singleton<ChampionshipManager>.Inst; }
	}

	#endregion

	public override void Init()
	{
		base.Init();

		InitString();

		// Every slot starts hidden until a list is applied.
		foreach (var entity in ui_Rooms)
		{
			entity.Init();
			entity.Apply(null);
		}

		isRefresh = false;
		refreshTimer.Active(0);

		UIUtil.SetText(text_Refresh, 950099);	// 대기방 리로드

		// The paging controls stay hidden until the first Apply.
		UIUtil.SetActive(text_Page, false);
		UIUtil.SetActive(button_Prev, false);
		UIUtil.SetActive(button_Next, false);

		UIUtil.SetButtonEnabled(button_Prev, false);
		UIUtil.SetButtonEnabled(button_Next, false);
	}

	/// <summary>
	/// Worked numbers with 5 slots: startIdx 6 gives curPage 1 + 6/5 = 2, and maxListCount 12 gives
	/// maxPage ceil(12/5) = 3. A count of 0 or 1 gives maxPage 1, and a startIdx of 0 or less gives
	/// curPage 0.
	/// </summary>
	public void Apply(int startIdx, int maxListCount)
	{
		curStartIdx = startIdx;
		curPage = 0 >= startIdx ? 0 : 1 + startIdx / pageItemCount;
		maxPage = 0 >= (maxListCount - 1) ? 1 : Mathf.CeilToInt((float)maxListCount / (float)pageItemCount);

		RefreshPage();
		// Slots are filled from champMgr.roomList as it stands when Apply is called.
		ApplyItems(champMgr.roomList);
	}

	/// <summary>
	/// While a refresh cooldown runs, the label is given refreshTimer.seconds + 1 each frame. When
	/// the timer expires, the normal label returns and the button is enabled again.
	/// </summary>
	public void Update()
	{
		if (!isRefresh)
			return;

		UIUtil.SetText(text_Refresh, 950100, refreshTimer.seconds + 1);

		if (refreshTimer.isExpire)
		{
			isRefresh = false;
			UIUtil.SetText(text_Refresh, 950099);	// 대기방 리로드
			UIUtil.SetButtonEnabled(button_Refresh, true);
		}
	}

	#region Method

	private void InitString()
	{
		// 대회 진행 : 친구들과 PVP로 실력을 겨루어 보세요!
		Unit.UnitStringUI.Set(unit_Strings, 0, 950019);

		// 방 만들기
		Unit.UnitStringUI.Set(unit_Strings, 1, 950020);

		// 방 이름
		Unit.UnitStringUI.Set(unit_Strings, 2, 950116);

		// 게임 이닝 설정
		Unit.UnitStringUI.Set(unit_Strings, 3, 950117);

		// 참가 비용 설정
		Unit.UnitStringUI.Set(unit_Strings, 4, 950118);

		// 입장 제한 설정
		Unit.UnitStringUI.Set(unit_Strings, 5, 950119);

		// 플레이어 타입 설정
		Unit.UnitStringUI.Set(unit_Strings, 6, 950120);

		// 공개 대기방
		Unit.UnitStringUI.Set(unit_Strings, 7, 950121);

		// 라운드
		Unit.UnitStringUI.Set(unit_Strings, 8, 950122);

		// 소요 시간
		Unit.UnitStringUI.Set(unit_Strings, 9, 950123);

		// 참가 인원
		Unit.UnitStringUI.Set(unit_Strings, 10, 950124);
	}

	void ResetItems()
	{
		foreach (var entity in ui_Rooms)
		{
			entity.Apply(null);
		}
	}

	/// <summary>
	/// All slots are cleared first, so a shorter page leaves no rooms behind from the previous
	/// page. Rooms beyond the slot count are not shown.
	/// </summary>
	void ApplyItems(Championship.RoomList roomList)
	{
		ResetItems();

		if (null == roomList || 0 >= roomList.Count)
		{
			UIUtil.SetActive(go_EmptyGroup, true);
			return;
		}

		UIUtil.SetActive(go_EmptyGroup, false);

		for (int maxCount = Mathf.Min(roomList.Count, pageItemCount), i = 0; i < maxCount; ++i)
		{
			ui_Rooms[i].Apply(roomList[i]);
			// The handler is rebound on each apply; a slot click reaches the scene through
			// OnEnterRoom below.
			ui_Rooms[i].onEnterRoom = new Action<int>(this.OnEnterRoom);
		}
	}

	void RefreshPage()
	{
		UIUtil.SetActive(text_Page, true);
		UIUtil.SetActive(button_Prev, true);
		UIUtil.SetActive(button_Next, true);

		UIUtil.SetText(text_Page, "{0}/{1}", curPage, maxPage);

		// Prev is disabled on page 1 or lower and Next on the last page, so 3/3 leaves only Prev
		// enabled.
		UIUtil.SetButtonEnabled(button_Prev, 1 >= curPage ? false : true);
		UIUtil.SetButtonEnabled(button_Next, curPage >= maxPage ? false : true);
	}

	/// <summary>
	/// The result is clamped to 1..maxPage, so Prev on page 1 requests page 1 again instead of page
	/// 0.
	/// </summary>
	int GetPageNo(int incPage)
	{
		return Mathf.Clamp(curPage + incPage, 1, maxPage);
	}

	#endregion

	#region Event Calls

	void OnEnterRoom(int roomID)
	{
		if (null != onEnterRoom)
			onEnterRoom(roomID);
	}

	void OnEnterViewer(int roomID)
	{
		if (null != onEnterViewer)
		{
			onEnterViewer(roomID);
		}
	}
	#endregion

	#region Button Events

	public void SetPageViewType(PageViewType pageViewType)
	{
		this.pageViewType = pageViewType;
	}

	public void OnClickNextPage()
	{
		if (null != onReqPage)
		{
			int pageNo = GetPageNo(1);
			// The page number maps to a 1-based start index: with 5 slots, page 3 gives (3-1)*5+1
			// = 11.
			onReqPage.Invoke((pageNo - 1) * pageItemCount + 1, pageItemCount);
		}
	}

	public void OnClickPrevPage()
	{
		if (null != onReqPage)
		{
			int pageNo = GetPageNo(-1);
			onReqPage.Invoke((pageNo - 1) * pageItemCount + 1, pageItemCount);
		}
	}

	public void OnClickCreate()
	{
		if (null != onCreateRoom)
			onCreateRoom();
	}

	public void OnClickSearch()
	{
		if (null != onSearchRoom)
			onSearchRoom();
	}

	/// <summary>
	/// Refresh always goes back to the first page, then disables the button for five seconds.
	/// </summary>
	public void OnClickRefresh()
	{
		if (null != onReqPage)
		{
			onReqPage.Invoke(1, pageItemCount);
			isRefresh = true;
			refreshTimer.Active(5); // 5 seconds
			UIUtil.SetButtonEnabled(button_Refresh, false);
		}
	}

	public void OnClickInputRoomNo()
	{
		if (null != onIntpuRoomNo)
			onIntpuRoomNo();
	}
	#endregion

	#region Sound Event
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
	#endregion

	#region Enum
	public enum PageViewType
	{
		Default = 0,
		Search,
	}
	#endregion
}
