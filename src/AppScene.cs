using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by SceneType and keeps the scenes the back key walks. A scene root pushes itself
/// in Start; a load drops the pushed scenes, since Unity destroys them with the old scene.
/// </summary>
public class AppScene : Singleton<AppScene>
{
	struct History
	{
		public SceneType type;
		public int subScene;
	}

	List<IScene> scenes = new List<IScene>();
	List<History> histories = new List<History>();

	public SceneType currType { get; private set; }
	public int subSceneType { get; private set; }

	public static IScene scene { get { return (0 < Inst.scenes.Count) ? Inst.scenes[Inst.scenes.Count - 1] : null; } }
	public static SceneType sceneType { get { return Inst.currType; } }

	public static void Push(IScene scene)
	{
		Inst.scenes.Remove(scene);
		Inst.scenes.Add(scene);

		// The first scene is loaded by the engine, not through Load, so its type is taken here.
		SceneType type;
		if (System.Enum.TryParse(scene.GetType().Name, out type))
			Inst.currType = type;
	}

	public static void Load(SceneType type, bool isBack = false)
	{
		Load(type, 0, isBack);
	}

	/// <summary>
	/// With isBack the scene being left is kept, so Back returns to it. Loading a scene that is
	/// already kept drops it and everything kept after it.
	/// </summary>
	public static void Load(SceneType type, int subScene, bool isBack = false)
	{
		if (isBack)
			Inst.histories.Add(new History() { type = Inst.currType, subScene = Inst.subSceneType });

		int index = Inst.histories.FindIndex(h => h.type == type);
		if (0 <= index)
			Inst.histories.RemoveRange(index, Inst.histories.Count - index);

		Inst.scenes.Clear();
		Inst.currType = type;
		Inst.subSceneType = subScene;

		SceneManager.LoadScene(type.ToString());
	}

	/// <summary>
	/// Loads the last kept scene, or the main menu when none is kept.
	/// </summary>
	public static bool Back(bool isBack = false)
	{
		History prev = new History() { type = SceneType.MainMenuScene };
		if (0 < Inst.histories.Count)
		{
			prev = Inst.histories[Inst.histories.Count - 1];
			Inst.histories.RemoveAt(Inst.histories.Count - 1);
		}

		Load(prev.type, prev.subScene, isBack);
		return true;
	}

	/// <summary>
	/// Walks the pushed scenes from the newest; the first that handles the back key stops the walk.
	/// </summary>
	public static bool OnBack()
	{
		for (int i = Inst.scenes.Count - 1; 0 <= i; --i)
		{
			// A scene unloaded on its own (an additive match) is skipped.
			UnityEngine.Object obj = Inst.scenes[i] as UnityEngine.Object;
			if (null != (object)obj && null == obj)
				continue;

			if (Inst.scenes[i].OnBack())
				return true;
		}
		return false;
	}
}
