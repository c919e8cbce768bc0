/*
 * Every panel of the screen reads one shared LineupUI.SetInfo, mSetInfo. Init wires each panel's
 * callbacks to this screen, Apply stores the info and draws, and each tab, pick, filter or sort
 * callback edits that info and then redraws the panels it affects. Picks build a source player and
 * then a partner; once both are set, OnFinishSelected opens LineupChangeUI, and that box's close
 * comes back through OnResetSelected. Apply must have set a non-null info before any callback
 * fires, since the filter, sort, finish and reset handlers and ApplyLists read mSetInfo without
 * checking it.
 */
using UnityEngine;

using LineupUI;

/// <summary>
/// The lineup manager: batter and pitcher tabs over the main lineup list, and beside it the graph
/// of the lineup or the reserve (storage) or inventory list. Picking two players opens
/// LineupChangeUI, which hands the swap to the setInfo's onSwapPlayer / onSwapPosition; the lists
/// are drawn again when it closes.
/// </summary>
public class LineupManageUI : UIBase
{
	/// <summary>
	/// Adds nothing; it is LineupUI.SetInfo under this screen's name.
	/// </summary>
	public class SetInfo : LineupUI.SetInfo
	{
	}

	[SerializeField] private LineupManageTopUI ui_MainTop = null;
	[SerializeField] private LineupManageListUI ui_MainList = null;
	[SerializeField] private LineupManageTabUI ui_LineupTab = null;
	[SerializeField] private LineupManageSubLitUI ui_SubList = null;
	[SerializeField] private LineupManageGraphUI ui_Graph = null;

	private LineupUI.SetInfo mSetInfo = null;

	/// <summary>
	/// View mode blocks every pick and long press.
	/// </summary>
	private bool isView { get { return null != mSetInfo && mSetInfo.isViewMode; } }
	/// <summary>
	/// 0 means no pick, the same value OnResetSelected passes to SetSelectCard to clear the marks.
	/// </summary>
	private int srcUniqueID { get { return (null == mSetInfo || null == mSetInfo.changeSrcPlayer) ? 0 : mSetInfo.changeSrcPlayer.cardUID; } }
	private int dstUniqueID { get { return (null == mSetInfo || null == mSetInfo.changeDstPlayer) ? 0 : mSetInfo.changeDstPlayer.cardUID; } }

	public static LineupManageUI Active(UIManager uiMgr, int index, GameObject goUIParents = null)
	{
		if (null != uiMgr)
			return uiMgr.Active<LineupManageUI>(index, new UIResc("Lineup", "LineupManage", "LineupManageUI"), goUIParents);
		return null;
	}

	public override void Init()
	{
		base.Init();

		if (null != ui_MainTop)
		{
			ui_MainTop.Init();
			ui_MainTop.onTabChange = OnMainTabChange;
		}
		if (null != ui_MainList)
		{
			ui_MainList.Init();
			ui_MainList.onSelectPlayer = OnSelectPlayer;
			ui_MainList.onLongPress = OnLongPressPlayer;
		}
		if (null != ui_LineupTab)
		{
			ui_LineupTab.Init();
			ui_LineupTab.onTabChange = OnSubTabChange;
		}
		if (null != ui_SubList)
		{
			ui_SubList.Init();
			ui_SubList.onSelectPlayer = OnSelectSubPlayer;
			ui_SubList.onFiltering = OnFilterPlayer;
			ui_SubList.onSorting = OnSortingPlayer;
		}
		if (null != ui_Graph)
		{
			ui_Graph.Init();
			ui_Graph.onDropdownChanged = OnGraphChange;
		}
	}

	public override void Clear()
	{
		if (null != ui_MainTop)
			ui_MainTop.Clear();
		if (null != ui_MainList)
			ui_MainList.Clear();
		if (null != ui_LineupTab)
			ui_LineupTab.Clear();
		if (null != ui_SubList)
			ui_SubList.Clear();
		if (null != ui_Graph)
			ui_Graph.Clear();

		base.Clear();
	}

	/// <summary>
	/// A null info is stored and nothing is drawn; the two tab panels are drawn only here, while
	/// ApplyLists redraws the lists.
	/// </summary>
	public void Apply(LineupUI.SetInfo setInfo)
	{
		mSetInfo = setInfo;
		if (null == setInfo)
			return;

		if (null != ui_MainTop)
			ui_MainTop.Apply(setInfo.mainTab);
		if (null != ui_LineupTab)
			ui_LineupTab.Apply(setInfo);

		ApplyLists(true);
	}

	/// <summary>
	/// The main list, then the graph or the reserve list, whichever the sub tab shows.
	/// </summary>
	private void ApplyLists(bool isPlayAni)
	{
		if (null != ui_MainList)
		{
			ui_MainList.Apply(mSetInfo, isPlayAni);
			ui_MainList.SetActiveGraph(mSetInfo.isGraph);
			ui_MainList.SetActiveStamina(mSetInfo.isShowStamina);
		}

		if (null != ui_Graph)
		{
			ui_Graph.SetActive(mSetInfo.isGraph);
			if (mSetInfo.isGraph)
				ui_Graph.Apply(mSetInfo);
		}

		if (null != ui_SubList)
		{
			// The graph flag switches both the main list's graph column and the graph panel,
			// independently of whether the sub list shows.
			bool isSubList = SubTab.Storage == mSetInfo.subTab || SubTab.Inventory == mSetInfo.subTab;
			ui_SubList.SetActive(isSubList);
			if (isSubList)
				ui_SubList.Apply(mSetInfo);
		}
	}

