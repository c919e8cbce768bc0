/*
 * Runs the official championship lobby screen from the ChampionshipManager singleton's room list,
 * showing either the list and detail panels or an empty group. Init must run first: it sets labels
 * and wires the list's page selection and the detail panel's buttons to this class. Page
 * selections load the chosen room into the detail panel, and button presses are passed on through
 * onJoinRoom, onLineupManage and onEnterRoom. Apply clears the selection and the built state so
 * the next Refresh rebuilds the list. Later Refresh calls only redraw the list and the detail.
 */
using DG.Tweening;
using System;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public partial class ChampionshipOfficialLobbySceneUI : UIBase {
	
	private ChampionshipManager champMgr => Singleton<ChampionshipManager>.Inst;

	[SerializeField] private UnitStringUI unit_Strings;
	[SerializeField] private ChampionshipOfficialLobbyListUI ui_LobbyList;
	[SerializeField] private ChampionshipOfficialLobbyDetailUI ui_LobbyDetail;
	[SerializeField] private GameObject go_EmptyGroup;

	public Action<int> onJoinRoom	{ get; set; }
	public Action onLineupManage		{ get; set;	}
	public Action<int> onEnterRoom	{ get; set; }

	/// <summary>
	/// Becomes true only after a non-empty room list has been applied, so an empty lobby is checked
	/// again on every Refresh.
	/// </summary>
	private bool isSetting = false;

	/// <summary>
	/// Apply sets this to -1 so the first reported page, even index 0, counts as a change and loads
	/// its detail.
	/// </summary>
	int selectedIndex = 0;

	public override void Init()
	{
		base.Init();		
			
		InitString();

		if (null != ui_LobbyList)
		{
			ui_LobbyList.Init();
			ui_LobbyList.onSelectItem = OnSelectRoom;
        }

		if(null != ui_LobbyDetail)
		{
			ui_LobbyDetail.Init();
			ui_LobbyDetail.onJoinRoom = OnJoinRoom;
			ui_LobbyDetail.onLineup = OnLineupManage;
			ui_LobbyDetail.onEnterRoom = OnEnterRoom;
		}
    }

	private bool isDefault = true;

	public void Apply()
	{
		selectedIndex = -1;

		isSetting = false;

		Refresh();
	}

	public void Refresh()
	{
		if(isSetting == true)
		{
			if (null != ui_LobbyList)
			{
				ui_LobbyList.Refresh();
			}

			RefreshDetail();
        }
		else
		{
			// With no rooms, the list and detail panels are hidden and only the empty group shows.
			if (champMgr.roomList == null || champMgr.roomList.Count <= 0)
			{
				UIUtil.SetActive(ui_LobbyList, false);
				UIUtil.SetActive(ui_LobbyDetail, false);
				UIUtil.SetActive(go_EmptyGroup, true);
			}
			else
			{
				UIUtil.SetActive(ui_LobbyList, true);
				UIUtil.SetActive(ui_LobbyDetail, true);
				UIUtil.SetActive(go_EmptyGroup, false);
				if (null != ui_LobbyList)
				{
					ui_LobbyList.Apply(champMgr.roomList);
					// Moves the snap to the first page; any page event this causes reaches
					// OnSelectRoom through the list's callback.
					ui_LobbyList.Default();
					isSetting = true;
                }
			}
        }		
	}

	void InitString()
	{
		UnitStringUI.Set(unit_Strings, (int)eStringTable.Name, 951039);
		UnitStringUI.Set(unit_Strings, (int)eStringTable.Title, 951010);
	}

	void OnSelectRoom(int index)
	{
		// Repeated indexes are ignored, since both snap events can deliver the same page.
		if(index == selectedIndex)
		{
			return;
        }

		selectedIndex = index;

		RefreshDetail();
    }

	void RefreshDetail()
	{
		// A null result leaves the detail panel showing its previous room.
		Championship.RoomInfo info = champMgr.roomList.Get(selectedIndex);
		if(info == null) { return; }

		if(null != ui_LobbyDetail)
		{
			ui_LobbyDetail.Apply(info);
		}
    }

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	void OnJoinRoom(int officialID)
	{
		if (null == onJoinRoom) { return; }

		onJoinRoom(officialID);
    }

	void OnLineupManage()
	{
		if (null == onLineupManage) { return; }

		onLineupManage();
    }

	void OnEnterRoom(int officialID)
	{
		if(null == onEnterRoom) { return; }

		onEnterRoom(officialID);
    }
}
