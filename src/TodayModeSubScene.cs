/// <summary>
/// Base of the Today mode sub-scenes (match prediction, one pick) that TodayModeScene switches
/// between.
/// </summary>
public abstract class TodayModeSubScene : SubScene<TodayModeScene, TodayModeSubScene.Type>
{
	/// <summary>
	/// The value is the sub-scene number AppScene.Load passes (the main menu's entry page + 1).
	/// </summary>
	public enum Type
	{
		None,
		Prediction,
		Pick,
		MatchResult,
	}

	public TodayModeSubScene(TodayModeScene scene, Type type, bool bRootScene, bool bBackScene) : base(scene, type, bRootScene, bBackScene)
	{
	}

	protected TodayModeSceneUI sceneUI { get { return scene.sceneUI; } }
	protected TodayModeSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected DataCenter.TodayModeManager todayMgr { get { return DataCenter.Inst.todayMgr; } }

	public virtual void Adjust() { }
}
