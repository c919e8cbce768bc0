/// <summary>
/// 시즌 - 매치 결과 선수 결과: the finished game's score; next closes the game on the server.
/// </summary>
public class MyClubSeasonMatchFinishScene : MyClubSubScene, IScene
{
	public MyClubSeasonMatchFinishScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubSeasonMatchFinishSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonMatchFinishSceneUI>(MyClubSceneUI.UIType.SeasonMatchFinish, true);
		if (null != subSceneUI)
		{
			subSceneUI.onNext = OnNext;
			subSceneUI.Apply(seasonMgr.scheduleMgr.matchDataMgr);
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubSeasonMatchFinishSceneUI>(MyClubSceneUI.UIType.SeasonMatchFinish);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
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

	/// <summary>
	/// A pennant race game and a postseason game end with their own request; both lead to the result.
	/// </summary>
	private void OnNext()
	{
		if (seasonMgr.scheduleMgr.isPennantRace)
		{
			seasonMgr.scheduleMgr.ApplyUserRound(seasonMgr.scheduleMgr.matchDataMgr);
			sceneProtocol.OnSend_R_SEASON_PENNANTRACE_MATCHEND();
		}
		else
			sceneProtocol.OnSend_R_SEASON_POSTSEASON_MATCHEND();
	}
}
