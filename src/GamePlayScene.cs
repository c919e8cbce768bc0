using Match;
using UnityEngine;

/// <summary>
/// Root of the match scene: plays the match GameData holds for the mode, then hands over to the
/// mode again (the result screen, the mode's scene, or back to the login for the tutorial).
/// </summary>
public class GamePlayScene : MonoBehaviour, IScene
{
	public GamePlaySceneUI sceneUI { get; private set; }
	public GamePlaySceneProtocol sceneProtocol { get; private set; }

	DataManager dataMgr;
	bool isStart;

	void Start()
	{
		AppScene.Push(this);

		if (!AppData.isValid)
		{
			AppData.Initialize();
			MainUI.SettingUI();
		}

		dataMgr = GameData.matchDataMgr;
		if (null == dataMgr)
		{
			Debug.LogError("[GAMEPLAY] no match data for the mode.");
			AppScene.Load(SceneType.MainMenuScene);
			return;
		}

		Match.Instance.Initialize(dataMgr, this, false);

		sceneUI = MainUI.ActiveUI<GamePlaySceneUI>(UI.GamePlayScene, new UIResc("InGame", "GamePlaySceneUI"), 1, true, false);
		if (null != sceneUI)
			sceneUI.LoadTutorialUI();

		sceneProtocol = new GamePlaySceneProtocol();
		sceneProtocol.Initialize(this);

		Match.Instance.Loading();
	}

	void Update()
	{
		GameManager gameMgr = Match.Instance.gameMgr;
		if (null == gameMgr)
			return;

		if (false == isStart)
		{
			if (false == Match.Instance.rescLoader.isDone)
				return;
			StartGame(gameMgr);
			return;
		}

		gameMgr.Update();
	}

	void StartGame(GameManager gameMgr)
	{
		isStart = true;
		MainUI.InactiveUI<GameLoadingPageUI>(UI.GameLoadingPage);

		if (null == gameMgr.awayTeam || null == gameMgr.homeTeam || null == gameMgr.gameModule)
		{
			Debug.LogError("[GAMEPLAY] the match could not be loaded.");
			OnGameExit();
			return;
		}

		if (null != dataMgr.gameLoader)
			dataMgr.gameLoader.ApplyMatchGame(gameMgr, false == dataMgr.gameLoader.isContinue);

		gameMgr.onGameExit = OnGameExit;
		if (null != sceneUI)
			gameMgr.gameModuleUI.SetModuleUIGetter(sceneUI.GetModuleUI, gameMgr.curModuleType, gameMgr.GetGameState());
		gameMgr.StartGame();
	}

	void OnDestroy()
	{
		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		Match.Instance.Destroy();
		Time.timeScale = 1f;

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}
	}

	/// <summary>
	/// The back key pauses the match or lets it go on.
	/// </summary>
	public bool OnBack()
	{
		if (null != Match.Instance.gameInterface && isStart)
			Match.Instance.gameInterface.OnPause(!Match.Instance.gameInfo.pause);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	/// <summary>
	/// The tutorial's practice: from now on the user bats (the side attacking is his) or pitches
	/// (the side fielding is his).
	/// </summary>
	public void ChangeTutotial(bool isBatting)
	{
		GameManager gameMgr = Match.Instance.gameMgr;
		SingleTutorialModule module = (null != gameMgr) ? gameMgr.gameModule as SingleTutorialModule : null;
		if (null != module)
			module.SetPractice(isBatting);
	}

	/// <summary>
	/// The match is left: each mode takes over from here.
	/// </summary>
	void OnGameExit()
	{
		Time.timeScale = 1f;

		switch (dataMgr.gameMode)
		{
			case GameMode.Tutorial:
				ExitTutorial();
				break;

			case GameMode.QuickMatch:
				if (dataMgr.gameSubMode == GameSubMode.Quick_AI)
				{
					if (false == sceneProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END().isOK)
						OpenMatchResult(dataMgr);
				}
				else
				{
					// Against another user the quick match scene tells the match room the match was
					// left and shows the result it answers.
					AppScene.Load(SceneType.QuickMatchSceneX, (int)((dataMgr.gameSubMode == GameSubMode.Quick_Friend) ? QuickMatchSubSceneX.Type.vsFriend : QuickMatchSubSceneX.Type.vsUser));
				}
				break;

			case GameMode.Today:
				AppScene.Load(SceneType.TodayModeScene, (int)TodayModeScene.SubScene.TodayList);
				break;

			case GameMode.MyClub:
				// The club scene reloads the club, then reports the game: a season game on its finish
				// screen, a versus game on its result.
				AppScene.Load(SceneType.MyClubScene, (int)((dataMgr.gameSubMode == GameSubMode.MyClub_Season) ? MyClubSubScene.Type.SeasonMatchFinish : MyClubSubScene.Type.VersusMatchResult));
				break;

			case GameMode.Championship:
				bool isOfficial = Championship.ChampMode.Official == Singleton<ChampionshipManager>.Inst.roomInfo.champType;
				if (dataMgr.gameResult.isValid)
				{
					AppScene.Load(SceneType.ChampionshipScene, (int)(isOfficial ? ChampionshipSubScene.Type.OfficialMatchResult : ChampionshipSubScene.Type.CustomMatchResult));
					break;
				}
				// A match left before its end has no result: the match room is told it was left, and
				// the room shows the match to go on with.
				Net.GProtocol.OnSend_N_MATCH_STATUS(MatchStatus.Exit);
				AppScene.Load(SceneType.ChampionshipScene, (int)(isOfficial ? ChampionshipSubScene.Type.OfficialRoom : ChampionshipSubScene.Type.CustompRoom));
				break;

			case GameMode.Challenge:
				AppScene.Load(SceneType.ChallengeScene);
				break;

			default:
				AppScene.Load(SceneType.MainMenuScene);
				break;
		}
	}

	/// <summary>
	/// The tutorial match was loaded over the login scene: it goes away and the login goes on.
	/// </summary>
	void ExitTutorial()
	{
		// Only the match's screens go: the login's stay under them.
		MainUI.RemoveUI(UI.GamePlayScene);
		sceneUI = null;
		// The match's protocol lets go now, before the login takes the network back; at the end of
		// the frame it would take it from the login.
		sceneProtocol.Destroy();
		sceneProtocol = null;
		LoginScene loginScene = Object.FindObjectOfType<LoginScene>();
		Destroy(gameObject);
		if (null != loginScene)
			loginScene.OnQuitTutorial();
	}

	/// <summary>
	/// Shows the result of the match; its last page returns to the mode's scene. A match left before
	/// its end has no result and returns at once.
	/// </summary>
	public void OpenMatchResult(DataManager matchMgr)
	{
		if (null == sceneUI || false == matchMgr.gameResult.isValid)
		{
			AppScene.Load(SceneType.QuickMatchSceneX, (int)QuickMatchSubSceneX.Type.vsCom);
			return;
		}

		MatchResultSceneUI ui = sceneUI.OpenMatchResult();
		if (null == ui)
			return;

		ui.onPageEnd = () => AppScene.Load(SceneType.QuickMatchSceneX, (int)QuickMatchSubSceneX.Type.vsCom);
		ui.Apply(matchMgr);
	}
}
