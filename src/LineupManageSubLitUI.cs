/*
 * Lists the storage players that can be swapped into the lineup, using a recycling infinite
 * scroll. Only as many card items as the view holds are created, and UpdateItems refills a reused
 * item from filteredList by its real index. Apply stores the SetInfo and rebuilds the list, the
 * filter dropdown and the sort dropdown. Refresh is registered with RefreshUI under key 0 and
 * rebuilds only the list and the filter. Dropdown changes are not applied here; they are forwarded
 * through onFiltering and onSorting for the owner to act on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;

public class LineupManageSubLitUI : UIBase
{
	[SerializeField]
	private Unit.UnitScrollRectUI unitScroll;
	[SerializeField]
	private InfiniteScrollRect infiniteScroll;
	[SerializeField]
	private Text txtNoneDesc;
	[SerializeField]
	private DropdownEx dropdownFilter;
	[SerializeField]
	private DropdownEx dropdownSorter;

	public Action<PlayerBase> onSelectPlayer { get; set; }
	public Action<int> onFiltering { get; set; }
	public Action<LineupUI.PlayerSort> onSorting { get; set; }

	/// <summary>
	/// The last SetInfo given to Apply, read by Refresh, Filtering, GetStat and UpdateItems, so
	/// Apply must run before any of them.
	/// </summary>
	private LineupUI.SetInfo setInfo { get; set; }
	/// <summary>
	/// The filtered and sorted storage players behind the infinite scroll; UpdateItems indexes this
	/// list by realIndex.
	/// </summary>
	private List<PlayerBase> filteredList = null;

	public override void Init()
	{
		base.Init();

		if (null != unitScroll)
			unitScroll.Init();

		if (null != dropdownFilter)
		{
			dropdownFilter.onValueChanged.RemoveAllListeners();
			dropdownFilter.onValueChanged.AddListener(OnDropdownFiltering);
		}
		if (null != dropdownSorter)
		{
			dropdownSorter.onValueChanged.RemoveAllListeners();
			dropdownSorter.onValueChanged.AddListener(OnDropdownSorting);
		}

		// Removing key 0 before adding it keeps a single Refresh registration when Init runs
		// again; Clear removes it as well.
		RefreshUI.Remove( 0 );
		RefreshUI.Add( this.Refresh, 0 );
	}

	public override void Clear()
	{
		RefreshUI.Remove( 0 );

		if (null != unitScroll)
			unitScroll.Clear();

		base.Clear();
	}

	public void Apply(LineupUI.SetInfo setInfo)
	{
		if (null == unitScroll)
			return;

		this.setInfo = setInfo;

		ApplyScroll(setInfo);
		ApplyFilter(setInfo);
		ApplySorter(setInfo);
	}

	public void Refresh()
	{
		ApplyScroll( setInfo );
		ApplyFilter( setInfo );
	}

	/// <summary>
	/// Filters the storage players, sorts them and starts the infinite scroll with the full count,
	/// but creates only min(viewCount, count) items. For example, a viewCount of 6 and 40 matches
	/// gives 6 items, and the rest are reached by recycling through UpdateItems.
	/// </summary>
	private void ApplyScroll (LineupUI.SetInfo setInfo)
	{
		unitScroll.RemoveAll();

		filteredList = setInfo.storageLineups;
	
		filteredList = Utility.Filter<PlayerBase>(filteredList, Filtering);

		// The none text is shown only when Filter returns null; the method then returns before
		// touching the infinite scroll.
		if (null == filteredList)
		{
			UIUtil.SetActive(txtNoneDesc, true);
			return;
		}

		filteredList.Sort(Sorting);
		UIUtil.SetActive(txtNoneDesc, false);

		int itemCount = Mathf.Min(infiniteScroll.viewCount, filteredList.Count);

		infiniteScroll.OnStart(infiniteScroll.viewCount, filteredList.Count);
		// The listener is replaced rather than added, so repeated rebuilds don't stack handlers.
		infiniteScroll.onItemUpdated.RemoveAllListeners();
		infiniteScroll.onItemUpdated.AddListener(UpdateItems);

		for (int i = 0; i < itemCount; ++i)
		{

			LineupManageCardUI ui = unitScroll.AddItem<LineupManageCardUI>();

			if (null != ui)
			{
				ui.Apply(setInfo, filteredList[i]);
				ui.onSelectPlayer = OnClickCard;
			}
		}

		// Forces the layout to update now, so the new items are sized within this frame.
		UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate( unitScroll.content );
	}

	private void ApplyFilter (LineupUI.SetInfo setInfo)
	{
		if (null == dropdownFilter)
			return;

		dropdownFilter.ClearOptions();

		List<string> optionsList = new List<string>();
		int initVal = setInfo.currentFilter;

		if (null != setInfo.changeSrcPlayer && false == setInfo.changeSrcPlayer.isPitcher && PlayerPosition.DH != setInfo.changeSrcPlayer.position )
		{
			for (LineupUI.SelectedFilter i = 0; i < LineupUI.SelectedFilter.Num; ++i)
			{
				optionsList.Add( GetFilterName(i) );
			}

			initVal = (int)LineupUI.SelectedFilter.None;
		}
		else if (true == setInfo.isBatter)
		{
			for (LineupUI.BatterFilter i = 0; i < LineupUI.BatterFilter.Num; ++i)
			{
				optionsList.Add( GetFilterName(i) );
			}
		}
		else
		{
			for (LineupUI.PitcherFilter i = 0; i < LineupUI.PitcherFilter.Num; ++i)
			{
				optionsList.Add( GetFilterName(i) );
			}
		}

		dropdownFilter.AddOptions(optionsList);
		dropdownFilter.value = initVal;
		dropdownFilter.interactable = (null != setInfo.changeSrcPlayer && false == setInfo.changeSrcPlayer.isPitcher && PlayerPosition.DH != setInfo.changeSrcPlayer.position) ? false : true;
	}

	private void ApplySorter (LineupUI.SetInfo setInfo)
	{
		if (null == dropdownSorter)
			return;
		
		dropdownSorter.ClearOptions();

		List<string> optionsList = new List<string>();

		// One option per PlayerSort value in enum order, so a dropdown index equals the PlayerSort
		// value that OnDropdownSorting casts it to.
		for (LineupUI.PlayerSort i = 0; i < LineupUI.PlayerSort.Num; ++i)
		{
			optionsList.Add(GetSortName(i, setInfo.isBatter));
		}

		dropdownSorter.AddOptions(optionsList);
		dropdownSorter.value = (int)setInfo.currentSort;
	}

	/// <summary>
	/// Labels come from the string table by id; a value with no case gives "-".
	/// </summary>
	private string GetFilterName (LineupUI.BatterFilter filter)
	{
		switch (filter)
		{
		case LineupUI.BatterFilter.All:		return Utility.GetString(990120);
		case LineupUI.BatterFilter.C:		return Utility.GetString(900065);
		case LineupUI.BatterFilter.FB:		return Utility.GetString(900066);
		case LineupUI.BatterFilter.SB:		return Utility.GetString(900067);
		case LineupUI.BatterFilter.TB:		return Utility.GetString(900068);
		case LineupUI.BatterFilter.SS:		return Utility.GetString(900069);
		case LineupUI.BatterFilter.LF:		return Utility.GetString(900070);
		case LineupUI.BatterFilter.CF:		return Utility.GetString(900071);
		case LineupUI.BatterFilter.RF:		return Utility.GetString(900072);
		case LineupUI.BatterFilter.DH:		return Utility.GetString(900064);
		}

		return "-";
	}

	private string GetFilterName (LineupUI.PitcherFilter filter)
	{
		switch (filter)
		{
		case LineupUI.PitcherFilter.All:	return Utility.GetString(990121);
		case LineupUI.PitcherFilter.SP:		return Utility.GetString(900039);
		case LineupUI.PitcherFilter.RP:		return Utility.GetString(900040);
		case LineupUI.PitcherFilter.CP:		return Utility.GetString(900041);
		}

		return "-";
	}

	private string GetFilterName(LineupUI.SelectedFilter filter)
	{
		switch (filter)
		{
		case LineupUI.SelectedFilter.None:	return Utility.GetString( 990124 );
		}

		return "-";
	}

	/// <summary>
	/// Picks the batter or pitcher stat label for the sort slot and inserts it into a format
	/// string; an unmatched type leaves strNum at 0.
	/// </summary>
	private string GetSortName (LineupUI.PlayerSort sortType, bool bBatter)
	{
		int strNum = 0;

		switch (sortType)
		{
		case LineupUI.PlayerSort.Overall:		strNum = 990119;					break;
		case LineupUI.PlayerSort.Stat_1:		strNum = (bBatter) ? 900000 : 900006;		break;
		case LineupUI.PlayerSort.Stat_2:		strNum = (bBatter) ? 900001 : 900007;		break;
		case LineupUI.PlayerSort.Stat_3:		strNum = (bBatter) ? 900002 : 900008;		break;
		case LineupUI.PlayerSort.Stat_4:		strNum = (bBatter) ? 900003 : 900009;		break;
		}

		return Utility.GetStringFormat(990122, Utility.GetString(strNum));
	}

	/// <summary>
	/// Predicate for Utility.Filter. If a fielder other than DH is being changed, the dropdown is
	/// ignored and a player passes only if they can play that position. Otherwise batters are
	/// matched by playable position and pitchers by mainPosition. A filter index with no case
	/// returns false.
	/// </summary>
	private bool Filtering (PlayerBase playerBase)
	{
		if (null != setInfo.changeSrcPlayer && false == setInfo.changeSrcPlayer.isPitcher &&
			PlayerPosition.DH != setInfo.changeSrcPlayer.position )
		{
			return playerBase.IsPlayerablePosition(setInfo.changeSrcPlayer.position);
		}

		if (true == setInfo.isBatter)
		{
			switch (setInfo.currentFilter)
			{
			case (int)LineupUI.BatterFilter.All:		return true;
			case (int)LineupUI.BatterFilter.C:		return playerBase.IsPlayerablePosition( PlayerPosition.C );
			case (int)LineupUI.BatterFilter.FB:		return playerBase.IsPlayerablePosition( PlayerPosition.FB );
			case (int)LineupUI.BatterFilter.SB:		return playerBase.IsPlayerablePosition( PlayerPosition.SB );
			case (int)LineupUI.BatterFilter.TB:		return playerBase.IsPlayerablePosition( PlayerPosition.TB );
			case (int)LineupUI.BatterFilter.SS:		return playerBase.IsPlayerablePosition( PlayerPosition.SS );
			case (int)LineupUI.BatterFilter.LF:		return playerBase.IsPlayerablePosition( PlayerPosition.LF );
			case (int)LineupUI.BatterFilter.CF:		return playerBase.IsPlayerablePosition( PlayerPosition.CF );
			case (int)LineupUI.BatterFilter.RF:		return playerBase.IsPlayerablePosition( PlayerPosition.RF );
			case (int)LineupUI.BatterFilter.DH:		return playerBase.IsPlayerablePosition( PlayerPosition.DH );
			}
		}
		else
		{
			switch (setInfo.currentFilter)
			{
			case (int)LineupUI.PitcherFilter.All:	return true;
			case (int)LineupUI.PitcherFilter.SP:		return (playerBase.mainPosition == PlayerPosition.SP);
			case (int)LineupUI.PitcherFilter.RP:		return (playerBase.mainPosition == PlayerPosition.RP);
			case (int)LineupUI.PitcherFilter.CP:		return (playerBase.mainPosition == PlayerPosition.CP);
			}
		}

		return false;
	}

	/// <summary>
	/// Sorts by the current sort stat, highest first, with ties broken by the higher cardUID. For
	/// example, stats 80 and 75 put the 80 first, and equal stats with cardUIDs 12 and 9 put 12
	/// first.
	/// </summary>
	private int Sorting (PlayerBase lpb, PlayerBase rpb)
	{
		int leftValue = GetStat(lpb);
		int rightValue = GetStat(rpb);

		if (leftValue < rightValue)
			return +1;
		else if (leftValue > rightValue)
			return -1;

		if (lpb.cardUID > rpb.cardUID)
			return -1;
		else if (lpb.cardUID < rpb.cardUID)
			return +1;
		
		return 0;
	}

	/// <summary>
	/// Uses the same stat mapping as the graph types, driven by setInfo.currentSort; a null player
	/// or an unmatched sort gives 0.
	/// </summary>
	private int GetStat (PlayerBase playerBase)
	{
		if (null != playerBase)
		{
			switch (setInfo.currentSort)
			{
			case LineupUI.PlayerSort.Overall:	return playerBase.overall;
			case LineupUI.PlayerSort.Stat_1:		return playerBase.GetStat( (setInfo.isBatter) ? PlayerStat.B_Cont : PlayerStat.P_Velo );
			case LineupUI.PlayerSort.Stat_2:		return playerBase.GetStat( (setInfo.isBatter) ? PlayerStat.B_Power : PlayerStat.P_Move );
			case LineupUI.PlayerSort.Stat_3:		return playerBase.GetStat( (setInfo.isBatter) ? PlayerStat.B_Speed : PlayerStat.P_Control );
			case LineupUI.PlayerSort.Stat_4:		return playerBase.GetStat( (setInfo.isBatter) ? PlayerStat.B_Reflex : PlayerStat.P_Stamina );
			}
		}

		return 0;
	}

	/// <summary>
	/// srcCardTID gets the Main highlight and dstCardTID the Sub highlight, checked in that order,
	/// so a card matching both gets only Main. All other cards have both highlights cleared.
	/// </summary>
	public void SetSelectCard(int srcCardTID, int dstCardTID)
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageCardUI ui = unitScroll.FindItem<LineupManageCardUI>(i);

			if (null != ui )
			{
				if (srcCardTID == ui.cardUID)
				{
					ui.SetSelect(true, LineupUI.CardSelect.Main);
				}
				else if (dstCardTID == ui.cardUID)
				{
					ui.SetSelect(true, LineupUI.CardSelect.Sub);
				}
				else
				{
					ui.SetSelect(false, LineupUI.CardSelect.Main);
					ui.SetSelect(false, LineupUI.CardSelect.Sub);
				}
			}
		}
	}

	public void OnClickCard(PlayerBase playerBase)
	{
		if (null != onSelectPlayer)
			onSelectPlayer(playerBase);
	}

	/// <summary>
	/// The dropdown handlers only forward the index; the sort index is cast to PlayerSort, which
	/// relies on the option order built in ApplySorter.
	/// </summary>
	public void OnDropdownFiltering(int index)
	{
		if (null != onFiltering)
			onFiltering(index);
	}

	public void OnDropdownSorting(int index)
	{
		if (null != onSorting)
			onSorting((LineupUI.PlayerSort)index);
	}

	/// <summary>
	/// Called by the infinite scroll when it reuses an item. realIndex is the position in
	/// filteredList, and the click handler is attached again.
	/// </summary>
	void UpdateItems(RectTransform item, int realIndex)
	{
		var component = item.GetComponent<LineupManageCardUI>();

		if (null != component)
		{
			component.Apply( setInfo, filteredList[realIndex] );
			component.onSelectPlayer = OnClickCard;
		}
	}
}
