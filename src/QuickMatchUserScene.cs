using Match;

/// <summary>
/// Quick match against a random user. The player picks his team and the match settings and
/// joins the random queue; once the server pairs him (E_MATCH_MATCHING, then the match room's
/// E_NETOWRKMATCH_MATCH_ENTER) the room goes as with a friend: both sides ready, the start count,
/// the match.
/// </summary>
public class QuickMatchUserScene : QuickMatchSubSceneX
{
	public QuickMatchUserScene(QuickMatchSceneX root, Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{
	}

	public QuickMatchUserSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();
		MainTopUI.Active(929084);
		subSceneUI = sceneUI.ActiveSubSceneUI<QuickMatchUserSceneUI>(QuickMatchSceneUIX.UIType.vsUser, true);
		if (null != subSceneUI)
		{
			subSceneUI.onSelectedAwayTeam = (teamTID) => OnSelectedTeam(teamTID, FieldType.Away);
			subSceneUI.onSelectedHomeTeam = (teamTID) => OnSelectedTeam(teamTID, FieldType.Home);
			subSceneUI.onClickMatching = OnClickMatching;
			subSceneUI.onClickReady = OnClickReady;
			subSceneUI.onClickGameSetting = OnClickGameSetting;
			subSceneUI.onExpireStartCount = () => QuickMatch.Utility.OnGameStart(GameSubMode.Quick_User, PlayModuleType.NetPlay);
			subSceneUI.onClickAwayChangePitcher = () => OnClickChangePitcher(false);
			subSceneUI.onClickHomeChangePitcher = () => OnClickChangePitcher(true);
			subSceneUI.onClickLineup = (teamTID, isMyTeam) => OnClickLineup(teamTID, isMyTeam, OnRefreshRoom);
			subSceneUI.onClickUniform = OnClickUniform;
			subSceneUI.onClickMatchRecord = ReqestMatchRecord;
			subSceneUI.onClickStatistic = () => sceneProtocol.OnSend_R_QUICKMATCH_STATISTICS();
			subSceneUI.onClickContents = OnClickContents;
		}

		// A queue the server cancels is joined again from here (QuickMatchSceneProtocol).
		sceneUI.ActiveUI(QuickMatchSceneUI.UIType.Prepare);
		sceneUI.quickMatchPrepareUI.onClickVersusRandom = () => OnClickMatching(false);
		sceneUI.onRefresh = OnRefreshRoom;

		// Paired from the queue (E_MATCH_MATCHING) the sub-scene comes again with the team it queued.
		if (!quickMatchMgr.matchInfo.isRematch && QuickMatchScene.Status.Matching != Singleton<QuickMatchManager>.Inst.sceneStatus)
		{
			quickMatchMgr.Clear();
			quickMatchMgr.matchInfo.SettingStartTeam(QuickMatch.Mode.vsUser);
			quickMatchMgr.matchInfo.SetPlayMode(QuickMatch.Mode.vsUser);
		}
		OnRefreshRoom();
	}

	/// <summary>
	/// Leaving the room before both sides are ready gives the match up.
	/// </summary>
	public override void Exit()
	{
		if (quickMatchMgr.matchInfo.isAblePlay && false == quickMatchMgr.prepareInfo.isAllReady)
		{
			sceneProtocol.OnSend_R_MATCHROOM_DESTROY();
			Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.None);
			quickMatchMgr.Clear();
		}
		quickMatchMgr.prepareInfo.Clear();

