/*
 * Shows championship rooms as pages of a horizontal snap scroller and reports the page the player
 * lands on through onSelectItem. Apply stores a room list, clears old rows, rebuilds them through
 * Refresh and resets the scroll position. RefreshList rebuilds every row on each call, skipping
 * rooms in the Idle state, and adds one pool item per shown room. Default jumps back to the first
 * page once rooms exist. Init must run first so the pool is ready.
 */
using System;
using Unit;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class ChampionshipOfficialLobbyListUI : UIBase
{
	private Championship.RoomList roomList { get; set; }

	[SerializeField] private UnitStringUI unit_Strings;
	[SerializeField] private UnitScrollRectUI unit_RoomList;
	[SerializeField] private UnitPoolUI unit_Pool;

	[SerializeField] private HorizontalScrollSnap ui_ScrollSnap;

	public Action<int> onSelectItem { get; set; }

	public override void Init()
	{
		base.Init();

		if (null != unit_Pool)
		{
			unit_Pool.Init();
		}
    }

	public void Apply(Championship.RoomList roomList)
	{
		this.roomList = roomList;

		// A null list returns before anything is cleared, so the rows already shown stay on screen
		// and Default does nothing.
		if (roomList == null) { return; }

		if (null != unit_RoomList)
		{
			unit_RoomList.RemoveAll();
		}

		Refresh();

		unit_RoomList.ResetPosition();
	}

	public void Default()
	{
		if (roomList == null || roomList.Count <= 0 || null == ui_ScrollSnap) { return; }

		ui_ScrollSnap.ChangePage(0);
	}

	public void Refresh()
	{
		RefreshList();
	}

	private void RefreshList()
	{
		if (null == unit_RoomList) { return; }

		if (null != unit_Pool)
		{
			unit_Pool.ClearItem();
        }

		unit_RoomList.RemoveAll();

		// Idle rooms are skipped, so the number of rows and pool items equals the number of
		// non-Idle rooms, not roomList.Count.
		for (int i = 0; i < roomList.Count; ++i)
		{
			if((int)roomList[i].champState == (int)eChampRoomState.Idle)
			{
				continue;
			}

			// Looks up a row by the room index i and falls back to AddItem when none is found.
			ChampionshipOfficialLobbyListItemUI roomListItemUI = unit_RoomList.FindItem<ChampionshipOfficialLobbyListItemUI>(i);
			if (null == roomListItemUI)
			{
				roomListItemUI = unit_RoomList.AddItem<ChampionshipOfficialLobbyListItemUI>();
			}

			if(null != roomListItemUI)
			{
				roomListItemUI.Init();
				roomListItemUI.Apply(roomList[i]);
			}

			if(null != unit_Pool)
			{
				unit_Pool.AddItem();
			}
		}

		if(null != ui_ScrollSnap)
		{
			ui_ScrollSnap.Initialize();	

			// Removing before adding keeps exactly one subscription per event, because RefreshList
			// runs on every Refresh and would otherwise stack handlers.
			ui_ScrollSnap.OnSelectionPageChangedEvent.RemoveListener(OnPageSelect);
			ui_ScrollSnap.OnSelectionChangeEndEvent.RemoveListener(OnPageSelect);
			ui_ScrollSnap.OnSelectionPageChangedEvent.AddListener(OnPageSelect);
			ui_ScrollSnap.OnSelectionChangeEndEvent.AddListener(OnPageSelect);
		}
    }

	/// <summary>
	/// Both snap events route here, so one page change can report the same index twice.
	/// </summary>
	private void OnPageSelect(int index)
	{
		if (null == onSelectItem) { return; }

		onSelectItem(index);
	}
}
