/// <summary>
/// Base of the championship sub-scenes that ChampionshipScene switches between. bRootScene: entering
/// it forgets the remembered sub-scenes; bBackScene: leaving it remembers it for the back key.
/// </summary>
public abstract class ChampionshipSubScene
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

	public ChampionshipSubScene(ChampionshipScene scene, Type type, bool bRootScene, bool bBackScene)
	{
		this.scene = scene;
		this.type = type;
		isRootScene = bRootScene;
		isBackScene = bBackScene;
	}

	public Type type { get; private set; }
	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }

	protected ChampionshipScene scene { get; private set; }
	protected ChampionshipSceneUI sceneUI { get { return scene.sceneUI; } }
	protected ChampionshipSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected ChampionshipSceneManager sceneMgr { get { return scene.sceneMgr; } }
	protected ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }
	public virtual void Adjust() { }

	/// <summary>
	/// True when the sub-scene handled the back key itself.
	/// </summary>
	public virtual bool Back() { return false; }
}
