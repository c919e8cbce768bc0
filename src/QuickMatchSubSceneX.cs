/// <summary>
/// Base of the quick match sub-scenes (against the computer, a user or a friend) that
/// QuickMatchSceneX switches between.
/// </summary>
public abstract class QuickMatchSubSceneX
{
	/// <summary>
	/// The value is the sub-scene number AppScene.Load passes (the main menu's entry page + 1).
	/// </summary>
	public enum Type
	{
		None,
		vsCom,
		vsUser,
		vsFriend,
	}

	public QuickMatchSubSceneX(QuickMatchSceneX scene, Type type, bool bRootScene, bool bBackScene)
	{
		this.scene = scene;
		this.type = type;
		isRootScene = bRootScene;
		isBackScene = bBackScene;
	}

	public Type type { get; private set; }
	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }

	protected QuickMatchSceneX scene { get; private set; }
	protected QuickMatchSceneUIX sceneUI { get { return scene.sceneUI; } }
	protected QuickMatchSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected DataCenter.QuickMatchManagerX quickMatchMgr { get { return DataCenter.Inst.quickMatchMgr; } }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }

	/// <summary>
	/// The match-record button: asks for the first page of this mode's records (QuickMatch.Mode
	/// counts from vsCom = 0); the answer shows them.
	/// </summary>
	protected void ReqestMatchRecord()
	{
		sceneProtocol.OnSend_R_QUICKMATCH_RECORD((byte)(type - Type.vsCom), 0);
	}

	/// <summary>
	/// True when the sub-scene handled the back key itself.
	/// </summary>
	public virtual bool Back() { return false; }
}
