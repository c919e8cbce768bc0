/*
 * Shows a championship team's lineup in a popup, switching between a club view built from three
 * sub-UIs (lineup list, uniform and patch, head coach) and a single LineupManageUI view, chosen by
 * SetInfo.rosterType. Open passes the caller's SetInfo to Apply, which keeps it and calls Refresh;
 * Refresh fills the frame, sets the reload button, then shows one group and hides the other.
 * Sub-UIs are created the first time they are needed and reused after that. One LineupUI.SetInfo
 * object is rewritten on every refresh. Swap events from the sub-UIs and the result of the reload
 * box are passed back through the caller's SetInfo delegates.
 */
using System;

using Lorrotix;
using Lorrotix.UI;

using Unit;

using UnityEngine;
using UnityEngine.UI;

public class ChampionshipLineupBoxUI : UIManager
{
	[Header("Common")]
	[SerializeField] private PopupFrameUI  frameUI			= null;
	[SerializeField] private UnitStringUI  unit_strings		= null;
	[SerializeField] private UIButton      button_Reload	= null;
	[SerializeField] private GameObject    goUIParents		= null;

	[Header("Description")]
	[SerializeField] private GameObject	   goDesc		= null;
	[SerializeField] private Text          txt_Desc		= null;
    [SerializeField] private Image         img_Desc		= null;

	[SerializeField] private Text          text_MyClubDesc	= null;

	// Private Data
	private LineupManageUI 				manageUI  = null;		// 시스템 팀
	/// <summary>
	/// The three club-view sub-UIs use indices 0, 1 and 2. ActiveSystemTeam and ActiveSystemCard
	/// hide them but keep them for reuse.
	/// </summary>
	private UserLineupViewListUI		lineupUI  = null;		// 유저 팀
	private UserLineupViewMyClubEquipUI	equipUI   = null;		// 유저 팀
	private UserLineupViewMyClubSeasonUI coachUI  = null;		// 유저 팀

	/// <summary>
	/// Replaced by Apply. ApplyFrame and the Active methods read userInfo, teamInfo and roomInfo
	/// from it without null checks, so the caller must fill these fields before opening.
	/// </summary>
	private SetInfo mSetInfo				= new SetInfo();
	/// <summary>
	/// One object is shared by both views. Each Active method rewrites every field it uses before
	/// handing it on, so no setting carries over from the other view.
	/// </summary>
	private LineupUI.SetInfo mManageInfo	= new LineupUI.SetInfo();
    //----------------------------------------------------------------------
    public static SetInfo setInfo
    {
		get
		{
			ChampionshipLineupBoxUI ui = MainUI.GetUI<ChampionshipLineupBoxUI>(UI.ChampionshipLineupBoxUI);
			if(null != ui && null != ui.mSetInfo)
			{
				return ui.mSetInfo;
			}
			return new SetInfo();
		}
    }
	//----------------------------------------------------------------------
	public class SetInfo
	{
		public bool							isViewMode;
		public bool							isUserRoster;
		public Championship.RosterType		rosterType;
		public Championship.User			userInfo;
		public Championship.Team			teamInfo;
		public Championship.RoomInfo		roomInfo;
		public LineupUI.OnChangePlayer		onSwapPlayer;
		public LineupUI.OnChangePlayer		onSwapPosition;
		public Action<int, Roster>	onReloadComplete;

		public SetInfo()
		{
		}

		/// <summary>
		/// Clears the flags, teamInfo and both swap callbacks. userInfo, roomInfo and
		/// onReloadComplete keep their values.
		/// </summary>
		public void Reset()
		{
			isViewMode		= false;
			isUserRoster	= false;
			rosterType		= Championship.RosterType.None;
			teamInfo		= null;
			onSwapPlayer	= null;
			onSwapPosition	= null;
		}
	}

    //----------------------------------------------------------------------
    public static ChampionshipLineupBoxUI Open(SetInfo setInfo)
    {
        // A null SetInfo opens nothing and returns null.
        if (null == setInfo) return null;

		ChampionshipLineupBoxUI ui = MainUI.ActiveUI<ChampionshipLineupBoxUI>(UI.ChampionshipLineupBoxUI, new UIResc("Championship", "Custom", "ChampionshipLineupBoxUI"), 920, true, false);
		if(null != ui)  ui.Apply(setInfo);
		
		return ui;
    }

