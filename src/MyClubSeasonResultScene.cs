using MyClub;

/// <summary>
/// The end of a season: shows how the club finished, then ends the season on the server and goes
/// on to a new season or back to the main menu.
/// </summary>
public class MyClubSeasonResultScene : MyClubSubScene, IScene
{
	public MyClubSeasonResultScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonResultSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonResultSceneUI>(MyClubSceneUI.UIType.SeasonResult, true);
		if (null != subSceneUI)
		{
			subSceneUI.onNextSeason = OnNextSeason;
			subSceneUI.onMainMenu = OnMainMenu;
			subSceneUI.Apply(seasonMgr.scheduleMgr.userTeam);
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonResultSceneUI>(MyClubSceneUI.UIType.SeasonResult);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		OnMainMenu();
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
	/// The season state tells the end reply where to go next.
	/// </summary>
	private void OnNextSeason()
	{
		seasonMgr.OnSeasonState(LeagueSeason.ProgressState.End);
		sceneProtocol.OnSend_R_SEASON_END();
	}

	private void OnMainMenu()
	{
		seasonMgr.OnSeasonState(LeagueSeason.ProgressState.EndToMain);
		sceneProtocol.OnSend_R_SEASON_END();
	}
}
