using MyClub;

/// <summary>
/// 시즌 - 메인: loads the club's season step by step (play info, info, teams, records, rounds)
/// behind the loading panel, then shows the season main; an ended season goes to its result.
/// </summary>
public class MyClubSeasonLoadScene : MyClubSubScene, IScene
{
	public MyClubSeasonLoadScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonLoadSceneUI subSceneUI { get; private set; }
	public MyClubSeasonLoadingUI loadingUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(939038, null, null);

		loadingUI = sceneUI.ActiveSubSceneUI<MyClubSeasonLoadingUI>(MyClubSceneUI.UIType.SeasonLoading, true);

		seasonMgr.OnLoadState(SeasonLoadState.PlayInfo);
		Refresh();
		sceneProtocol.OnSend_R_SEASON_PLAY_INFO();
	}

	public override void Exit()
	{
		if (null != loadingUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonLoadingUI>(MyClubSceneUI.UIType.SeasonLoading);
			loadingUI = null;
		}
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonLoadSceneUI>(MyClubSceneUI.UIType.SeasonLoad);
			subSceneUI = null;
		}
		base.Exit();
	}

	/// <summary>
	/// Loading holds the player; the loaded season goes back to the main menu.
	/// </summary>
	public override bool Back()
	{
		if (null == subSceneUI)
			return true;

		scene.ChangeSubScene(Type.MainMenu, false);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	/// <summary>
	/// Called by the protocol after each load reply; asks the next part of the season.
	/// </summary>
	public void NextLoad()
	{
		Refresh();

		switch (seasonMgr.loadState)
		{
			case SeasonLoadState.BaseInfo:
				sceneProtocol.OnSend_R_SEASON_INFO();
				break;

			case SeasonLoadState.TeamInfo:
				sceneProtocol.OnSend_R_SEASON_INFO_TEAM();
				break;

			case SeasonLoadState.Record:
				sceneProtocol.OnSend_R_SEASON_INFO_RECORD();
				break;

			case SeasonLoadState.Schedule:
				// The pennant race loads its rounds; a postseason loads its series.
				if (seasonMgr.scheduleMgr.isPennantRace)
					sceneProtocol.OnSend_R_SEASON_INFO_ROUND();
				else
					sceneProtocol.OnSend_R_SEASON_POSTSEASON_INFO();
				break;

			case SeasonLoadState.MatchInfo:
			case SeasonLoadState.Complete:
				ShowMain();
				break;

			case SeasonLoadState.Ending:
				scene.ChangeSubScene(Type.SeasonResult, true);
				break;

			case SeasonLoadState.Failed:
				scene.ChangeSubScene(Type.MainMenu, true);
				break;
		}
	}

	private void Refresh()
	{
		if (null != loadingUI)
			loadingUI.Apply(seasonMgr.loadState);
	}

	private void ShowMain()
	{
		if (null != loadingUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonLoadingUI>(MyClubSceneUI.UIType.SeasonLoading);
			loadingUI = null;
		}

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonLoadSceneUI>(MyClubSceneUI.UIType.SeasonLoad, true);
		if (null != subSceneUI)
		{
			subSceneUI.onPlay = OnPlay;
			subSceneUI.onClickSubScene = OnClickSubScene;
			subSceneUI.Apply(seasonMgr.scheduleMgr, seasonMgr);
		}
	}

	/// <summary>
	/// The user's next game: a pennant race game, or the postseason game of the user's team.
	/// </summary>
	private void OnPlay()
	{
		LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
		if (scheduleMgr.isPennantRace)
		{
			sceneProtocol.OnSend_R_SEASON_PENNANTRACE_MATCHSTART(Match.PlayType.Play, 0, 0);
			return;
		}

		LeagueSeason.MatchPlay matchPlay = scheduleMgr.GetUserMatchPlay();
		if (null != matchPlay)
			sceneProtocol.OnSend_R_SEASON_POSTSEASON_MATCHSTART(Match.PlayType.Play, 0, matchPlay.matchInfo.awayTeamID, matchPlay.matchInfo.homeTeamID, 0);
		else
			scene.ChangeSubScene(Type.SeasonMatchQuick, false);
	}

	private void OnClickSubScene(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