	public static void RefreshUI()
	{
		ChampionshipLineupBoxUI ui = MainUI.GetUI<ChampionshipLineupBoxUI>(UI.ChampionshipLineupBoxUI);
		if(null != ui) ui.Refresh();
	}

	public static void Close()
	{
		ChampionshipLineupBoxUI ui = MainUI.GetUI<ChampionshipLineupBoxUI>(UI.ChampionshipLineupBoxUI);
		if(null != ui)  ui.ClosePopup();
	}

	public override void	Init()
	{
		// Runs before base.Init. The count of 4 matches the sub-UI indices 0 to 3 passed to the
		// Active calls further down.
		NewBases(4);

		base.Init();

		// 한글/글로벌 버전에 따라 길이가 달라진다. '나중에 연맹을 찾아보세요.'
		InitString();

		// Runs after InitString, so the layout is measured with the final localized text.
		Resize();

		if(null != frameUI) frameUI.Init();
	}

	public override void	Clear()
	{
		// Only manageUI is cleared explicitly here. Everything else is left to base.Clear.
		if(null != manageUI) manageUI.Clear();

		base.Clear();
	}

	/// <summary>
	/// Closing is handled here by hiding the popup. Returning true reports that it was closed.
	/// </summary>
	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}

	//------------------------------------------------------------------------
	public void Apply(SetInfo setInfo)
	{
		mSetInfo	= setInfo;

		// A null SetInfo hides the popup instead of refreshing. Refresh itself reads mSetInfo
		// without checking for null.
		if(mSetInfo == null)
		{
			SetActive(false);
			return;
		}

		Refresh();
	}

	public void Refresh()
	{
		// 공용
		ApplyFrame();
		// The reload button shows only when the roster is the user's own and its type is
		// MyClubTeam.
		UIUtil.SetActive(button_Reload, mSetInfo.isUserRoster && mSetInfo.rosterType == Championship.RosterType.MyClubTeam);

		// Only MyClubTeam opens the club view. SystemTeam and every other value, including None,
		// open the LineupManageUI view.
		switch(mSetInfo.rosterType)
		{
			case Championship.RosterType.MyClubTeam	:	ActiveMyClubTeam();	break;
			case Championship.RosterType.SystemTeam	:	ActiveSystemTeam();	break;
			default									:	ActiveSystemCard();	break;
		}

	}
	//----------------------------------------------------------------------
	private void	InitString()
	{
		UnitStringUI.Set(unit_strings, 0, 951024);	// 우리 팀으로 되돌가기
		UnitStringUI.Set(unit_strings, 1, 951078);	// 나중 대결 대진표를 확인해 보세요.
	}

	private void	ApplyFrame()
	{
		if(null == frameUI) return;

		// The user's own team gets a fixed title string. Any other team gets a formatted title
		// that includes the owner's account name.
		if(mSetInfo.userInfo.isUser)
		{
			frameUI.SetTitle(990501);
		}
		else
        {
			frameUI.SetTitle(Manage.Utility.GetStringFormat(930067, mSetInfo.userInfo.accountName));
        }

		frameUI.SetTeamLogoByTeamTID(mSetInfo.teamInfo.teamTID);
		frameUI.SetUserEmblem(mSetInfo.userInfo.emblemTID);

		// The description bubble shows only when the room uses MyClubTeam rosters and the info
		// belongs to the user.
		UIUtil.SetActive(goDesc, (mSetInfo.roomInfo.useRoster 	== Championship.RosterType.MyClubTeam) &&
								 (mSetInfo.userInfo.isUser) );

		// Cancelling before re-scheduling restarts the 5-second countdown on each refresh. Without
		// it, an earlier timer would hide the bubble early. Invoke counts scaled time.
		CancelInvoke("OnInActiveDesc");
		Invoke("OnInActiveDesc", 5.0f);
	}

	//------------------------------------------------------------------------
	// 유저 팀
	private void	ActiveMyClubTeam()
	{
		// 라인업
		if(null == lineupUI) lineupUI = UserLineupViewListUI.Active(this, 0, goUIParents);
		// Index 0 under goUIParents. This view uses no sub-tab, and the graph, storage, inventory,
		// stamina and detail tabs are all switched off.
		if(null != lineupUI)
		{
			if(null == mManageInfo) mManageInfo = new LineupUI.SetInfo();
			if(null != mManageInfo)
			{
				mManageInfo.gameMode		= Match.GameMode.Championship;
				mManageInfo.subTab			= LineupUI.SubTab.None;
				mManageInfo.teamTID			= mSetInfo.teamInfo.teamTID;
				mManageInfo.teamRoster		= mSetInfo.teamInfo.teamRoster;
				mManageInfo.isUserTeam		= mSetInfo.isUserRoster;
				mManageInfo.isViewMode		= mSetInfo.isViewMode;

				mManageInfo.isGraphTab		= false;
				mManageInfo.isStorageTab	= false;
				mManageInfo.isInventoryTab	= false;
				mManageInfo.isShowStamina	= false;
				mManageInfo.isDetailBoxTab	= false;
				// The lineup UI calls this class's wrappers. The wrappers then forward to the
				// caller's delegates, which may be null.
				mManageInfo.onSwapPlayer	= OnSwapPlayer;
				mManageInfo.onSwapPosition	= OnSwapPosition;
			}
			lineupUI.Apply(mManageInfo);
			lineupUI.SetActive(true);
		}

		// 유니폼
		if(null == equipUI) equipUI = UserLineupViewMyClubEquipUI.Active(this, 1, goUIParents);
		// Index 1 receives the team's uniform and patch.
		if(null != equipUI)
		{
			equipUI.Apply(mSetInfo.teamInfo.uniform, mSetInfo.teamInfo.patch);
			equipUI.SetActive(true);
		}

		// 코치
		if(null == coachUI) coachUI = UserLineupViewMyClubSeasonUI.Active(this, 2, goUIParents);
		// Index 2 receives the head coach, plus whether the roster is the user's own.
		if(null != coachUI)
		{
			coachUI.Apply(mSetInfo.teamInfo.headCoach, mSetInfo.isUserRoster);
			coachUI.SetActive(true);
		}

		// UI
		if(null != manageUI) manageUI.SetActive(false);
		// Only the user's own roster gets the description text. Otherwise a single space is
		// written instead.
		UIUtil.SetText(text_MyClubDesc, (!mSetInfo.isUserRoster) ? " " : Manage.Utility.GetString(951166));
	}

	// 시스템 팀
	private void	ActiveSystemTeam()
	{
		// Index 3. The view opens on the Graph sub-tab with the graph tab on.
		if(null == manageUI) manageUI = LineupManageUI.Active(this, 3, goUIParents);
		if(null != manageUI)
		{
			if(null == mManageInfo) mManageInfo = new LineupUI.SetInfo();
			if(null != mManageInfo)
			{
				mManageInfo.gameMode		= Match.GameMode.Championship;
				mManageInfo.subTab			= LineupUI.SubTab.Graph;
				mManageInfo.teamTID			= mSetInfo.teamInfo.teamTID;
				mManageInfo.teamRoster		= mSetInfo.teamInfo.teamRoster;
				mManageInfo.isUserTeam		= mSetInfo.isUserRoster;
				mManageInfo.isViewMode		= mSetInfo.isViewMode;

				mManageInfo.isGraphTab		= true;
				mManageInfo.isStorageTab    = false;
				mManageInfo.isInventoryTab  = false;
				mManageInfo.isShowStamina	= false;
				mManageInfo.isDetailBoxTab	= false;
				mManageInfo.onSwapPlayer	= OnSwapPlayer;
				mManageInfo.onSwapPosition	= OnSwapPosition;
			}
			manageUI.Apply(mManageInfo);
			manageUI.SetActive(true);
		}

		// UI
		if(null != lineupUI)	lineupUI.SetActive(false);
		if(null != equipUI)		equipUI.SetActive(false);
		if(null != coachUI)		coachUI.SetActive(false);
		UIUtil.SetText(text_MyClubDesc, " ");
	}

	/// <summary>
	/// Used for any rosterType other than MyClubTeam or SystemTeam. It configures and shows
	/// manageUI the same way ActiveSystemTeam does.
	/// </summary>
	private void	ActiveSystemCard()
	{
		if(null == manageUI) manageUI = LineupManageUI.Active(this, 3, goUIParents);
		if(null != manageUI)
		{
			if(null == mManageInfo) mManageInfo = new LineupUI.SetInfo();
			if(null != mManageInfo)
			{
				mManageInfo.gameMode		= Match.GameMode.Championship;
				mManageInfo.subTab			= LineupUI.SubTab.Graph;
				mManageInfo.teamTID			= mSetInfo.teamInfo.teamTID;
				mManageInfo.teamRoster		= mSetInfo.teamInfo.teamRoster;
				mManageInfo.isUserTeam		= mSetInfo.isUserRoster;
				mManageInfo.isViewMode		= mSetInfo.isViewMode;

				mManageInfo.isGraphTab		= true;
				mManageInfo.isStorageTab    = false;
				mManageInfo.isInventoryTab  = false;
				mManageInfo.isShowStamina	= false;
				mManageInfo.isDetailBoxTab	= false;
				mManageInfo.onSwapPlayer	= OnSwapPlayer;
				mManageInfo.onSwapPosition	= OnSwapPosition;
			}
			manageUI.Apply(mManageInfo);
			manageUI.SetActive(true);
		}

		// UI
		if(null != lineupUI)	lineupUI.SetActive(false);
		if(null != equipUI)		equipUI.SetActive(false);
		if(null != coachUI)		coachUI.SetActive(false);
		UIUtil.SetText(text_MyClubDesc, " ");
	}

    //----------------------------------------------------------------------
    protected void ClosePopup()
	{
		SetActive(false);
	}

    //----------------------------------------------------------------------
    private void	OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
		// Forwards the swap with its arguments unchanged. If the caller gave no handler, nothing
		// happens.
		if(null == mSetInfo || null == mSetInfo.onSwapPlayer) return;

		mSetInfo.onSwapPlayer(roster, srcUID, srcRoster, dstUID, dstRoster);
    }

	private void	OnSwapPosition(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
		// Forwards the position swap in the same way as OnSwapPlayer.
		if(null == mSetInfo || null == mSetInfo.onSwapPosition) return;

		mSetInfo.onSwapPosition(roster, srcUID, srcRoster, dstUID, dstRoster);
    }

	private void	OnReLoadRosterComplete(Championship.RoomInfo roomInfo, Championship.Team teamInfo)
	{
		// Runs when the settings box closes. Only the team's TID and roster are passed on;
		// roomInfo is not used.
		if(null == mSetInfo || null == mSetInfo.onReloadComplete) return;

		mSetInfo.onReloadComplete(teamInfo.teamTID, teamInfo.teamRoster);
	}

    //------------------------------------------------------------------------
    public void OnClickClose()
	{
		ClosePopup();
	}

    public void OnClickLineupReload()
    {
		// Nothing opens without a room, because the roster type and group are read from it.
		if(null == mSetInfo.roomInfo) return;

        // Open
        ChampionshipLineupSettingBoxUI.SetInfo setInfo = ChampionshipLineupSettingBoxUI.GetSetInfo();
        {
            // Reset runs before the fields are assigned. teamInfo is set to null, and the roster
            // type and roster group come from the room.
            setInfo.Reset();
            setInfo.roomInfo        = mSetInfo.roomInfo;
			setInfo.teamInfo		= null;
			setInfo.rosterType		= mSetInfo.roomInfo.useRoster;
			setInfo.rosterGroupTID	= mSetInfo.roomInfo.rosterGroupTID;
            // The result comes back through OnReLoadRosterComplete and then goes on to the
            // caller's onReloadComplete.
            setInfo.onClose         = OnReLoadRosterComplete;
            setInfo.BuildRoster(true);
        }
        ChampionshipLineupSettingBoxUI.Open(setInfo);
    }

    //------------------------------------------------------------------------
    public void OnOKSound()
	{
		// Public so that a button event can call it. It only plays the UI Ok sound.
		AppSound.PlayUISound(Lorrotix.UI.UIEffectSound.Ok);
	}

	//-------------------------------------------------------------------------------------
	private void	Resize()
	{
		if(null != txt_Desc)
		{
			// Forces the text layout first so that sizeDelta reflects the current string. The
			// image then takes that size plus 40 on each axis, for example 200×60 text gives a
			// 240×100 image.
			LayoutRebuilder.ForceRebuildLayoutImmediate(txt_Desc.rectTransform);

			Vector2 size = txt_Desc.rectTransform.sizeDelta;
			size.x += 40;
			size.y += 40;
			img_Desc.rectTransform.sizeDelta = size;
		}
		LayoutRebuilder.ForceRebuildLayoutImmediate(img_Desc.rectTransform);
	}

	/// <summary>
	/// Called by name from ApplyFrame's Invoke, so renaming it would stop the bubble from hiding.
	/// </summary>
	private void OnInActiveDesc()
	{
		UIUtil.SetActive(goDesc, false);
	}
}
