using System.Collections.Generic;

/// <summary>
/// Keeps the championship sub-scenes by type and runs the current one. Leaving a sub-scene made with
/// bBackScene remembers it so OnBack returns to it; entering a root sub-scene forgets them all.
/// </summary>
public class ChampionshipSceneManager
{
	private Dictionary<ChampionshipSubScene.Type, ChampionshipSubScene> subScenes = new Dictionary<ChampionshipSubScene.Type, ChampionshipSubScene>();
	private List<ChampionshipSubScene.Type> stack = new List<ChampionshipSubScene.Type>();

	public ChampionshipSubScene.Type currentScene { get; private set; }
	public ChampionshipSubScene currentObject { get; private set; }

	public void Add(ChampionshipSubScene subScene)
	{
		subScenes[subScene.type] = subScene;
	}

	public bool Change(ChampionshipSubScene.Type type)
	{
		ChampionshipSubScene next;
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

		ChampionshipSubScene.Type type = stack[stack.Count - 1];
		stack.RemoveAt(stack.Count - 1);

		ChampionshipSubScene prev;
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

	private void Enter(ChampionshipSubScene.Type type, ChampionshipSubScene next)
	{
		if (null != currentObject)
			currentObject.Exit();

		currentScene = type;
		currentObject = next;
		currentObject.Enter();
	}
}
