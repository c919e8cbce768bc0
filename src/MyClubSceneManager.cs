using System.Collections.Generic;

/// <summary>
/// Keeps the MyClub sub-scenes by type and runs the current one. Leaving a sub-scene made with
/// bBackScene remembers it so OnBack returns to it; entering a root sub-scene forgets them all.
/// </summary>
public class MyClubSceneManager
{
	private Dictionary<MyClubSubScene.Type, MyClubSubScene> subScenes = new Dictionary<MyClubSubScene.Type, MyClubSubScene>();
	private List<MyClubSubScene.Type> stack = new List<MyClubSubScene.Type>();

	public MyClubSubScene.Type currentScene { get; private set; }
	public MyClubSubScene currentObject { get; private set; }
	public int stackCount { get { return stack.Count; } }

	public void Add(MyClubSubScene subScene)
	{
		subScenes[subScene.type] = subScene;
	}

	public bool Change(MyClubSubScene.Type type)
	{
		MyClubSubScene next;
		if (false == subScenes.TryGetValue(type, out next))
			return false;

		if (next.isRootScene)
			stack.Clear();
		else if (null != currentObject && currentObject.isBackScene)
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

		MyClubSubScene.Type type = stack[stack.Count - 1];
		stack.RemoveAt(stack.Count - 1);

		MyClubSubScene prev;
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
	public T GetCurrentScene<T>(MyClubSubScene.Type type) where T : class
	{
		return (currentScene == type) ? currentObject as T : null;
	}

	private void Enter(MyClubSubScene.Type type, MyClubSubScene next)
	{
		if (null != currentObject)
			currentObject.Exit();

		currentScene = type;
		currentObject = next;
		currentObject.Enter();
	}
}
