/*
 * Hosts the tutorial's download, pause-popup and guide panels, and shows them only when the game
 * manager reports a tutorial game. Init loads the panels and registers any that have an
 * IGameStateUI component. It then wires the popup: its timer shows the popup and pauses, batting
 * and pitching both call gamePlayScene.ChangeTutotial, and exit calls OnGameExit. The menu's guide
 * button is hooked to open the guide. Children get OnEnter only while the container is active, but
 * OnUpdate and OnExit are always forwarded.
 */
using Match;
using UnityEngine;

public class TutorialPlayUI : UIManager, IGameStateUI
{
	public enum TutorialUI
	{
		Pause,
		Download,
		Guide,
		total
	}

	[HideInInspector]
	public TutorialDownloadUI tutorialDownload
	{
		get;
		private set;
	}

	[HideInInspector]
	public TutorialPausePopupUI tutorialPauseUI
	{
		get;
		private set;
	}

	[HideInInspector]
	public TutorialGuideUI tutorialGuideUI
	{
		get;
		private set;
	}

	public GamePlayScene gamePlayScene
	{
		get
		{
			// Re-evaluated on every access. It uses the current AppScene when its type is
			// GamePlayScene, and otherwise searches the loaded scene objects.
			return (AppScene.sceneType == SceneType.GamePlayScene) ? (AppScene.scene as GamePlayScene) : Object.FindObjectOfType<GamePlayScene>();
		}
	}

	private GameStateUI stateUIs
	{
		get;
		set;
	}

	private DataManager dataMgr => Match.Instance.dataMgr;

	private GameInterface gameInterface => Match.Instance.gameInterface;

	public override void Init()
	{
		stateUIs = new GameStateUI();
		NewBases(3);
		base.Init();
		tutorialDownload = LoadUI<TutorialDownloadUI>(TutorialUI.Pause, "TutorialDownloadUI");
		tutorialPauseUI = LoadUI<TutorialPausePopupUI>(TutorialUI.Download, "TutorialPausePopupUI");
		tutorialGuideUI = LoadUI<TutorialGuideUI>(TutorialUI.Guide, "TutorialGuideUI");
		// The popup callbacks are wired only when the popup loaded. The menu guide hook below is
		// set either way.
		if (null != tutorialPauseUI)
		{
			tutorialPauseUI.onTime = OnTime;
			tutorialPauseUI.onBatting = gamePlayScene.ChangeTutotial;
			tutorialPauseUI.onPitching = gamePlayScene.ChangeTutotial;
			tutorialPauseUI.onExit = gameInterface.OnGameExit;
		}
		gamePlayScene.sceneUI.uiActionPlay._MenuUI.onTutorialGuide = onOpenGuide;
	}

	public override void Clear()
	{
		if (stateUIs != null)
		{
			stateUIs.Clear();
			stateUIs = null;
		}
		base.Clear();
	}

	private T LoadUI<T>(TutorialUI type, string path) where T : UIBase
	{
		T val = Active<T>((int)type, new UIResc(path));
		if (stateUIs != null)
		{
			IGameStateUI gameStateUI = val != null ? val.GetComponent<IGameStateUI>() : null;
			if (gameStateUI != null)
			{
				stateUIs.Add(gameStateUI);
			}
		}
		return val;
	}

	/// <summary>
	/// Shows the popup, then passes true to OnPause for a non-network game and false for a network
	/// game.
	/// </summary>
	private void OnTime()
	{
		if (null != tutorialPauseUI)
		{
			tutorialPauseUI.SetActive(true);
		}
		gameInterface.OnPause(!Match.Instance.isNetworkGame);
	}

	public void OnEnter(GameStateType state)
	{
		SetActive(state);
		if (isActive && stateUIs != null)
		{
			stateUIs.OnEnter(state);
		}
	}

	public void OnUpdate(GameStateType state)
	{
		if (stateUIs != null)
		{
			stateUIs.OnUpdate(state);
		}
	}

	public void OnExit(GameStateType state)
	{
		if (stateUIs != null)
		{
			stateUIs.OnExit(state);
		}
	}

	/// <summary>
	/// The state argument is ignored, and visibility depends only on whether this is a tutorial
	/// game.
	/// </summary>
	public new void SetActive(GameStateType state)
	{
		bool isActive = Match.Instance.gameMgr.isTutorialGame;
		SetActive(isActive);
	}

	/// <summary>
	/// Does nothing if the guide panel failed to load.
	/// </summary>
	public void onOpenGuide()
	{
		if (null != tutorialGuideUI)
		{
			tutorialGuideUI.SetGuideActive();
		}
	}
}
