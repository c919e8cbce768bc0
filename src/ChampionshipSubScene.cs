/// <summary>
/// Base of the championship sub-scenes that ChampionshipScene switches between.
/// </summary>
public abstract class ChampionshipSubScene : SubScene<ChampionshipScene, ChampionshipSubScene.Type>
{
	/// <summary>
	/// The value is the sub-scene number AppScene.Load passes (1 custom lobby, 6 official lobby).
	/// </summary>
	public enum Type
	{
		None,
		CustomLobby,
		CustompRoom,
		CustomMatchStart,
		CustomMatchResult,
		CustomResult,
		OfficialLobby,
		OfficialRoom,
		OfficialMatchStart,
		OfficialMatchResult,
		OfficialResult,
		Max,
	}

	public ChampionshipSubScene(ChampionshipScene scene, Type type, bool bRootScene, bool bBackScene) : base(scene, type, bRootScene, bBackScene)
	{
	}

	protected ChampionshipSceneUI sceneUI { get { return scene.sceneUI; } }
	protected ChampionshipSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected ChampionshipSceneManager sceneMgr { get { return scene.sceneMgr; } }
	protected ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

	public virtual void Adjust() { }
}
