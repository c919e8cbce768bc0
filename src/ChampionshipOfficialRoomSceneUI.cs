/*
 * Shows the championship room screen from the data held by the championship manager singleton.
 * Init wires each child page's callbacks to relays here, and Apply or Refresh choose which child
 * page is visible from champState: tryout states show the tryout ranking, Wait and Tournament show
 * the final or round page depending on the current round's size, and Reward shows the result page.
 * RefreshButtonState then sets the match and exit buttons from roomState, and ShowPopup may open a
 * notice that appears once. Each relay does nothing while its owner-set Action is null.
 */
using Lorrotix.UI;
using System;
using Unit;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialRoomSceneUI : UIBase
{
	[SerializeField]
	private UnitStringUI unit_Strings;

	[SerializeField]
	private ChampionshipOfficialRoomDetailUI ui_Detail;

	[SerializeField]
	private ChampionshipOfficialRoomTryoutUI ui_Tryout;

	[SerializeField]
	private ChampionshipOfficialRoomRoundUI ui_RoundPage;

	[SerializeField]
	private ChampionshipOfficialRoomFinalUI ui_FinalPage;

	[SerializeField]
	private ChampionshipRoomResultPageUI ui_ResultPage;

	[SerializeField]
	private UIButton button_MatchStart;

	[SerializeField]
	private UILabel label_MatchStart;

	[SerializeField]
	private UIButton button_MatchRec;

	[SerializeField]
	private UIButton button_Schedule;

	[SerializeField]
	private UIButton button_CheatTool;

	[SerializeField]
	private UIButton button_Exit;

	/// <summary>
	/// Nothing is cached in this class; every room, user, member list and schedule read goes
	/// through the manager at the moment it is needed.
	/// </summary>
	private ChampionshipManager champMgr
	{
		get
		{
			return Singleton<ChampionshipManager>.Inst;
		}
	}

	public Championship.RoomInfo roomInfo
	{
		get
		{
			return this.champMgr.roomInfo;
		}
	}

	public Championship.User userInfo
	{
		get
		{
			return this.champMgr.userInfo;
		}
	}

	/// <summary>
	/// Reached when the detail panel's match-start callback fires, through the OnButtonAction
	/// relay.
	/// </summary>
	public Action onButtonAction
	{
		get;
		set;
	}

	public Action onLineupManage
	{
		get;
		set;
	}

	/// <summary>
	/// Takes only the account ID, because OnUserDetail drops the account division that the child
	/// pages report.
	/// </summary>
	public Action<int> onUserDetail
	{
		get;
		set;
	}

	public Action onRoomExit
	{
		get;
		set;
	}

	public Action onCheatTool
	{
		get;
		set;
	}

	public Action onReqMyRankList
	{
		get;
		set;
	}

	public Action onReqTopRankList
	{
		get;
		set;
	}

	private GameObject matchMakingUI
	{
		get;
		set;
	}
	/// <summary>
	/// Must run before Apply or Refresh. It initializes each child page that is assigned and points
	/// its callbacks at the private relays, skipping any child that is missing.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.InitString();
		if (null != this.ui_Detail)
		{
			this.ui_Detail.Init();
			// The relay reads onButtonAction each time it is called, so the owner can assign or
			// replace the callback after Init without calling Init again.
			this.ui_Detail.onMatchStart = new Action(this.OnButtonAction);
			this.ui_Detail.onRoomExit = new Action(this.OnRoomExit);
		}

		if (null != this.ui_Tryout)
		{
			this.ui_Tryout.Init();
			// The tryout, round and final pages all report a clicked user as account ID plus
			// division, and all three share this one relay.
			this.ui_Tryout.onUserDetail = new Action<int, int>(this.OnUserDetail);
			this.ui_Tryout.onReqMyRankList = new Action(this.OnReqMyRankList);
			this.ui_Tryout.onReqTopRankList = new Action(this.OnReqTopRankList);
		}

		if (null != this.ui_RoundPage)
		{
			this.ui_RoundPage.Init();
            this.ui_RoundPage.onUserDetail = new Action<int, int>(this.OnUserDetail);
		}

		if (null != this.ui_FinalPage)
		{
			this.ui_FinalPage.Init();
            this.ui_FinalPage.onUserDetail = new Action<int, int>(this.OnUserDetail);
        }
	}

	/// <summary>
	/// Reads champState once and takes one of three branches. A state that none of them handles
	/// still runs the button and popup steps at the end.
	/// </summary>
	public void Apply()
	{
		Championship.ChampState champState = this.roomInfo.champState;
		// Hidden on every Apply, whatever the state; Refresh leaves this button as it is.
		UIUtil.SetActive(this.button_CheatTool, false);
		if (champState != Championship.ChampState.Tryout && champState != Championship.ChampState.TryoutReward)
		{
			if (champState != Championship.ChampState.Wait && champState != Championship.ChampState.Tournament)
			{
				if (champState == Championship.ChampState.Reward)
				{
					// The user's round number is capped at totalRoundNo before the lookup. For
					// example, a user roundNo of 5 in a 4-round room looks up round 4.
					int roundNo = UnityEngine.Mathf.Min(this.userInfo.roundNo, this.roomInfo.totalRoundNo);
					Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, roundNo);
			UIUtil.SetActive(this.ui_Tryout, false);
					UIUtil.SetActive(this.ui_FinalPage, false);
			UIUtil.SetActive(this.ui_RoundPage, false);
					UIUtil.SetActive(this.ui_ResultPage, true);
			if (null != this.ui_ResultPage)
			{
				this.ui_ResultPage.Apply(this.champMgr.roomInfo, this.champMgr.userInfo);
			}

					if (null != this.ui_Detail)
					{
						this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, roundMatch);
					}
				}
			}
			else
			{
				// The page shows the room's current round, while the detail panel gets the match
				// for the user's own round number, so the two lookups can use different rounds.
				Championship.Round round = this.champMgr.schedule.Find(this.roomInfo.roundNo);
				Championship.RoundMatch userMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, this.userInfo.roundNo);
		// A round whose Count is 2 or less is treated as the final. For example, Count 2 shows the
		// final page and Count 4 shows the round page.
		bool isFinal = round.Count <= 2;
			UIUtil.SetActive(this.ui_Tryout, false);
				UIUtil.SetActive(this.ui_FinalPage, isFinal);
			UIUtil.SetActive(this.ui_RoundPage, !isFinal);
				UIUtil.SetActive(this.ui_ResultPage, false);
				if (isFinal)
				{
					this.ui_FinalPage.Apply(this.champMgr.roomInfo, this.champMgr.memberList, round);
				}
				else
				{
					this.ui_RoundPage.Apply(this.champMgr.roomInfo, this.champMgr.memberList, round);
				}

				if (null != this.ui_Detail)
				{
					this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, userMatch);
				}
				UIUtil.SetActive(this.button_MatchRec, false);
				// During Wait and Tournament the schedule button replaces the match record button;
				// the tryout branch does the reverse.
				UIUtil.SetActive(this.button_Schedule, true);
			}
		}
		else
		{
			UIUtil.SetActive(this.ui_Tryout, true);
			UIUtil.SetActive(this.ui_FinalPage, false);
			UIUtil.SetActive(this.ui_RoundPage, false);
			UIUtil.SetActive(this.ui_ResultPage, false);
			if (null != this.ui_Tryout)
			{
				// The tryout page gets the smaller of the tryout member count and the room
				// maximum. For example, 120 tryout members in a room with a maximum of 100 gives
				// 100.
				this.ui_Tryout.Apply(this.champMgr.memberList, Mathf.Min(this.champMgr.roomInfo.tryout.memberCount, this.champMgr.roomInfo.maxMemberCount));
			}

			if (null != this.ui_Detail)
			{
				// The detail panel gets no match during tryout.
				this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, null);
			}
			UIUtil.SetActive(this.button_MatchRec, true);
			UIUtil.SetActive(this.button_Schedule, false);
		}
		// Both final steps read roomInfo themselves and run for every state.
		this.RefreshButtonState();
		this.ShowPopup();
	}

	/// <summary>
	/// Same branching as Apply, but the child pages get Refresh instead of Apply, so their current
	/// list position and selected tab are kept. As in Apply, the reward branch clamps
	/// roundNo here.
	/// </summary>
	public void Refresh()
	{
		Championship.ChampState champState = this.roomInfo.champState;
		if (champState != Championship.ChampState.Tryout && champState != Championship.ChampState.TryoutReward)
		{
			if (champState != Championship.ChampState.Wait && champState != Championship.ChampState.Tournament)
			{
				if (champState == Championship.ChampState.Reward)
				{
					int roundNo = UnityEngine.Mathf.Min(this.userInfo.roundNo, this.roomInfo.totalRoundNo);
					Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, roundNo);
			UIUtil.SetActive(this.ui_Tryout, false);
					UIUtil.SetActive(this.ui_FinalPage, false);
			UIUtil.SetActive(this.ui_RoundPage, false);
					UIUtil.SetActive(this.ui_ResultPage, true);
			if (null != this.ui_ResultPage)
			{
				this.ui_ResultPage.Apply(this.champMgr.roomInfo, this.champMgr.userInfo);
			}

					if (null != this.ui_Detail)
					{
						this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, roundMatch);
					}
				}
			}
			else
			{
				Championship.Round round = this.champMgr.schedule.Find(this.roomInfo.roundNo);
				Championship.RoundMatch userMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, this.userInfo.roundNo);
		bool isFinal = round.Count <= 2;
			UIUtil.SetActive(this.ui_Tryout, false);
				UIUtil.SetActive(this.ui_FinalPage, isFinal);
			UIUtil.SetActive(this.ui_RoundPage, !isFinal);
				UIUtil.SetActive(this.ui_ResultPage, false);
				if (isFinal)
				{
					this.ui_FinalPage.Refresh(this.champMgr.roomInfo, this.champMgr.memberList, round);
				}
				else
				{
					this.ui_RoundPage.Refresh(this.champMgr.roomInfo, this.champMgr.memberList, round);
				}

				if (null != this.ui_Detail)
				{
					this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, userMatch);
				}
				UIUtil.SetActive(this.button_MatchRec, false);
				UIUtil.SetActive(this.button_Schedule, true);
			}
		}
		else
		{
			UIUtil.SetActive(this.ui_Tryout, true);
			UIUtil.SetActive(this.ui_FinalPage, false);
			UIUtil.SetActive(this.ui_RoundPage, false);
			UIUtil.SetActive(this.ui_ResultPage, false);
			if (null != this.ui_Tryout)
			{
				// Takes no arguments and redraws from the user list stored by the tryout page's
				// last Apply, on its current page.
				this.ui_Tryout.Refresh();
			}

			if (null != this.ui_Detail)
			{
				this.ui_Detail.Apply(this.champMgr.roomInfo, this.champMgr.userInfo, null);
			}
			UIUtil.SetActive(this.button_MatchRec, true);
			UIUtil.SetActive(this.button_Schedule, false);
		}
		this.RefreshButtonState();
		this.ShowPopup();
	}

	private void InitString()
	{
		UnitStringUI.Set(this.unit_Strings, 0, 950035, new object[0]);
		UnitStringUI.Set(this.unit_Strings, 1, 951018, new object[0]);
		UnitStringUI.Set(this.unit_Strings, 2, 950036, new object[0]);
		UnitStringUI.Set(this.unit_Strings, 3, 950037, new object[0]);
		UnitStringUI.Set(this.unit_Strings, 4, 950081, new object[0]);
	}

	/// <summary>
	/// The exit button is hidden first and shown again only for a user judged eliminated or for a
	/// room state with no case below. A user who has not joined the room leaves the match button
	/// untouched.
	/// </summary>
	private void RefreshButtonState()
	{
		UIUtil.SetActive(this.button_Exit, false);
		if (!this.roomInfo.isJoinRoom)
		{
			return;
		}
		Championship.RoomState roomState = this.roomInfo.roomState;
		switch (roomState)
		{
		// Before play starts, the match button is disabled.
		case Championship.RoomState.StartWait:
			UIUtil.SetButtonEnabled(this.button_MatchStart, false);
			UIUtil.SetText(this.label_MatchStart, 951021);
			return;
		case Championship.RoomState.TryoutPlay:
		{
			bool isMatchPlaying = this.roomInfo.tryout.isMatchPlaying;
			UIUtil.SetButtonEnabled(this.button_MatchStart, true);
			// The button stays enabled in both cases; only the label changes once a tryout match
			// is in progress.
			UIUtil.SetText(this.label_MatchStart, (!isMatchPlaying) ? 951019 : 951020);
			return;
		}
		case Championship.RoomState.TryoutBlock:
			UIUtil.SetButtonEnabled(this.button_MatchStart, false);
			UIUtil.SetText(this.label_MatchStart, 951077);
			return;
		case Championship.RoomState.TryoutReward:
			// Enabled only while tryout.isReward is false.
			UIUtil.SetButtonEnabled(this.button_MatchStart, !this.roomInfo.tryout.isReward);
			UIUtil.SetText(this.label_MatchStart, 951037);
			return;
		case Championship.RoomState.PlayReady:
			if (this.roomInfo.isJoinRoom)
			{
				bool isEliminated = false;
				// The user counts as eliminated when their match in the room's current round has
				// ended with another seed as the winner, or when no match is found for them. For
				// example, seed 7 in an ended match won by seed 3 is out.
				Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, this.roomInfo.roundNo);
				if (roundMatch != null)
				{
					isEliminated = (roundMatch.isMatchEnd && roundMatch.winSeedNo != this.userInfo.seedNo);
				}
				else
				{
					isEliminated = true;
				}
				// An eliminated user sees the exit button in place of the match button.
				UIUtil.SetActive(this.button_Exit, isEliminated);
				UIUtil.SetActive(this.button_MatchStart, !isEliminated);
				if (!isEliminated)
				{
					bool isButtonEnabled = false;
					int labelStringID = 0;
					// Wait: the button is enabled until the user is ready, and the label changes
					// once they are. Playing: enabled. End: disabled. Any other match state keeps
					// the defaults, a disabled button and string ID 0.
					Championship.MatchState matchState = roundMatch.matchState;
					if (matchState != Championship.MatchState.Wait)
					{
						if (matchState != Championship.MatchState.Playing)
						{
							if (matchState == Championship.MatchState.End)
							{
								isButtonEnabled = false;
								labelStringID = 950045;
							}
						}
						else
						{
							isButtonEnabled = true;
							labelStringID = 950033;
						}
					}
					else
					{
						isButtonEnabled = !this.userInfo.isReady;
						labelStringID = ((!this.userInfo.isReady) ? 950069 : 950107);
					}
					UIUtil.SetButtonEnabled(this.button_MatchStart, isButtonEnabled);
					// The label's single format argument is the display name of the room's current
					// round.
					UIUtil.SetText(this.label_MatchStart, labelStringID, new object[]
					{
						Championship.Utility.GetChampionshipRoundOfName(this.roomInfo.roundOf)
					});
				}
				return;
			}
			return;
		// Uses the same elimination test as PlayReady. Here the button is enabled while the match
		// has not ended, and the Wait label uses its own string ID.
		case Championship.RoomState.PlaySingle:
		{
			bool isEliminated = false;
			Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, this.roomInfo.roundNo);
			if (roundMatch != null)
			{
				isEliminated = (roundMatch.isMatchEnd && roundMatch.winSeedNo != this.userInfo.seedNo);
			}
			else
			{
				isEliminated = true;
			}
			UIUtil.SetActive(this.button_Exit, isEliminated);
			UIUtil.SetActive(this.button_MatchStart, !isEliminated);
			if (!isEliminated)
			{
				UIUtil.SetButtonEnabled(this.button_MatchStart, !roundMatch.isMatchEnd);
				int labelStringID = 0;
				Championship.MatchState matchState = roundMatch.matchState;
				if (matchState != Championship.MatchState.Wait)
				{
					if (matchState != Championship.MatchState.Playing)
					{
						if (matchState == Championship.MatchState.End)
						{
							labelStringID = 950045;
						}
					}
					else
					{
						labelStringID = 950033;
					}
				}
				else
				{
					labelStringID = 950032;
				}
				UIUtil.SetText(this.label_MatchStart, labelStringID, new object[]
				{
					Championship.Utility.GetChampionshipRoundOfName(this.roomInfo.roundOf)
				});
			}
			return;
		}
		// Uses the same elimination test again, but the button is enabled only while the match is
		// Playing, so a waiting or ended match shows its label on a disabled button.
		case Championship.RoomState.PlayBlock:
		{
			bool isEliminated = false;
			Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.userInfo.seedNo, this.roomInfo.roundNo);
			if (roundMatch != null)
			{
				isEliminated = (roundMatch.isMatchEnd && roundMatch.winSeedNo != this.userInfo.seedNo);
			}
			else
			{
				isEliminated = true;
			}
			UIUtil.SetActive(this.button_Exit, isEliminated);
			UIUtil.SetActive(this.button_MatchStart, !isEliminated);
			if (!isEliminated)
			{
				UIUtil.SetButtonEnabled(this.button_MatchStart, roundMatch.matchState == Championship.MatchState.Playing);
				int labelStringID = 0;
				Championship.MatchState matchState = roundMatch.matchState;
				if (matchState != Championship.MatchState.Wait)
				{
					if (matchState != Championship.MatchState.Playing)
					{
						if (matchState == Championship.MatchState.End)
						{
							labelStringID = 950045;
						}
					}
					else
					{
						labelStringID = 950033;
					}
				}
				else
				{
					labelStringID = 950067;
				}
				UIUtil.SetText(this.label_MatchStart, labelStringID, new object[]
				{
					Championship.Utility.GetChampionshipRoundOfName(this.roomInfo.roundOf)
				});
			}
			return;
		}
		case Championship.RoomState.Reward:
			UIUtil.SetActive(this.button_MatchStart, true);
			UIUtil.SetActive(this.button_Exit, false);
			UIUtil.SetButtonEnabled(this.button_MatchStart, true);
			// This state sets the label from a literal text, not from a string table ID.
			UIUtil.SetText(this.label_MatchStart, "결과 확인");
			return;
		}
		// Any room state without a case above ends here, with the match button hidden and the exit
		// button shown.
		UIUtil.SetActive(this.button_MatchStart, false);
		UIUtil.SetActive(this.button_Exit, true);
	}

	private void OnButtonAction()
	{
		if (this.onButtonAction == null)
		{
			return;
		}
		this.onButtonAction();
	}

	/// <summary>
	/// The account division is not passed on to the owner.
	/// </summary>
	private void OnUserDetail(int accountID, int accountDivision)
	{
		if (this.onUserDetail == null)
		{
			return;
		}
        this.onUserDetail(accountID);
	}

	private void OnRoomExit()
	{
		if (this.onRoomExit == null)
		{
			return;
		}
		this.onRoomExit();
	}

	private void OnReqMyRankList()
	{
		if (this.onReqMyRankList == null)
		{
			return;
		}
		this.onReqMyRankList();
	}

	private void OnReqTopRankList()
	{
		if (this.onReqTopRankList == null)
		{
			return;
		}
		this.onReqTopRankList();
	}

	/// <summary>
	/// Opens at most one popup per call. The GameSetting flags make each popup a one-time notice,
	/// because each flag is changed as its popup opens.
	/// </summary>
	private void ShowPopup()
	{
		Championship.ChampState champState = this.roomInfo.champState;
		switch (champState)
		{
		case Championship.ChampState.Tryout:
			if (GameSetting.isChampPreliminary)
			{
				// The guide text is formatted with roomInfo.totalRoundOf and the inning text
				// looked up by the room's inning string ID.
				string @string = Manage.Utility.GetString(this.roomInfo.inningData.inningStringID);
				ChampionshipPreliminaryGuideBoxUI.Open(Manage.Utility.GetStringFormat(951109, new object[]
				{
					this.roomInfo.totalRoundOf,
					@string
				}), Manage.Utility.GetString(951110));
				GameSetting.UpdateSetting(SettingType.ChampPreliminary, false);
			}
			break;
		case Championship.ChampState.TryoutReward:
			return;
		case Championship.ChampState.Wait:
			break;
		case Championship.ChampState.Tournament:
		{
			if (GameSetting.isOfficialUpdate)
			{
				// The flag is cleared before the message box opens, so later calls take the
				// branches below.
				GameSetting.UpdateSetting(SettingType.OfficialUpdate, false);
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950113, new object[]
				{
					Championship.Utility.GetChampionshipRoundOfName(this.champMgr.roomInfo.roundOf)
				}), 0f, null, null);
				return;
			}
			else if (1 < this.champMgr.roomInfo.roundNo)
			{
				return;
			}
			else
			{
				// Past round 1 no popup is shown; only the user's first-round match is checked.
				Championship.RoundMatch roundMatch = this.champMgr.schedule.FindUserMatch(this.champMgr.userInfo.seedNo, 1);
				if (roundMatch == null)
				{
					return;
				}
				else
				{
					// Shown once, when that match has ended and its botSeedNo matches no one in
					// the member list. Setting OfficialUnearnedWin to true makes later calls skip
					// it.
					if (roundMatch.isMatchEnd && !GameSetting.isOfficialUnearnedWin && this.champMgr.memberList.FindBySeedNo(roundMatch.botSeedNo) == null)
					{
						GameSetting.UpdateSetting(SettingType.OfficialUnearnedWin, true);
						int roundof = this.champMgr.roomInfo.roundOf;
						// The round-of value for round 2, derived from totalRoundNo, is named in
						// the message as the next round.
						int nextRoundof = Championship.Utility.GetRoundof(2, this.champMgr.roomInfo.totalRoundNo);
						// The hour and minute of the room timer's expiry become the last two
						// format arguments.
						DateTime expireTime = this.champMgr.roomInfo.remainTimer.expireTime;
						bool isIntervalWait = false;
						// If the room is neither custom nor official, intervalWait stays unassigned and
						// isIntervalWait stays false. A define value above 0 turns the interval skip on and
						// selects the other message.
						int intervalWait;
						if (this.champMgr.isCustomJoin)
						{
							if (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.ChampionshipIntervalTimeSkip))
							{
								intervalWait = 0;
							}
							else
							{
								intervalWait = 1;
							}
							isIntervalWait = (intervalWait != 0);
						}
						else if (this.champMgr.isOfficialJoin)
						{
							if (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.IntervalTimeSkipOfficial))
							{
								intervalWait = 0;
							}
							else
							{
								intervalWait = 1;
							}
							isIntervalWait = (intervalWait != 0);
						}
						// isIntervalWait picks one of two message IDs, and both are given the same
						// four arguments.
						int stringID = (!isIntervalWait) ? 950615 : 950102;
						MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(stringID, new object[]
						{
							Championship.Utility.GetChampionshipRoundOfName(roundof),
							Championship.Utility.GetChampionshipRoundOfName(nextRoundof),
							expireTime.Hour,
							expireTime.Minute
						}), 0f, null, null);
					}
					break;
				}
			}
		}
		case Championship.ChampState.Reward:
			break;
		default:
			return;
		}
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
	}

	/// <summary>
	/// The public click handlers at the end relay to the owner's callbacks and do nothing while
	/// those are null.
	/// </summary>
	public void OnClickLineupManage()
	{
		if (this.onLineupManage == null)
		{
			return;
		}
		this.onLineupManage();
	}

	public void OnClickCheatTool()
	{
		if (this.onCheatTool == null)
		{
			return;
		}
		this.onCheatTool();
	}
}
