using MyClub;

/// <summary>
/// Loads the club's season step by step (play info, info, teams, records, rounds) and moves on to
/// the season's record, or to its result once the season has ended.
/// </summary>
public class MyClubSeasonLoadScene : MyClubSubScene, IScene
{
	public MyClubSeasonLoadScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonLoadSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonLoadSceneUI>(MyClubSceneUI.UIType.SeasonLoading, true);

		seasonMgr.OnLoadState(SeasonLoadState.PlayInfo);
		Refresh();
		sceneProtocol.OnSend_R_SEASON_PLAY_INFO();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonLoadSceneUI>(MyClubSceneUI.UIType.SeasonLoading);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		return true;
	}

	public bool OnBack()
	{
		return true;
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
				scene.ChangeSubScene(Type.SeasonRecord, true);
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
		if (null != subSceneUI)
			subSceneUI.Apply(seasonMgr.loadState);
	}
}
