using UnityEngine;

/// <summary>
/// Root of the Today mode scene: its UI, protocol and the prediction and one-pick sub-scenes. It
/// starts on the sub-scene AppScene.Load was given.
/// </summary>
public class TodayModeScene : MonoBehaviour, IScene
{
	public enum SubScene
	{
		TodayList = TodayModeSubScene.Type.Prediction,
	}

	public TodayModeSceneUI sceneUI { get; private set; }
	public TodayModeSceneProtocol sceneProtocol { get; private set; }
	public TodayModeSceneManager sceneMgr { get; private set; }

	void Start()
	{
		AppScene.Push(this);

		if (!AppData.isValid)
		{
			AppData.Initialize();
			MainUI.SettingUI();
		}

		Initialize();
	}

	void Update()
	{
		if (null != sceneMgr)
			sceneMgr.Execute();
	}

	void OnDestroy()
	{
		if (null != sceneMgr)
		{
			sceneMgr.Clear();
			sceneMgr = null;
		}

		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}
	}

	/// <summary>
	/// The current sub-scene first, then the remembered one; with neither the player goes back to
	/// the main menu.
	/// </summary>
	public bool OnBack()
	{
		TodayModeSubScene current = sceneMgr.currentObject;
		if (null != current && current.Back())
			return true;

		if (sceneMgr.OnBack())
			return true;

		AppScene.Load(SceneType.MainMenuScene);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return sceneMgr.Change((TodayModeSubScene.Type)subScene);
	}

	bool Initialize()
	{
		sceneUI = MainUI.ActiveUI<TodayModeSceneUI>(UI.TodayModeScene, new UIResc("TodayMode", "TodayModeSceneUI"), 1, true, false);

		sceneMgr = new TodayModeSceneManager();
		sceneMgr.Add(new TodayModeMatchPredictScene(this, TodayModeSubScene.Type.Prediction, true, true));
		sceneMgr.Add(new Today1PickLobbyScene(this, TodayModeSubScene.Type.Pick, true, true));
		sceneMgr.Add(new TodayModeMatchResultScene(this, TodayModeSubScene.Type.MatchResult, false, true));

		sceneProtocol = new TodayModeSceneProtocol();
		sceneProtocol.Initialize(this);

		sceneMgr.Change((TodayModeSubScene.Type)Singleton<AppScene>.Inst.subSceneType);
		return true;
	}
}
