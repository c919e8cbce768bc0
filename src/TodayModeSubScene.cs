/// <summary>
/// Base of the Today mode sub-scenes (match prediction, one pick) that TodayModeScene switches
/// between.
/// </summary>
public abstract class TodayModeSubScene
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

	public TodayModeSubScene(TodayModeScene scene, Type type, bool bRootScene, bool bBackScene)
	{
		this.scene = scene;
		this.type = type;
		isRootScene = bRootScene;
		isBackScene = bBackScene;
	}

	public Type type { get; private set; }
	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }

	protected TodayModeScene scene { get; private set; }
	protected TodayModeSceneUI sceneUI { get { return scene.sceneUI; } }
	protected TodayModeSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected DataCenter.TodayModeManager todayMgr { get { return DataCenter.Inst.todayMgr; } }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }
	public virtual void Adjust() { }

	/// <summary>
	/// True when the sub-scene handled the back key itself.
	/// </summary>
	public virtual bool Back() { return false; }
}
