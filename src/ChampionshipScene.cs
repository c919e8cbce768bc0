using UnityEngine;

/// <summary>
/// Root of the championship scene: its UI, protocol and the custom and official sub-scenes. It
/// starts on the sub-scene AppScene.Load was given.
/// </summary>
public partial class ChampionshipScene : MonoBehaviour, IScene
{
	public enum SubScene
	{
		EventMatch = ChampionshipSubScene.Type.OfficialLobby,
	}

	public ChampionshipSceneUI sceneUI { get; private set; }
	public ChampionshipSceneProtocol sceneProtocol { get; private set; }
	public ChampionshipSceneManager sceneMgr { get; private set; }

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
	/// The current sub-scene first, then the remembered one, then the sub-scene's own answer; with
	/// none of those the player goes back to the main menu.
	/// </summary>
	public bool OnBack()
	{
		ChampionshipSubScene current = sceneMgr.currentObject;
		if (null != current && current.Back())
			return true;

		if (sceneMgr.OnBack())
			return true;

		IScene currentScene = current as IScene;
		if (null != currentScene)
			return currentScene.OnBack();

		AppScene.Load(SceneType.MainMenuScene, true);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return ChangeSubScene((ChampionshipSubScene.Type)subScene);
	}

	/// <summary>
	/// isServerSend: the move follows a server answer rather than the player's own choice.
	/// </summary>
	public bool ChangeSubScene(ChampionshipSubScene.Type type, bool isServerSend = false)
	{
		return sceneMgr.Change(type);
	}

	bool Initialize()
	{
		sceneUI = MainUI.ActiveUI<ChampionshipSceneUI>(UI.ChampionshipScene, new UIResc("Championship", "ChampionshipSceneUI"), 1, true, false);

		sceneMgr = new ChampionshipSceneManager();
		sceneMgr.Add(new ChampionshipCustomLobbyScene(this, ChampionshipSubScene.Type.CustomLobby, true, true));
		sceneMgr.Add(new ChampionshipCustomRoomScene(this, ChampionshipSubScene.Type.CustompRoom, false, true));
		sceneMgr.Add(new ChampionshipCustomMatchStartScene(this, ChampionshipSubScene.Type.CustomMatchStart, false, false));
		sceneMgr.Add(new ChampionshipCustomMatchResultScene(this, ChampionshipSubScene.Type.CustomMatchResult, false, false));
		sceneMgr.Add(new ChampionshipCustomResultScene(this, ChampionshipSubScene.Type.CustomResult, false, false));
		sceneMgr.Add(new ChampionshipOfficialLobbyScene(this, ChampionshipSubScene.Type.OfficialLobby, true, true));
		sceneMgr.Add(new ChampionshipOfficialRoomScene(this, ChampionshipSubScene.Type.OfficialRoom, false, true));
		sceneMgr.Add(new ChampionshipOfficialMatchStartScene(this, ChampionshipSubScene.Type.OfficialMatchStart, false, false));
		sceneMgr.Add(new ChampionshipOfficialMatchResultScene(this, ChampionshipSubScene.Type.OfficialMatchResult, false, false));
		sceneMgr.Add(new ChampionshipOfficialResultScene(this, ChampionshipSubScene.Type.OfficialResult, false, false));

		sceneProtocol = new ChampionshipSceneProtocol();
		sceneProtocol.Initialize(this);

		ChangeSubScene((ChampionshipSubScene.Type)Singleton<AppScene>.Inst.subSceneType);
		return true;
	}
}
