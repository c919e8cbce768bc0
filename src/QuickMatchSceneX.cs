using UnityEngine;

/// <summary>
/// Root of the quick match scene: its UI, protocol and the sub-scene for each opponent kind. It
/// starts on the sub-scene AppScene.Load was given.
/// </summary>
public class QuickMatchSceneX : QuickMatchScene, IScene
{
	public new QuickMatchSceneUIX sceneUI { get; private set; }
	public QuickMatchSceneProtocol sceneProtocol { get; private set; }
	public new QuickMatchSceneManagerX sceneMgr { get; private set; }

	protected override QuickMatchSceneUI GetSceneUI()
	{
		return sceneUI;
	}

	protected override QuickMatchSceneManagerX GetSceneMgr()
	{
		return sceneMgr;
	}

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
	/// The sub-scene first; when it does not handle the key the player goes back to the main menu.
	/// </summary>
	public bool OnBack()
	{
		QuickMatchSubSceneX current = sceneMgr.currentObject;
		if (null != current && current.Back())
			return true;

		AppScene.Load(SceneType.MainMenuScene);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return ChangeSubScene((QuickMatchSubSceneX.Type)subScene);
	}

	/// <summary>
	/// isServerSend: the move follows a server answer rather than the player's own choice.
	/// </summary>
	public bool ChangeSubScene(QuickMatchSubSceneX.Type type, bool isServerSend = false)
	{
		return sceneMgr.Change(type);
	}

	/// <summary>
	/// Shows the result pages of the match against another user; their end returns to the sub-scene.
	/// </summary>
	void OnMatchResult()
	{
		MatchResultSceneUI ui = sceneUI.OpenMatchResult();
		if (null == ui)
			return;

		QuickMatchSubSceneX.Type type = sceneMgr.currentScene;
		ui.onPageEnd = () => AppScene.Load(SceneType.QuickMatchSceneX, (int)type);
		ui.Apply(DataCenter.Inst.quickMatchMgr.matchInfo.matchDataMgr);
	}

	bool Initialize()
	{
		sceneUI = MainUI.ActiveUI<QuickMatchSceneUIX>(UI.QuickMatchScene, new UIResc("QuickMatch", "QuickMatchSceneUIX"), 1, true, false);

		sceneMgr = new QuickMatchSceneManagerX();
		sceneMgr.Add(new QuickMatchComScene(this, QuickMatchSubSceneX.Type.vsCom, true, false));
		sceneMgr.Add(new QuickMatchUserScene(this, QuickMatchSubSceneX.Type.vsUser, true, false));
		sceneMgr.Add(new QuickMatchFriendScene(this, QuickMatchSubSceneX.Type.vsFriend, true, false));

		sceneProtocol = new QuickMatchSceneProtocol();
		sceneProtocol.Initialize(this);

		// Back from a match against another user: the match room is told it was left, and answers
		// with the result (E_MATCH_GAME_RESULT) when the match was played to its end.
		sceneUI.onResult = OnMatchResult;
		if (QuickMatchScene.Status.Play == Singleton<QuickMatchManager>.Inst.sceneStatus)
		{
			Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.None);
			sceneProtocol.OnSend_N_MATCH_STATUS(Match.MatchStatus.Exit);
		}

		ChangeSubScene((QuickMatchSubSceneX.Type)Singleton<AppScene>.Inst.subSceneType);
		return true;
	}
}
