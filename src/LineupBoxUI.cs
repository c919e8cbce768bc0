/*
 * Shows a team's lineup in a popup. Open activates the box through MainUI and calls Apply, which
 * copies the caller's SetInfo into a reused LineupUI.SetInfo. Refresh then pushes that into the
 * top tab bar and the list. Tab changes and completed swaps both call Refresh again. The static
 * members find the single box through MainUI, so callers can read its options, redraw it or hide
 * it without holding a reference.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup showing a team's lineup. The management page lists the main lineup (batters or
/// pitchers) with its graphs; a user team can swap players or positions through LineupChangeUI,
/// which calls back onSwapPlayer / onSwapPosition.
/// </summary>
public class LineupBoxUI : UIBase
{
	public enum Page
	{
		Management,
		Second,
	}

	/// <summary>
	/// Caller-filled options for one showing. Reset gives the defaults: management page, every flag
	/// off, no roster, no callbacks, and starterPitcher -1.
	/// </summary>
	public class SetInfo
	{
		public Page activePage;
		public int teamTID;
		public Roster teamRoster;
		public bool isManageView;
		public bool isUserTeam;
		public bool isSecondView;
		public bool isManageStorageTab;
		public bool isManageInvenTab;
		public bool isSeconds;
		public bool isDetailBoxTab;
		public bool isMyPlayer;
		public int starterPitcher;
		public LineupUI.OnChangePlayer onSwapPlayer;
		public LineupUI.OnChangePlayer onSwapPosition;

		public SetInfo()
		{
			Reset();
		}

		public void Reset()
		{
			activePage = Page.Management;
			teamTID = 0;
			teamRoster = null;
			isManageView = false;
			isUserTeam = false;
			isSecondView = false;
			isManageStorageTab = false;
			isManageInvenTab = false;
			isSeconds = false;
			isDetailBoxTab = false;
			isMyPlayer = false;
			starterPitcher = -1;
			onSwapPlayer = null;
			onSwapPosition = null;
		}
	}

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private LineupManageTopUI topUI = null;
	[SerializeField] private LineupManageListUI listUI = null;

	/// <summary>
	/// Holds the caller's object by reference, so the static setInfo getter hands back that same
	/// object.
	/// </summary>
	private SetInfo mSetInfo = new SetInfo();
	/// <summary>
	/// Built once and reset on every Apply, so nothing from a previous team carries over;
	/// manageInfo exposes it to other code.
	/// </summary>
	private readonly LineupUI.SetInfo mManageInfo = new LineupUI.SetInfo();
	/// <summary>
	/// First card of a pending swap. It is cleared on Apply, on a tab change, and once a swap is
	/// sent to LineupChangeUI.
	/// </summary>
	private PlayerBase mSelected = null;

	public LineupUI.SetInfo manageInfo { get { return mManageInfo; } }

	public override void Init()
	{
		base.Init();

		if (null != frameUI) { frameUI.Init(); }
		if (null != topUI) { topUI.onTabChange = OnTabChange; }
		if (null != listUI)
		{
			listUI.Init();
			listUI.onSelectPlayer = OnSelectPlayer;
		}
	}

	public override bool Shuts()
	{
		// Closes through the static Close and reports the request as handled.
		Close();
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		// Stored before the null check, so a null Apply leaves the box hidden and Refresh inert
		// until the next Apply.
		mSetInfo = setInfo;
		mSelected = null;
		if (null == mSetInfo)
		{
			SetActive(false);
			return;
		}

		mManageInfo.Reset();
		mManageInfo.teamTID = mSetInfo.teamTID;
		mManageInfo.teamRoster = mSetInfo.teamRoster;
		mManageInfo.isUserTeam = mSetInfo.isUserTeam;
		mManageInfo.isViewMode = mSetInfo.isManageView;
		mManageInfo.isDetailBoxTab = mSetInfo.isDetailBoxTab;
		mManageInfo.isMyPlayer = mSetInfo.isMyPlayer;
		mManageInfo.starterPitcher = mSetInfo.starterPitcher;
		mManageInfo.isStorageTab = mSetInfo.isManageStorageTab;
		mManageInfo.isInventoryTab = mSetInfo.isManageInvenTab;
		mManageInfo.onSwapPlayer = mSetInfo.onSwapPlayer;
		mManageInfo.onSwapPosition = mSetInfo.onSwapPosition;
		// Every showing starts on the batter tab, whatever tab was open before.
		mManageInfo.mainTab = LineupUI.MainTab.Batter;

		Refresh();
	}

	public void Refresh()
	{
		// Without a roster nothing is drawn.
		if (null == mSetInfo || null == mManageInfo.teamRoster) { return; }
		if (null != topUI) { topUI.Apply(mManageInfo.mainTab); }
		if (null != listUI) { listUI.Apply(mManageInfo); }
	}

	private void OnTabChange(LineupUI.MainTab tab)
	{
		mManageInfo.mainTab = tab;
		// The pending pick is dropped because that card may not appear on the new tab.
		mSelected = null;
		Refresh();
	}

	/// <summary>
	/// In view mode cards only select. Otherwise the first card picked is the source and the
	/// second the target of a swap, confirmed in LineupChangeUI.
	/// </summary>
	private void OnSelectPlayer(PlayerBase pBase)
	{
		if (null == pBase || mManageInfo.isViewMode) { return; }

		// Trace: tapping A selects A, and tapping A again clears it. Tapping A and then B opens
		// LineupChangeUI with A as the source and B as the target.
		if (null == mSelected || mSelected == pBase)
		{
			mSelected = (mSelected == pBase) ? null : pBase;
			return;
		}

		LineupChangeUI.SetInfo changeInfo = new LineupChangeUI.SetInfo();
		changeInfo.Reset();
		changeInfo.changeSrcPlayer = mSelected;
		changeInfo.changeDstPlayer = pBase;
		changeInfo.onSwapPlayer = mSetInfo.onSwapPlayer;
		changeInfo.onSwapPosition = mSetInfo.onSwapPosition;
		changeInfo.teamRoster = mManageInfo.teamRoster;
		changeInfo.teamTID = mManageInfo.teamTID;
		// The result flag is ignored; the box redraws whether or not the change went through.
		changeInfo.onRefresh = (isOk) => { Refresh(); };
		// Cleared before the popup opens, so the next tap starts a fresh pair.
		mSelected = null;

		LineupChangeUI.Open(changeInfo);
	}

	public void OnClickClose()
	{
		Close();
	}

	///////////////////////////// STATIC ////////////////////////////////

	/// <summary>
	/// The open box's SetInfo, or a fresh one when the box is not open.
	/// </summary>
	public static SetInfo setInfo
	{
		get
		{
			// Only null is checked, not whether the box is shown, so a hidden box still returns
			// its last SetInfo. Edits to that live object take effect on the next Refresh, while a
			// fresh one reaches no box.
			LineupBoxUI ui = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
			if (null != ui && null != ui.mSetInfo)
			{
				return ui.mSetInfo;
			}
			return new SetInfo();
		}
	}

	public static LineupBoxUI Open(SetInfo setInfo)
	{
		if (null == setInfo) { return null; }

		LineupBoxUI ui = MainUI.ActiveUI<LineupBoxUI>(UI.LineupBoxUI, new UIResc("Lineup", "LineupBoxUI"), 900, true);
		// Apply runs only when activation returned a box; otherwise the caller gets null.
		if (null != ui)
		{
			ui.Apply(setInfo);
		}
		return ui;
	}

	public static void RefreshUI()
	{
		LineupBoxUI ui = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		// A hidden box is not redrawn; it redraws on its next Apply.
		if (null != ui && ui.isActive) { ui.Refresh(); }
	}

	public static void Close()
	{
		LineupBoxUI ui = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		// Close only hides the box; its SetInfo stays in place.
		if (null != ui) { ui.SetActive(false); }
	}
}
