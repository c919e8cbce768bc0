/// <summary>
/// Base of the quick match sub-scenes (against the computer, a user or a friend) that
/// QuickMatchSceneX switches between.
/// </summary>
public abstract class QuickMatchSubSceneX : SubScene<QuickMatchSceneX, QuickMatchSubSceneX.Type>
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

	public QuickMatchSubSceneX(QuickMatchSceneX scene, Type type, bool bRootScene, bool bBackScene) : base(scene, type, bRootScene, bBackScene)
	{
	}

	protected QuickMatchSceneUIX sceneUI { get { return scene.sceneUI; } }
	protected QuickMatchSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected DataCenter.QuickMatchManagerX quickMatchMgr { get { return DataCenter.Inst.quickMatchMgr; } }

	/// <summary>
	/// The match-record button: asks for the first page of this mode's records (QuickMatch.Mode
	/// counts from vsCom = 0); the answer shows them.
	/// </summary>
	protected void ReqestMatchRecord()
	{
		sceneProtocol.OnSend_R_QUICKMATCH_RECORD((byte)(type - Type.vsCom), 0);
	}
}
