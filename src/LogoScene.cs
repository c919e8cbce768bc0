/*
 * Controls the logo scene. Awake applies the app config. Start registers the scene and opens the
 * logo UI; when that UI finishes, it shows the waiting indicator and loads the login scene.
 * OnDestroy drops the UI reference and cleans up the UIs. Back and move requests are accepted by
 * returning true.
 */
using UnityEngine;
using Lorrotix.Platform;

// <summary>
// 로고씬입니다.
// </summary>

public class LogoScene : MonoBehaviour, IScene
{
	public LogoSceneUI sceneUI { get; private set; }

	void Awake()
    {
		AppConfig.Setting();
	}

	void Start()
	{
		AppScene.Push(this);

		Initialize();
	}

	void Update()
	{
	}

	void OnDestroy()
	{
		Destroy();
	}

	public bool OnBack()
	{
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return true;
	}

	private bool Initialize()
	{
		GPSDK.PushLog("[LogoScene] Initialize");

		sceneUI = MainUI.ActiveUI<LogoSceneUI>(UI.LogoScene, new UIResc("Logo", "LogoSceneUI"), 1, sceneActive: true, newUIRoot: false);
		if (null != sceneUI)
		{
			sceneUI.onNextScene = OnNextEndScene;
		}

		return true;
	}

	private void Destroy()
	{
		if (null != sceneUI)
		{
			sceneUI = null;

			MainUI.CleanUIs();
		}
	}

	private void OnNextEndScene()
	{
		WaitingUI.Active(true);
		AppScene.Load(SceneType.LoginScene);
	}
}
