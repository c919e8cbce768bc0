/*
 * Shows a popup for choosing room-type filters and starting a championship custom room search.
 * Open stores a SetInfo with an onSearch callback and resets the type selector. When Search is
 * clicked with a callback set, the selector's chosen filters are copied into the
 * ChampionshipManager's shared roomSearchInfo. The callback then receives the selector's
 * searchInfo, and the box hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoomSearchBoxUI : UIBase
{
	public class SetInfo
	{
		public Action<Championship.RoomSearchInfo> onSearch;
	}

	[SerializeField]
	private Text text_ButtonName;

	[SerializeField]
	private Text text_Desc;

	[SerializeField]
	private PopupFrameUI popupFrameUI;

	[SerializeField]
	private ChampionshipCustomRoomTypeSelectorUI typeSelectorUI;

	private SetInfo setInfo;

	public static ChampionshipCustomRoomSearchBoxUI Open(SetInfo setInfo)
	{
		ChampionshipCustomRoomSearchBoxUI championshipCustomRoomSearchBoxUI = MainUI.ActiveUI<ChampionshipCustomRoomSearchBoxUI>(UI.ChampionshipCustomRoomSearchBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomRoomSearchBoxUI"), 920);
		if ((UnityEngine.Object)null != (UnityEngine.Object)championshipCustomRoomSearchBoxUI)
		{
			championshipCustomRoomSearchBoxUI.Apply(setInfo);
			championshipCustomRoomSearchBoxUI.SetActive(true);
		}
		return null;
	}

	public static void Close()
	{
		ChampionshipCustomRoomSearchBoxUI uI = MainUI.GetUI<ChampionshipCustomRoomSearchBoxUI>(UI.ChampionshipCustomRoomSearchBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI)
		{
			uI.ClosePopup();
		}
	}

	/// <summary>
	/// Initialises the type selector and the frame title, then sets the description and button text
	/// from string IDs.
	/// </summary>
	public override void Init()
	{
		base.Init();
		if ((UnityEngine.Object)null != (UnityEngine.Object)typeSelectorUI)
		{
			typeSelectorUI.Init();
		}
		if ((UnityEngine.Object)null != (UnityEngine.Object)popupFrameUI)
		{
			popupFrameUI.Init();
			popupFrameUI.Apply(950585);
		}
		UIUtil.SetText(text_Desc, Manage.Utility.GetString(950586));
		UIUtil.SetText(text_ButtonName, Manage.Utility.GetString(950587));
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// Resetting the selector on each Apply keeps filters from an earlier search from showing
	/// again.
	/// </summary>
	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		if ((UnityEngine.Object)null != (UnityEngine.Object)typeSelectorUI)
		{
			typeSelectorUI.Reset();
		}
	}

	/// <summary>
	/// Copies cost, entry, inning and player-type IDs into the manager one by one, so later code
	/// can read the last search there. The box closes even when no callback is set.
	/// </summary>
	public void OnClickSearch()
	{
		if (setInfo.onSearch != null)
		{
			Singleton<ChampionshipManager>.Inst.roomSearchInfo.costTID = typeSelectorUI.searchInfo.costTID;
			Singleton<ChampionshipManager>.Inst.roomSearchInfo.entryTID = typeSelectorUI.searchInfo.entryTID;
			Singleton<ChampionshipManager>.Inst.roomSearchInfo.inningTID = typeSelectorUI.searchInfo.inningTID;
			Singleton<ChampionshipManager>.Inst.roomSearchInfo.playerTypeTID = typeSelectorUI.searchInfo.playerTypeTID;
			setInfo.onSearch(typeSelectorUI.searchInfo);
		}
		ClosePopup();
	}

	public void ClosePopup()
	{
		SetActive(false);
	}
}
