using System.Collections.Generic;

/// <summary>
/// Keeps a scene root's sub-scenes by type and runs the current one. A change that remembers the
/// sub-scene left lets OnBack return to it; entering a root sub-scene forgets them all.
/// </summary>
public class SubSceneManager<TScene, TType, TSubScene> where TSubScene : SubScene<TScene, TType>
{
	private Dictionary<TType, TSubScene> subScenes = new Dictionary<TType, TSubScene>();
	private List<TType> stack = new List<TType>();

	public TType currentScene { get; private set; }
	public TSubScene currentObject { get; private set; }
	public int stackCount { get { return stack.Count; } }

	public void Add(TSubScene subScene)
	{
		subScenes[subScene.type] = subScene;
	}

	/// <summary>
	/// The sub-scene left is remembered when it was made with bBackScene.
	/// </summary>
	public bool Change(TType type)
	{
		return Change(type, null != currentObject && currentObject.isBackScene);
	}

	public bool Change(TType type, bool isBack)
	{
		TSubScene next;
		if (false == subScenes.TryGetValue(type, out next))
			return false;

		if (next.isRootScene)
			stack.Clear();
		else if (isBack && null != currentObject)
			stack.Add(currentScene);

		Enter(type, next);
		return true;
	}

	/// <summary>
	/// Returns to the last remembered sub-scene; false when none is left.
	/// </summary>
	public bool OnBack()
	{
		if (stack.Count <= 0)
			return false;

		TType type = stack[stack.Count - 1];
		stack.RemoveAt(stack.Count - 1);

		TSubScene prev;
		if (false == subScenes.TryGetValue(type, out prev))
			return false;

		Enter(type, prev);
		return true;
	}

	public void Execute()
	{
		if (null != currentObject)
			currentObject.Execute();
	}

	/// <summary>
	/// Leaves the current sub-scene and forgets the remembered ones.
	/// </summary>
	public void Clear()
	{
		if (null != currentObject)
			currentObject.Exit();

		currentObject = null;
		stack.Clear();
	}

	/// <summary>
	/// The current sub-scene as T when it is the given type; null otherwise.
	/// </summary>
	public T GetCurrentScene<T>(TType type) where T : class
	{
		return EqualityComparer<TType>.Default.Equals(currentScene, type) ? currentObject as T : null;
	}

	private void Enter(TType type, TSubScene next)
	{
		if (null != currentObject)
			currentObject.Exit();

		currentScene = type;
		currentObject = next;
		currentObject.Enter();
	}
}
