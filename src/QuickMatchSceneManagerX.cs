using System.Collections.Generic;

/// <summary>
/// Keeps the quick match sub-scenes by type and runs the current one.
/// </summary>
public class QuickMatchSceneManagerX
{
	private Dictionary<QuickMatchSubSceneX.Type, QuickMatchSubSceneX> subScenes = new Dictionary<QuickMatchSubSceneX.Type, QuickMatchSubSceneX>();

	public QuickMatchSubSceneX.Type currentScene { get; private set; }
	public QuickMatchSubSceneX currentObject { get; private set; }

	public void Add(QuickMatchSubSceneX subScene)
	{
		subScenes[subScene.type] = subScene;
	}

	public bool Change(QuickMatchSubSceneX.Type type)
	{
		QuickMatchSubSceneX next;
		if (false == subScenes.TryGetValue(type, out next))
			return false;

		if (null != currentObject)
			currentObject.Exit();

		currentScene = type;
		currentObject = next;
		currentObject.Enter();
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
	}
}
