/// <summary>
/// 시즌 - 시리즈 결과: the finished series; next follows the schedule.
/// </summary>
public class MyClubSeasonSeriesResultScene : MyClubSubScene, IScene
{
	public MyClubSeasonSeriesResultScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonSeriesResultSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonSeriesResultSceneUI>(MyClubSceneUI.UIType.SeasonSeriesResult, true);
		if (null != subSceneUI)
		{
			// The next handler is wired before Apply, and Back uses the same handler.
			subSceneUI.onNext = OnNext;
			subSceneUI.Apply(seasonMgr.scheduleMgr);
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonSeriesResultSceneUI>(MyClubSceneUI.UIType.SeasonSeriesResult);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		// Back doesn't go back: it advances the schedule exactly like the next button.
		OnNext();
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

	private void OnNext()
	{
		// The value OnNextRound(false) returns chooses which season scene the club scene changes
		// to.
		scene.ChangeSeasonScene(seasonMgr.scheduleMgr.OnNextRound(false));
	}
}