		sceneUI.onRefresh = null;
		sceneUI.quickMatchPrepareUI.onClickVersusRandom = null;
		subSceneUI.Clear();
		subSceneUI = null;
		sceneUI.InactiveSubSceneUI<QuickMatchUserSceneUI>(QuickMatchSceneUIX.UIType.vsUser);
		base.Exit();
	}

	public override bool Back()
	{
		if (quickMatchMgr.prepareInfo.isAllReady)
		{
			MessageBoxUI.Open(MsgType.Ok, 920062);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Redraws both teams with their ready states; the start count runs once both are ready.
	/// </summary>
	void OnRefreshRoom()
	{
		if (null == subSceneUI)
			return;

		QuickMatch.PrepareInfo prepare = quickMatchMgr.prepareInfo;
		if (quickMatchMgr.matchInfo.isAblePlay && subSceneUI.isMatching)
		{
			subSceneUI.isMatching = false;
			Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.Ready);
		}
		subSceneUI.Refresh(quickMatchMgr.awayTeam, quickMatchMgr.homeTeam, quickMatchMgr.matchInfo, prepare.isAwayReady, prepare.isHomeReady, false);
		subSceneUI.OnAwayReady(prepare.isAwayReady, quickMatchMgr.awayTeam.isMyTeam);
		subSceneUI.OnHomeReady(prepare.isHomeReady, quickMatchMgr.homeTeam.isMyTeam);
		if (prepare.isAllReady)
			subSceneUI.OnStartCount(true);
	}

	/// <summary>
	/// The player's team can change until he is in the queue or ready: once paired the change goes
	/// to the match room, which tells the room.
	/// </summary>
	bool isAbleChange { get { return false == subSceneUI.isMatching && false == quickMatchMgr.isMyTeamReady; } }

	void OnChangeMyTeam()
	{
		QuickMatch.Team myTeam = quickMatchMgr.myTeam;
		if (quickMatchMgr.matchInfo.isAblePlay)
			sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(myTeam.teamTID, myTeam.uniformTID, myTeam.roster.GetMainRosterPlayers(), myTeam.starter);
		else
			OnRefreshRoom();
	}

	void OnSelectedTeam(int teamTID, FieldType type)
	{
		if (false == quickMatchMgr.matchInfo.GetTeam(type).isMyTeam || false == isAbleChange)
			return;

		quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, Singleton<UserInfo>.Inst.emblemTID, Singleton<UserInfo>.Inst.accountName, type);
		OnChangeMyTeam();
	}

	void OnClickChangePitcher(bool isHome)
	{
		if (quickMatchMgr.matchInfo.GetTeam(isHome ? FieldType.Home : FieldType.Away).isMyTeam && isAbleChange)
			QuickMatch.Utility.OnPitcherChange(isHome, OnChangeMyTeam);
	}

	void OnClickUniform()
	{
		if (false == isAbleChange)
			return;

		QuickMatchUniformUI.Open(delegate(int uniformTID)
		{
			quickMatchMgr.myTeam.uniformTID = uniformTID;
			OnChangeMyTeam();
		});
	}

	/// <summary>
	/// Joins the random queue with the team, the match settings and the lineup; while in it, leaves
	/// it.
	/// </summary>
	void OnClickMatching(bool isMatching)
	{
		if (isMatching)
		{
			sceneProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL();
			Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.None);
			subSceneUI.isMatching = false;
			return;
		}

		QuickMatch.Team myTeam = quickMatchMgr.myTeam;
		if (sceneProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(myTeam.teamTID, quickMatchMgr.matchInfo.playtypeTID, myTeam.uniformTID, myTeam.roster.GetMainRosterPlayers(), myTeam.starter).isOK)
		{
			Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.Matching);
			subSceneUI.isMatching = true;
			OnRefreshRoom();
		}
	}

	void OnClickReady()
	{
		if (quickMatchMgr.matchInfo.isAblePlay && false == quickMatchMgr.prepareInfo.isAllReady)
			sceneProtocol.OnSend_R_MATCHROOM_READY(quickMatchMgr.isMyTeamReady ? (byte)0 : (byte)1);
	}

	/// <summary>
	/// The settings go with the queue's join; they are the player's own until then.
	/// </summary>
	void OnClickGameSetting()
	{
		if (subSceneUI.isMatching || quickMatchMgr.matchInfo.isAblePlay)
			return;

		QuickMatchSettingUI.Open(delegate(int stadiumTID, int playTypeOptionTID, int weatherTID, int timeTID)
		{
			quickMatchMgr.Refresh(playTypeOptionTID, stadiumTID, weatherTID, timeTID);
			OnRefreshRoom();
		});
	}

	void OnClickContents(Type type)
	{
		if (quickMatchMgr.prepareInfo.isAllReady)
			MessageBoxUI.Open(MsgType.Ok, 920062);
		else
			scene.ChangeSubScene(type, false);
	}
}
