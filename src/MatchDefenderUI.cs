/*
 * Hosts the defense-side throw control, minimap and steal-throw panels, and passes game-state
 * callbacks on to them. Init creates the GameStateUI collection before loading panels, because
 * LoadUI registers each loaded panel that has an IGameStateUI component. OnEnter, OnUpdate and
 * OnExit are then forwarded to every registered panel. The container itself is shown by state, and
 * only when the local team defends or a highlight game plays.
 */
using Match;
using UnityEngine;

public class MatchDefenderUI : UIManager, IGameStateUI
{
	/// <summary>
	/// The values are slot indices passed to Active. Init loads only the ThrowControl, Minimap and
	/// StealThrow slots.
	/// </summary>
	private enum MatchUI
	{
		HoldControl,
		ThrowControl,
		Minimap,
		StealThrow,
		HoldMessage,
		Max
	}

	[HideInInspector]
	public DefenserControlUI throwCtrlUI
	{
		get;
		private set;
	}

	[HideInInspector]
	public MiniMapUI minimapUI
	{
		get;
		private set;
	}

	[HideInInspector]
	public StealStateUI stealUI
	{
		get;
		private set;
	}

	private GameStateUI stateUIs
	{
		get;
		set;
	}

	private GameInterface gameInterface => Match.Instance.gameInterface;

	public override void Init()
	{
		// stateUIs must exist before any LoadUI call, or the loaded panels would not be registered
		// for state callbacks.
		stateUIs = new GameStateUI();
		NewBases(5);
		base.Init();
		throwCtrlUI = LoadUI<DefenserControlUI>(MatchUI.ThrowControl, "DefenserControlUI");
		minimapUI = LoadUI<MiniMapUI>(MatchUI.Minimap, "MinimapUI");
		stealUI = LoadUI<StealStateUI>(MatchUI.StealThrow, "StealStateUI");
	}

	public override void Clear()
	{
		if (stateUIs != null)
		{
			stateUIs.Clear();
			stateUIs = null;
		}
		throwCtrlUI = null;
		minimapUI = null;
		stealUI = null;
		base.Clear();
	}

	/// <summary>
	/// Loads the resource at path into the given slot. The result is registered only when it is
	/// non-null and has an IGameStateUI component, and it is returned either way.
	/// </summary>
	private T LoadUI<T>(MatchUI type, string path) where T : UIBase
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

	public void OnEnter(GameStateType state)
	{
		// Child panels get OnEnter even when this container has just been hidden. Each child then
		// decides its own visibility.
		SetActive(state);
		if (stateUIs != null)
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
	/// Control and the listed play states show the container under the same rule. Any other state,
	/// such as BatterAdmission or ThrowRelease, hides it.
	/// </summary>
	public new void SetActive(GameStateType state)
	{
		var isActive = false;
		switch (state)
		{
		case GameStateType.Ready2Hit:
		case GameStateType.ThrowWait:
		case GameStateType.ThrowStart:
		case GameStateType.Throw:
		case GameStateType.Hit:
		case GameStateType.ThrowEnd:
		case GameStateType.Hold:
		case GameStateType.ControlEnd:
		case GameStateType.TurnEnd:
			isActive = (Match.Instance.defenseTeam.isMyTeam || Match.Instance.MatchInfo.isHighlightGame);
			break;
		case GameStateType.Control:
			isActive = (Match.Instance.defenseTeam.isMyTeam || Match.Instance.MatchInfo.isHighlightGame);
			break;
		}
		SetActive(isActive);
	}
}
