using System.Collections.Generic;
using Match;
using UnityEngine;

/// <summary>
/// The screens of a match: the scoreboard, the defense's controls, the user's action controls,
/// the tutorial screens and, once the match is over, its result. Every screen that follows the
/// states of play is in stateUIs; the module screens say which of them show.
/// </summary>
public class GamePlaySceneUI : UIManager
{
	enum UIType
	{
		GameBoard = 0,
		Defender,
		ActionPlay,
		Tutorial,
		MatchResult,
		Max,
	}

	public GameStateUI stateUIs { get; private set; }

	public GameBoardUI uiGameBoard { get; private set; }
	public MatchDefenderUI uiDefender { get; private set; }
	public ActionPlayUI uiActionPlay { get; private set; }
	public TutorialPlayUI uiTutorial { get; private set; }

	Dictionary<PlayModuleType, ModuleUI> moduleUIs = new Dictionary<PlayModuleType, ModuleUI>();

	public override void Init()
	{
		stateUIs = new GameStateUI();
		NewBases((int)UIType.Max);
		base.Init();

		uiGameBoard = LoadUI<GameBoardUI>(UIType.GameBoard, "GameBoardUI");
		uiDefender = LoadUI<MatchDefenderUI>(UIType.Defender, "MatchDefenderUI");
		uiActionPlay = LoadUI<ActionPlayUI>(UIType.ActionPlay, "ActionPlayUI");
	}

	/// <summary>
	/// The tutorial screens reach the scene through its sceneUI, so they load once the scene holds
	/// this UI.
	/// </summary>
	public void LoadTutorialUI()
	{
		if (null == uiTutorial)
			uiTutorial = LoadUI<TutorialPlayUI>(UIType.Tutorial, "TutorialPlayUI");
	}

	public override void Clear()
	{
		if (null != stateUIs)
		{
			stateUIs.Clear();
			stateUIs = null;
		}
		moduleUIs.Clear();
		base.Clear();
	}

	T LoadUI<T>(UIType type, string name) where T : UIBase
	{
		T ui = Active<T>((int)type, new UIResc("InGame", name));
		if (null != ui && null != stateUIs)
		{
			IGameStateUI stateUI = ui.GetComponent<IGameStateUI>();
			if (null != stateUI)
				stateUIs.Add(stateUI);
		}
		return ui;
	}

	public ModuleUI GetModuleUI(PlayModuleType type)
	{
		ModuleUI ui;
		if (moduleUIs.TryGetValue(type, out ui))
			return ui;

		switch (type)
		{
			case PlayModuleType.SingleView:			ui = new SingleViewModuleUI(this); break;
			case PlayModuleType.SingleHighlight:	ui = new SingleHighlightModuleUI(this); break;
			case PlayModuleType.NetPlay:			ui = new NetPlayModuleUI(this); break;
			case PlayModuleType.NetView:			ui = new NetViewModuleUI(this); break;
			case PlayModuleType.NetHighlight:		ui = new NetHighlightModuleUI(this); break;
			default:								ui = new SinglePlayModuleUI(this); break;
		}
		moduleUIs.Add(type, ui);
		return ui;
	}

	public void SetControlActive(bool bActive)
	{
		UIUtil.SetActive(uiActionPlay, bActive);
	}

	/// <summary>
	/// The result of the match, over the match screens.
	/// </summary>
	public MatchResultSceneUI OpenMatchResult()
	{
		SetControlActive(false);
		UIUtil.SetActive(uiGameBoard, false);
		return Active<MatchResultSceneUI>((int)UIType.MatchResult, new UIResc("Match", string.Empty, "MatchResultSceneUI"));
	}
}
