using System;
using UnityEngine;

/// <summary>
/// The box that confirms swapping two lineup players: it compares the two and, on OK, asks the
/// screen that opened it to swap them (players in one line-up swap positions, players from two
/// rosters swap places). The screen closes it with the server's answer.
/// </summary>
public class LineupChangeUI : PopupBase
{
	public class SetInfo
	{
		public PlayerBase changeSrcPlayer;
		public PlayerBase changeDstPlayer;
		public LineupUI.OnChangePlayer onSwapPlayer;
		public LineupUI.OnChangePlayer onSwapPosition;
		public Roster teamRoster;
		public int teamTID;

		/// <summary>
		/// Called when the box closes; true when the players were swapped.
		/// </summary>
		public Action<bool> onRefresh;

		public void Reset()
		{
			changeSrcPlayer = null;
			changeDstPlayer = null;
			onSwapPlayer = null;
			onSwapPosition = null;
			teamRoster = null;
			teamTID = 0;
			onRefresh = null;
		}
	}

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private LineupChangeCompareUI uiCompare = null;

	private SetInfo setInfo = null;

	public static LineupChangeUI Open(SetInfo setInfo)
	{
		LineupChangeUI ui = MainUI.ActiveUI<LineupChangeUI>(UI.LineupChangeUI, new UIResc("Lineup", "LineupChangeUI"), 950);
		if (null != ui)
			ui.Apply(setInfo);
		return ui;
	}

	/// <summary>
	/// Closes the box; isOk tells the opening screen whether the swap went through.
	/// </summary>
	public static void Close(bool isOk)
	{
		LineupChangeUI ui = MainUI.GetUI<LineupChangeUI>(UI.LineupChangeUI);
		if (null == ui || false == ui.isActive)
			return;

		ui.SetActive(false);
		if (null != ui.setInfo && null != ui.setInfo.onRefresh)
			ui.setInfo.onRefresh(isOk);
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
	}

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		if (null != uiCompare)
			uiCompare.Apply(setInfo);
	}

	/// <summary>
	/// Two players of the same roster swap positions; otherwise they swap rosters.
	/// </summary>
	public void OnClickOk()
	{
		PlayerBase src = setInfo.changeSrcPlayer;
		PlayerBase dst = setInfo.changeDstPlayer;
		if (null == src || null == dst)
			return;

		AppSound.PlayUISound(UIEffectSound.Ok);

		LineupUI.OnChangePlayer onChange = (src.rosterNO == dst.rosterNO) ? setInfo.onSwapPosition : setInfo.onSwapPlayer;
		if (null != onChange)
			onChange(setInfo.teamRoster, src.cardUID, (RosterType)src.rosterNO, dst.cardUID, (RosterType)dst.rosterNO);
	}

	public void OnClickCancel()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		Close(false);
	}

	public override bool Shuts()
	{
		Close(false);
		return true;
	}
}
