using System.Collections.Generic;

/// <summary>
/// Keeps the Today mode sub-scenes by type and runs the current one. A change made with isBack
/// remembers the sub-scene left, so OnBack returns to it.
/// </summary>
public class TodayModeSceneManager
{
	private Dictionary<TodayModeSubScene.Type, TodayModeSubScene> subScenes = new Dictionary<TodayModeSubScene.Type, TodayModeSubScene>();
	private List<TodayModeSubScene.Type> stack = new List<TodayModeSubScene.Type>();

	public TodayModeSubScene.Type currentScene { get; private set; }
	public TodayModeSubScene currentObject { get; private set; }

	public void Add(TodayModeSubScene subScene)
	{
		subScenes[subScene.type] = subScene;
	}

	public bool Change(TodayModeSubScene.Type type, bool isBack = false)
	{
		TodayModeSubScene next;
		if (false == subScenes.TryGetValue(type, out next))
			return false;

		if (next.isRootScene)
			stack.Clear();
		else if (isBack && null != currentObject)
			stack.Add(currentScene);

		Enter(type, next);
		return true;
	}

	public bool OnBack()
	{
		if (stack.Count <= 0)
			return false;

		TodayModeSubScene.Type type = stack[stack.Count - 1];
		stack.RemoveAt(stack.Count - 1);

		Enter(type, subScenes[type]);
		return true;
	}

	public void Execute()
	{
		if (null != currentObject)
			currentObject.Execute();
	}

	public void Clear()
	{
		if (null != currentObject)
			currentObject.Exit();

		currentObject = null;
		stack.Clear();
	}

	private void Enter(TodayModeSubScene.Type type, TodayModeSubScene next)
	{
		if (null != currentObject)
			currentObject.Exit();

		currentScene = type;
		currentObject = next;
		currentObject.Enter();
	}
}
