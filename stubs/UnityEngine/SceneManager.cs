// Stands in for the Unity engine: scenes, each made as a root GameObject carrying the game's MonoBehaviour class of the scene's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal string m_Name;
		public string name { get { return m_Name; } }
		/// <summary>
		/// Unlike Unity, where this returns only the roots of the scene it is called on, this stub
		/// returns every root not marked DontDestroyOnLoad, whichever Scene value it is called on,
		/// so additively loaded scenes share one list.
		/// </summary>
		public GameObject[] GetRootGameObjects() { return PlayerLoop.Roots().Where(g => !g.m_DontDestroyOnLoad).ToArray(); }
	}

	public static class SceneManager
	{
		static Scene s_Active;

		// Scene names in build order, for loads by index.
		public static List<string> buildScenes { get; } = new List<string>();

		public static Scene GetActiveScene() { return s_Active; }

		public static void LoadScene(string sceneName) { PlayerLoop.s_EndOfFrame.Add(() => Load(sceneName, LoadSceneMode.Single)); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex < buildScenes.Count ? buildScenes[sceneBuildIndex] : sceneBuildIndex.ToString()); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			// Progress is 0.9 from the start and no loading happens until a later frame; in Unity
			// it rises from 0 toward 0.9 while the scene loads, then waits there while
			// allowSceneActivation is false.
			op.m_Progress = 0.9f;
			Action step = null;
			step = () =>
			{
				if (!op.allowSceneActivation)
				{
					PlayerLoop.s_NextFrame.Add(step);
					return;
				}
				Load(sceneName, mode);
				op.Complete();
			};
			PlayerLoop.s_NextFrame.Add(step);
			return op;
		}

		internal static void Reset() { s_Active = default(Scene); }

		static void Load(string sceneName, LoadSceneMode mode)
		{
			Type type = FindSceneType(sceneName);
			if (type == null)
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			if (mode == LoadSceneMode.Single)
				foreach (GameObject go in PlayerLoop.Roots())
					if (!go.m_DontDestroyOnLoad)
						PlayerLoop.DestroyNow(go);
			if (mode == LoadSceneMode.Single || s_Active.m_Name == null)
				s_Active = new Scene { m_Name = sceneName };
			new GameObject(sceneName).AddComponent(type);
		}

		static Type FindSceneType(string name)
		{
			try
			{
				System.Reflection.Assembly.Load("Game");
			}
			catch (Exception)
			{
			}
			foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name, false);
				if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t))
					return t;
			}
			return null;
		}
	}
}
