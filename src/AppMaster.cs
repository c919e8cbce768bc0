using UnityEngine;

/// <summary>
/// The app's lasting parts: the root object that ticks AppData and takes the back key, the
/// sound managers under it and the client's own strings. Made once, at the login scene.
/// </summary>
public static class AppMaster
{
	static GameObject goRoot = null;

	public static void Initialize()
	{
		if (null != goRoot)
			return;

		goRoot = new GameObject("AppMaster");
		goRoot.AddComponent<g_AppManager>();
		Object.DontDestroyOnLoad(goRoot);

		AppSound.Initialize(goRoot);
		// The client's own strings, for the login and patch steps before the tables load.
		AppString.Initialize();
	}

	/// <summary>
	/// The back key: the waiting overlay swallows it, then the shown UIs from the top, then the
	/// scenes.
	/// </summary>
	public static void OnBack()
	{
		if (null != WaitingUI.main && WaitingUI.main.isActive)
			return;

		if (null != UIManager.uiMainMgr && UIManager.uiMainMgr.Shuts())
			return;

		AppScene.OnBack();
	}

	public static void ShowGameExit()
	{
		MessageBoxUI.Open(MsgType.OkCancel,
			(id) =>
			{
				if (MsgID.Ok == id)
					Application.Quit();
			},
			"게임을 종료하시겠습니까?");
	}
}
