/*
 * Shows the custom championship match result. On Enter it sends an exit match status, activates
 * the shared match result UI and fills it once the reward data from the match manager is valid. A
 * draw opens the championship result popup; any other result shows a round-progress message built
 * from the current match and the room info. Ending the result page moves the championship scene to
 * the custom room sub-scene. The top bar's back button and user info are turned off while here,
 * and the mission guide is reactivated on Exit.
 */
using System;

using Match;
using Championship;

public class ChampionshipCustomMatchResultScene : ChampionshipSubScene, IScene
{
	public MatchResultSceneUI subSceneUI
	{
		get;
		private set;
	}

	DataManager matchMgr
	{
		get { return champMgr.matchMgr; }
	}

	GameReward gameReward
	{
		get { return matchMgr.gameReward; }
	}

	public ChampionshipCustomMatchResultScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MatchResultSceneUI>(ChampionshipSceneUI.UIType.CustomMatchResult);
			subSceneUI = null;
		}

		MissionGuideUI.Active();

		base.Exit();
	}

	/// <summary>
	/// Back counts as handled only when the scene manager's OnBack handles it.
	/// </summary>
	public override bool Back()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	bool Initialize()
	{
		// The match status is sent before any UI work, even if the sub-UI fails to activate.
		sceneProtocol.OnSend_N_MATCH_STATUS(MatchStatus.Exit);

		subSceneUI = sceneUI.ActiveSubSceneUI<MatchResultSceneUI>(ChampionshipSceneUI.UIType.CustomMatchResult, false);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onPageEnd = new Action(OnResultOK);

			Refresh();
		}

		MainTopUI.Active(950004);
		MainTopUI.HideBackButton();
		MainTopUI.DisableUserInfo();
		MissionGuideUI.Inactive();

		return true;
	}

	/// <summary>
	/// Until gameReward.isValid is true, this only shows the waiting indicator and returns, so the
	/// result UI stays empty until Refresh runs again with valid data.
	/// </summary>
	public void Refresh()
	{
		if (!gameReward.isValid)
		{
			WaitingUI.Active(true);
			return;
		}

		WaitingUI.Active(false);

		if (null != subSceneUI)
		{
			subSceneUI.SetActive(true);
			subSceneUI.Apply(matchMgr);

			// A zero awayDeltaScore is treated as a draw.
			if (0 == matchMgr.gameResult.awayDeltaScore)
				MatchResultChampUI.Open(matchMgr);
			else
				ApplyResultMessage(matchMgr.gameResult);
		}
	}

	private void ApplyResultMessage(GameResult gameResult)
	{
		var currMatch = champMgr.currMatch;
		if (null == currMatch)
			return;

		var roundNo = currMatch.roundNo;
		// The names for this round and the next come from the round number compared against the
		// room's total rounds.
		var myRoundof = Utility.GetRoundof(roundNo, champMgr.roomInfo.totalRoundNo);
		var nextRoundof = Utility.GetRoundof(roundNo + 1, champMgr.roomInfo.totalRoundNo);

		var matchResult = MatchResult.Win;

		// Any nonzero delta counts as a win unless the losing user ID is this account's.
		if (0 == gameResult.awayDeltaScore)
			matchResult = MatchResult.Draw;
		else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID)
			matchResult = MatchResult.Lose;

		if (MatchResult.Win == matchResult)
		{
			// Winning the last round ends the tournament, so no next-round time is given.
			if (currMatch.roundNo == champMgr.roomInfo.totalRoundNo)
			{
				// 최종결과가 나왔습니다. 대기방으로 돌아갑니다.
				MessageBoxUI.Open(MsgType.Ok, 950108);
			}
			else
			{
				bool IsFastMode = false;
				if (champMgr.isCustomJoin)
				{
					// A define value above 0 turns fast mode off, and 0 or below turns it on. If
					// the player joined neither a custom nor an official event, fast mode stays
					// off. The flag only picks which formatted message is shown.
					IsFastMode = (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.ChampionshipIntervalTimeSkip)) ? false : true;
				}
				else if (champMgr.isOfficialJoin)
				{
					IsFastMode = (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.IntervalTimeSkipOfficial)) ? false : true;
				}

				int messageTid = IsFastMode ? 950104 : 950614;

				// "{0} 라운드 경기가 종료되었습니다.{1} 라운드가 예정되어 있으므로 대기해 주세요. 매치 시간은 {2}시 {3}분 입니다."

				var timer = champMgr.roomInfo.remainTimer;
				// The next match time is the hour and minute at which the room's remain timer
				// expires.
				MessageBoxUI.Open(MsgType.Ok,
					Manage.Utility.GetStringFormat(messageTid,
					Utility.GetChampionshipRoundOfName(myRoundof),
					Utility.GetChampionshipRoundOfName(nextRoundof),
					timer.expireTime.Hour,
					timer.expireTime.Minute));
			}
		}
		else if (MatchResult.Lose == matchResult)
		{
			if (currMatch.roundNo == champMgr.roomInfo.totalRoundNo)
			{
				// 최종 결과가 나왔습니다. 대기방으로 돌아갑니다.
				MessageBoxUI.Open(MsgType.Ok, 950109);
			}
			else
			{
				// 경기에서 패배하였습니다.\n{0} 라운드 경기가 예정되어 있으므로 대기해 주세요.
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950103, Utility.GetChampionshipRoundOfName(nextRoundof)));
			}
		}
	}

	void OnResultOK()
	{
		scene.ChangeSubScene(Type.CustompRoom, true);
	}
}
