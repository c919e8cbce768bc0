/// <summary>
/// Base of the sub-scenes a scene root switches between (SubSceneManager). bRootScene: entering it
/// forgets the remembered sub-scenes; bBackScene: leaving it remembers it for the back key.
/// </summary>
public abstract class SubScene<TScene, TType>
{
	protected SubScene(TScene scene, TType type, bool bRootScene, bool bBackScene)
	{
		this.scene = scene;
		this.type = type;
		isRootScene = bRootScene;
		isBackScene = bBackScene;
	}

	public TType type { get; private set; }
	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }

	protected TScene scene { get; private set; }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }

	/// <summary>
	/// True when the sub-scene handled the back key itself.
	/// </summary>
	public virtual bool Back() { return false; }
}
