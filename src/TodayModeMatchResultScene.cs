/// <summary>
/// Today mode's result of a simulated match: the result screen of the match kept in the live
/// data; its last page goes back to the predictions.
/// </summary>
public class TodayModeMatchResultScene : TodayModeSubScene
{
	public TodayModeMatchResultScene(TodayModeScene root, Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{ }

	public MatchResultSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		Match.DataManager matchDataMgr = todayMgr.live.matchDataMgr;
		subSceneUI = sceneUI.ActiveSubSceneUI<MatchResultSceneUI>(TodayModeSceneUI.UIType.MatchResult, true);
		if (null != subSceneUI && null != matchDataMgr)
		{
			subSceneUI.onPageEnd = OnPageEnd;
			subSceneUI.Apply(matchDataMgr);
		}
	}

	public override void Exit()
	{
		sceneUI.InactiveSubSceneUI<MatchResultSceneUI>(TodayModeSceneUI.UIType.MatchResult);
		subSceneUI = null;
		base.Exit();
	}

	void OnPageEnd()
	{
		scene.sceneMgr.Change(Type.Prediction);
	}
}
