/*
 * Hosts the championship lineup popup. A caller fills a SetInfo, usually through BuildRoster, and
 * passes it to Open. Apply and Refresh then show only the settings panel that matches rosterType,
 * configure it through one shared LineupUI.SetInfo, and point the frame's left and right buttons
 * at that panel's actions. All three panels report back through the same handlers wired in Init:
 * swaps edit the roster they pass in, and a completed roster reaches OnSettingOK, which checks
 * room limits, stores the result, invokes onClose and hides the popup. The average overall label
 * is recomputed after every refresh and every player swap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Unit;
using Lorrotix.UI;

public class ChampionshipLineupSettingBoxUI : UIBase
{
	/// <summary>
	/// Per-open state shared between the caller and the popup; GetSetInfo hands out the live
	/// instance, so edits to it reach the open popup.
	/// </summary>
	public class SetInfo
	{
		public Championship.RoomInfo roomInfo;

		public Championship.Team teamInfo;

		/// <summary>
		/// Selects which panel Refresh shows and how BuildRoster fills teamInfo; None shows no
		/// panel.
		/// </summary>
		public Championship.RosterType rosterType;
		/// <summary>
		/// Passed to the system team and system card panels in place of a roster.
		/// </summary>
		public int rosterGroupTID;

		/// <summary>
		/// In the shown code this is set only by OnSettingOK after the limit check passes; Reset
		/// clears it.
		/// </summary>
		public bool isRosterOK;
		/// <summary>
		/// Invoked when a roster is accepted, before the popup hides; closing by OnClickClose or
		/// Shuts does not call it.
		/// </summary>
		public Action<Championship.RoomInfo, Championship.Team> onClose;

		public void Reset()
		{
			roomInfo = null;
			teamInfo = null;

			rosterType = Championship.RosterType.None;
			rosterGroupTID = 0;

			isRosterOK = false;

			onClose = null;
		}

		/// <summary>
		/// Fills teamInfo for rosterType; unless bForce is true, an existing teamInfo is kept, so
		/// repeated calls don't discard it.
		/// </summary>
		public void BuildRoster(bool bForce = false)
		{
			if (!bForce && null != teamInfo) return;

			switch (rosterType)
			{
			case Championship.RosterType.MyClubTeam:
				teamInfo = new Championship.Team();
				teamInfo.SetTeamTID(Singleton<MyClubManager>.Inst.teamTID);
				teamInfo.teamRoster = Singleton<MyClubManager>.Inst.roster.Clone();
				// Each player in the cloned roster is matched back to the club roster by cardUID.
				List<PlayerBase> players = teamInfo.teamRoster.GetPlayers();
				foreach (PlayerBase player in players)
				{
					PlayerBase orgPlayer = Singleton<MyClubManager>.Inst.roster.FindCard(player.cardUID);
					// Players with no club counterpart or no club info keep the state they came
					// with.
					if (null == orgPlayer || null == orgPlayer.myClubInfo) continue;
				
					// Condition is taken from the club player, using the day of week from
					// Manage.Utility.
					player.ApplyCondition(orgPlayer.condition.conditionData.tID, orgPlayer.condition.addCount, Manage.Utility.dayOfWeek);
					player.MyClubInfoInit();
					player.myClubInfo.CopyTo(orgPlayer.myClubInfo);
				}

				MyClub.TeamOption teamOption = Singleton<MyClubManager>.Inst.teamOption;
				teamInfo.headCoach = teamOption.headCoach.Clone();

				MyClub.TeamUniform uniform =teamOption.equip.uniform;
				// Uniform and patch are added only when present and isVaild; the remaining time is
				// cast to whole seconds.
				if (null != uniform && uniform.isVaild)
				{
					teamInfo.uniform = new ItemUnitEx(uniform.itemBase.itemTID, 0, (int)uniform.remainTimer.totalSeconds, uniform.itemBase.itemCount, uniform.itemBase.itemEffTID);
				}

				MyClub.TeamPatch patch = teamOption.equip.patch;
				if (null != patch && patch.isVaild)
				{
					teamInfo.patch = new ItemUnitEx(patch.itemBase.itemTID, 0, (int)patch.remainTimer.totalSeconds, patch.itemBase.itemCount, patch.itemBase.itemEffTID);
				}

				teamInfo.SetBuffs();
				break;

			case Championship.RosterType.SystemTeam:
				// System rosters start from an empty team: an existing one is reset, otherwise a
				// new one is created.
				if (null != teamInfo)
				{
					teamInfo.Reset();
				}
				if (null == teamInfo)
				{
					teamInfo = new Championship.Team();
				}
				break;

			case Championship.RosterType.SystemCard:
				if (null != teamInfo)
				{
					teamInfo.Reset();
				}
				if (null == teamInfo)
				{
					teamInfo = new Championship.Team();
				}
				break;
			} 
		}
	}
	/// <summary>
	/// Replaced by Apply, which also stores a null.
	/// </summary>
	private SetInfo mSetInfo = new SetInfo();
	/// <summary>
	/// Shared by all panels; each Apply method resets and refills it.
	/// </summary>
	private LineupUI.SetInfo lineupInfo = new LineupUI.SetInfo();
	private FormationViewUI.SetInfo formationInfo = new FormationViewUI.SetInfo();

	/// <summary>
	/// Frame button actions, set by whichever panel Apply runs; null makes the click do nothing.
	/// </summary>
	private System.Action onLAction;
	private System.Action onRAction;

	[SerializeField]
	private UnitStringUI unit_Strings;

	[SerializeField]
	private PopupFrameUI ui_Frame;
	[SerializeField]
	private ChampionshipMyClubTeamSettingUI ui_MyClubTeam;
	[SerializeField]
	private ChampionshipSystemTeamSettingUI ui_SystemTeam;
	[SerializeField]
	private ChampionshipSystemCardSettingUI ui_SystemCard;

	[SerializeField]
	private GameObject go_Formation;

	[SerializeField]
	private UIColorGroup ui_TabColor;
	[SerializeField]
	private UILabel label_ovr;

	/// <summary>
	/// Returns the open popup's current SetInfo, or a fresh one when the popup isn't loaded, so
	/// callers can fill it before Open.
	/// </summary>
	public static SetInfo GetSetInfo()
	{
		ChampionshipLineupSettingBoxUI ui = MainUI.GetUI<ChampionshipLineupSettingBoxUI>(UI.ChampionshipLineupSettingBoxUI);
		if (null != ui)
		{
			SetInfo setInfo = ui.mSetInfo;
			return null == setInfo ? new SetInfo() : setInfo;
		}
		return new SetInfo();
	}

	public static void Open(SetInfo setInfo)
	{
		// A null setInfo returns before the popup is activated.
		if (null == setInfo) return;

		ChampionshipLineupSettingBoxUI ui = MainUI.ActiveUI<ChampionshipLineupSettingBoxUI>(UI.ChampionshipLineupSettingBoxUI
		                                                               , new UIResc(2022)
		                                                               , 920, true, false);
		if (null != ui)
		{
			ui.Apply(setInfo);
		}
	}

	public static void Close()
	{
		ChampionshipLineupSettingBoxUI ui = MainUI.GetUI<ChampionshipLineupSettingBoxUI>(UI.ChampionshipLineupSettingBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();

		InitString();

		if (null != ui_Frame)
		{
			ui_Frame.Init();
		}

		// The three panels share the same handlers, so whichever one is active reports its swaps
		// and its completion to this popup.
		if (null != ui_MyClubTeam)
		{
			ui_MyClubTeam.Init();
			ui_MyClubTeam.onRosterComplete = OnSettingOK;
			ui_MyClubTeam.onSwapPlayer = OnSwapPlayer;
			ui_MyClubTeam.onSwapPosition = OnSwapPosition;
		}
		if (null != ui_SystemTeam)
		{
			ui_SystemTeam.Init();
			ui_SystemTeam.onRosterComplete = OnSettingOK;
			ui_SystemTeam.onSwapPlayer = OnSwapPlayer;
			ui_SystemTeam.onSwapPosition = OnSwapPosition;
		}
		if (null != ui_SystemCard)
		{
			ui_SystemCard.Init();
			ui_SystemCard.onRosterComplete = OnSettingOK;
			ui_SystemCard.onSwapPlayer = OnSwapPlayer;
			ui_SystemCard.onSwapPosition = OnSwapPosition;
		}
	}

	public override void Clear()
	{
		if (null != ui_MyClubTeam) ui_MyClubTeam.Clear();
		if (null != ui_SystemTeam) ui_SystemTeam.Clear();
		if (null != ui_SystemCard) ui_SystemCard.Clear();

		base.Clear();
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		// The SetInfo is stored even when null, but Refresh runs only for non-null; Refresh reads
		// teamInfo.teamRoster, so teamInfo must be built first.
		mSetInfo = setInfo;
		if (null == setInfo) return;

		Refresh();
	}

	public void Refresh()
	{
		ApplyFrame();

		// UI 활성화
		ActiveUI(mSetInfo.rosterType);

		// All three run, but each returns unless rosterType matches, so at most one panel is
		// configured; with None the previous left and right actions stay in place.
		ApplyMyClubTeam();
		ApplySystemTeam();
		ApplySystemCard();

		RefreshOVR();
    }

	/// <summary>
	/// Averages overall over the main roster and rounds: 80, 81 and 83 give 244 / 3 = 81.33, shown
	/// as 81.
	/// </summary>
	public void RefreshOVR()
	{
		List<PlayerBase> players = mSetInfo.teamInfo.teamRoster.GetMainRosterPlayers();
		float ovr = 0;
		foreach(PlayerBase player in players )
		{
			ovr += player.overall;
		}

		UIUtil.SetText(label_ovr, Manage.Utility.RoundToInt(ovr / (float)players.Count));
	}

    private void InitString()
	{
		UnitStringUI.Set(unit_Strings, 0, 950605);
		UnitStringUI.Set(unit_Strings, 1, 950606);
	}

	private void ApplyFrame()
	{
		if (null == ui_Frame) return;

		ui_Frame.SetTitle(950605);
	}

	private void ActiveUI(Championship.RosterType rosterType)
	{
		UIUtil.SetActive(ui_MyClubTeam, (Championship.RosterType.MyClubTeam == rosterType));
		UIUtil.SetActive(ui_SystemTeam, (Championship.RosterType.SystemTeam == rosterType));
		UIUtil.SetActive(ui_SystemCard, (Championship.RosterType.SystemCard == rosterType));
	}

	private void ApplyMyClubTeam()
	{
		if (Championship.RosterType.MyClubTeam != mSetInfo.rosterType) return;
		if (null == ui_MyClubTeam) return;

		onLAction = null;
		onRAction = ui_MyClubTeam.OnRButtonAction;

		lineupInfo.Reset();
		lineupInfo.teamTID = mSetInfo.teamInfo.teamTID;
		lineupInfo.teamRoster = mSetInfo.teamInfo.teamRoster;
		lineupInfo.isUserTeam = true;
		lineupInfo.isViewMode = false;
		lineupInfo.isMyPlayer = false;
		lineupInfo.isDetailBoxTab = false;
		lineupInfo.isShowStamina = false;
		lineupInfo.isGraphTab = false;

        lineupInfo.subTab = LineupUI.SubTab.Storage;

        // Room limits are passed when a room is set, otherwise null.
        ui_MyClubTeam.Apply(lineupInfo, mSetInfo.teamInfo, mSetInfo.roomInfo == null ? null : mSetInfo.roomInfo.limits);
	}

	private void ApplySystemTeam()
	{
		if (Championship.RosterType.SystemTeam != mSetInfo.rosterType) return;
		if (null == ui_SystemTeam) return;

		onLAction = null;
		onRAction = ui_SystemTeam.OnRButtonAction;

		lineupInfo.Reset();
		// System teams get no team TID or roster here; the panel receives rosterGroupTID instead.
		lineupInfo.teamTID = 0;
		lineupInfo.teamRoster = null;
		lineupInfo.isUserTeam = true;
		lineupInfo.isViewMode = false;
		lineupInfo.isMyPlayer = false;
		lineupInfo.isDetailBoxTab = false;
		lineupInfo.isShowStamina = false;
		lineupInfo.isGraphTab = false;

        lineupInfo.subTab = LineupUI.SubTab.Storage;

        ui_SystemTeam.Apply(lineupInfo, mSetInfo.rosterGroupTID);
	}

	private void ApplySystemCard()
	{
		if (Championship.RosterType.SystemCard != mSetInfo.rosterType) return;
		if (null == ui_SystemCard) return;

		// The system card panel is the only one that sets a left button action.
		onLAction = ui_SystemCard.OnLButtonAction;
		onRAction = ui_SystemCard.OnRButtonAction;

		lineupInfo.Reset();
		lineupInfo.teamTID = 0;
		lineupInfo.teamRoster = null;
		lineupInfo.isUserTeam = true;
		lineupInfo.isViewMode = false;
		lineupInfo.isMyPlayer = false;
		lineupInfo.isDetailBoxTab = false;
		lineupInfo.isShowStamina = false;
		lineupInfo.isGraphTab = false;
		// Only this panel clears isStorageTab and opens on the Inventory sub-tab, starting at
		// STEP_1.
		lineupInfo.isStorageTab = false;

		lineupInfo.subTab = LineupUI.SubTab.Inventory;

		ui_SystemCard.Apply(ChampionshipSystemCardSettingUI.STEP_1, lineupInfo, mSetInfo.rosterGroupTID);
	}

	private void ClosePopup()
	{
		SetActive(false);
	}

	private void OnSettingOK(int teamTID, Roster teamRoster)
	{
		// With room limits, the stored teamInfo roster is judged, not the teamRoster argument; on
		// failure a message box opens, the popup stays open and isRosterOK stays false.
		if (null != mSetInfo.roomInfo && null != mSetInfo.roomInfo.limits)
		{
			Dictionary<Championship.Limit.Type, bool> limitMap = null;
			if (!Championship.Utility.JudgeMyClubLimit(mSetInfo.teamInfo.teamRoster, mSetInfo.roomInfo.limits, out limitMap))
			{
				MessageBoxUI.Open(MsgType.Ok, 951050);
				return;
			}
		}

		// On acceptance the panel's TID and roster replace the team's before onClose receives
		// them.
		mSetInfo.isRosterOK = true;
		mSetInfo.teamInfo.SetTeamTID(teamTID);
		mSetInfo.teamInfo.teamRoster = teamRoster;

		if (null != mSetInfo && null != mSetInfo.onClose)
		{
			mSetInfo.onClose(mSetInfo.roomInfo, mSetInfo.teamInfo);
		}

		ClosePopup();
	}

	public void OnClickClose()
	{
		ClosePopup();
	}

	public void OnClickLAction()
	{
		if (null == onLAction) return;

		onLAction();
	}

	public void OnClickRAction()
	{
		if (null == onRAction) return;

		onRAction();
	}

	/// <summary>
	/// Checks for duplicates before swapping two cards between sub-rosters; a card missing on
	/// either side ends the call with no message.
	/// </summary>
	private void OnSwapPlayer(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		PlayerBase srcPlayer = teamRoster.FindCard(srcUID, srcRoster);
		PlayerBase dstPlayer = teamRoster.FindCard(dstUID, dstRoster);

		if (null == srcPlayer || null == dstPlayer) return;

		// When both cards share a playerTID the swap can't add a duplicate, so the checks are
		// skipped.
		if (srcPlayer.playerTID != dstPlayer.playerTID)
		{
			// A swap is refused when the player entering the lineup shares a playerTID with one
			// already there; swaps involving Reserve also refuse a player whose playerTID is
			// already in Storage.
			if (srcRoster == RosterType.Lineup && dstRoster == RosterType.Reserve)
			{
				if (teamRoster.IsDuplicate(RosterType.Lineup, dstPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20607);
					return;
				}
				else if (teamRoster.IsDuplicate(RosterType.Storage, dstPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20606);
					return;
				}
			}
			else if (srcRoster == RosterType.Lineup && dstRoster == RosterType.Storage)
			{
				if (teamRoster.IsDuplicate(RosterType.Lineup, dstPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20607);
					return;
				}
			}
			else if (srcRoster == RosterType.Reserve && dstRoster == RosterType.Lineup)
			{
				if (teamRoster.IsDuplicate(RosterType.Lineup, srcPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20607);
					return;
				}
				else if (teamRoster.IsDuplicate(RosterType.Storage, srcPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20606);
					return;
				}
			}
			else if (srcRoster == RosterType.Storage && dstRoster == RosterType.Lineup)
			{
				if (teamRoster.IsDuplicate(RosterType.Lineup, srcPlayer.playerTID))
				{
					MessageBoxUI.Open(MsgType.Ok, 20607);
					return;
				}
			}
		}

		// 적용
		bool isOk = teamRoster.SwapPlayer(srcUID, srcRoster, dstUID, dstRoster);
		// A failed swap shows a message, but the change dialog is still closed with the result and
		// OVR is recomputed.
		if (false == isOk)
		{
			MessageBoxUI.Open(MsgType.Ok, 990126);
		}

		LineupChangeUI.Close(isOk);
		RefreshOVR();
	}

	private void OnSwapPosition(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		// Only the two UIDs are used; the roster types are ignored and OVR is not recomputed.
		bool isOk = teamRoster.SwapPosition(srcUID, dstUID);
		if (false == isOk)
		{
			MessageBoxUI.Open(MsgType.Ok, 990126);
		}

		LineupChangeUI.Close(isOk);
	}

	public void OnOkSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnCancelSound()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
	}

	public void OnMenuSound()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
	}
}
