/// <summary>
/// 시즌 - 시즌 설정: the season's level and progress.
/// </summary>
public class MyClubSeasonInfoScene : MyClubSubScene, IScene
{
	public MyClubSeasonInfoScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonInfoSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		// The season schedule is drawn once on entry; nothing in this scene redraws it later.
		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonInfoSceneUI>(MyClubSceneUI.UIType.SeasonInfo, true);
		if (null != subSceneUI)
			subSceneUI.Apply(seasonMgr.scheduleMgr);
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonInfoSceneUI>(MyClubSceneUI.UIType.SeasonInfo);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		// Back goes to SeasonLoad rather than the club main menu, and OnBack routes through this
		// same override.
		scene.ChangeSubScene(Type.SeasonLoad, false);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab)
	{
		// Every move request is refused here.
		return false;
	}
}
