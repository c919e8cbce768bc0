using MyClub;

/// <summary>
/// Starts a new season: the player picks one of the opened levels and the club enters it.
/// </summary>
public class MyClubSeasonStartScene : MyClubSubScene, IScene
{
	public MyClubSeasonStartScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonStartSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(939038, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonStartSceneUI>(MyClubSceneUI.UIType.SeasonStart, true);
		if (null != subSceneUI)
			subSceneUI.onStart = OnStart;

		Refresh();
		// The reply brings the opened levels and calls Refresh.
		sceneProtocol.OnSend_R_SEASON_PLAY_INFO();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonStartSceneUI>(MyClubSceneUI.UIType.SeasonStart);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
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

	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Apply(seasonMgr.levelMgr.maxLevel);
	}

	private void OnStart(int level)
	{
		sceneProtocol.OnSend_R_SEASON_START(level, myClubMgr.teamTID);
	}
}