	private void OnMainTabChange(MainTab mainTab)
	{
		// Switching between batters and pitchers drops the filter, resets the sort to Overall and
		// clears both picks, since they name players of the other tab.
		if (null == mSetInfo || mSetInfo.mainTab == mainTab)
			return;

		mSetInfo.mainTab = mainTab;
		mSetInfo.currentFilter = 0;
		mSetInfo.currentSort = PlayerSort.Overall;
		mSetInfo.changeSrcPlayer = null;
		mSetInfo.changeDstPlayer = null;

		ApplyLists(true);
	}

	private void OnSubTabChange(SubTab subTab)
	{
		if (null == mSetInfo)
			return;

		// The sound plays even when the tab already showing is tapped again.
		AppSound.PlayUISound(UIEffectSound.Ok, true);

		if (mSetInfo.subTab == subTab)
			return;

		mSetInfo.subTab = subTab;
		// Only the partner is cleared, so a main-list pick survives switching sub tabs; the lists
		// animate only when the graph will show.
		mSetInfo.currentFilter = 0;
		mSetInfo.changeDstPlayer = null;

		ApplyLists(mSetInfo.isGraph);
	}

	private void OnGraphChange(GraphType graphType)
	{
		if (null == mSetInfo)
			return;

		mSetInfo.graphType = graphType;

		if (null != ui_MainList)
			ui_MainList.RefreshGraph(mSetInfo);
		if (null != ui_Graph)
			ui_Graph.RefreshGraph(mSetInfo);
	}

	/// <summary>
	/// The first pick is the player to change, the second the one to change with; a second tap on
	/// a pick takes it back.
	/// </summary>
	private void OnSelectPlayer(PlayerBase playerBase)
	{
		if (isView || null == mSetInfo)
			return;

		// Trace: nothing picked, tap A: A becomes the source. Tap B: B becomes the partner. Tap A
		// again: B becomes the source and the partner is cleared. Tapping the partner again only
		// clears it.
		if (null == mSetInfo.changeSrcPlayer)
		{
			mSetInfo.changeSrcPlayer = playerBase;
			if (null != ui_SubList && !mSetInfo.isGraph)
				ui_SubList.Refresh();
		}
		else if (mSetInfo.changeSrcPlayer.cardUID == playerBase.cardUID)
		{
			mSetInfo.changeSrcPlayer = mSetInfo.changeDstPlayer;
			mSetInfo.changeDstPlayer = null;
			if (null != ui_SubList && !mSetInfo.isGraph)
				ui_SubList.Refresh();
		}
		else if (null != mSetInfo.changeDstPlayer && mSetInfo.changeDstPlayer.cardUID == playerBase.cardUID)
		{
			mSetInfo.changeDstPlayer = null;
		}
		else
		{
			mSetInfo.changeDstPlayer = playerBase;
		}

		if (null != ui_MainList)
			ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);

		OnFinishSelected();
	}

	/// <summary>
	/// A reserve or inventory player can only be the one changed with.
	/// </summary>
	private void OnSelectSubPlayer(PlayerBase playerBase)
	{
		// Sub-list taps are ignored until a main-list player is the source.
		if (isView || null == mSetInfo || null == mSetInfo.changeSrcPlayer)
			return;

		if (null != mSetInfo.changeDstPlayer && mSetInfo.changeDstPlayer.cardUID == playerBase.cardUID)
			mSetInfo.changeDstPlayer = null;
		else
			mSetInfo.changeDstPlayer = playerBase;

		if (null != ui_SubList)
			ui_SubList.SetSelectCard(srcUniqueID, dstUniqueID);

		OnFinishSelected();
	}

	private void OnLongPressPlayer(PlayerBase playerBase)
	{
		if (isView || null == mSetInfo)
			return;

		// A long press makes the player the source at once and drops any partner, without opening
		// the change box.
		mSetInfo.changeSrcPlayer = playerBase;
		mSetInfo.changeDstPlayer = null;

		if (null != ui_SubList && !mSetInfo.isGraph)
			ui_SubList.Refresh();
		if (null != ui_MainList)
			ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);
	}

	private void OnFinishSelected()
	{
		if (null == mSetInfo.changeSrcPlayer || null == mSetInfo.changeDstPlayer)
			return;

		// The box gets the roster and team id, and OnResetSelected as its close callback, before
		// it opens.
		mSetInfo.changeInfo.teamRoster = mSetInfo.teamRoster;
		mSetInfo.changeInfo.teamTID = mSetInfo.teamTID;
		mSetInfo.changeInfo.onRefresh = OnResetSelected;

		LineupChangeUI.Open(mSetInfo.changeInfo);
	}

	/// <summary>
	/// The change box closed: the picks go, and the lists are drawn again from the roster when
	/// the players were swapped.
	/// </summary>
	private void OnResetSelected(bool isChanged)
	{
		mSetInfo.changeSrcPlayer = null;
		mSetInfo.changeDstPlayer = null;

		// After a swap the filter resets and every list is redrawn from the roster without
		// animation; after a cancel only the marks are cleared.
		if (isChanged)
		{
			mSetInfo.currentFilter = 0;
			ApplyLists(false);
			return;
		}

		if (null != ui_MainList)
			ui_MainList.SetSelectCard(0, 0);
		if (null != ui_SubList && !mSetInfo.isGraph)
		{
			ui_SubList.SetSelectCard(0, 0);
			ui_SubList.Refresh();
		}
	}

	private void OnFilterPlayer(int index)
	{
		// Filter and sort only redraw the reserve or inventory list.
		mSetInfo.currentFilter = index;
		if (null != ui_SubList)
			ui_SubList.Refresh();
	}

	private void OnSortingPlayer(PlayerSort sortType)
	{
		mSetInfo.currentSort = sortType;
		if (null != ui_SubList)
			ui_SubList.Refresh();
	}
}
