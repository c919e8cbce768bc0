using Match;

/// <summary>
/// The screens of a match the user plays: every match screen follows the states, the controls
/// included.
/// </summary>
public class SinglePlayModuleUI : ModuleUI
{
	public SinglePlayModuleUI()
	{
		sceneUI = null;
	}

	public SinglePlayModuleUI(GamePlaySceneUI sUI)
	{
		sceneUI = sUI;
	}

	protected GamePlaySceneUI sceneUI;

	/// <summary>
	/// Whether the user's controls show with these screens.
	/// </summary>
	protected virtual bool isControlUI { get { return true; } }

	public override PlayModuleType GetModuleType()
	{
		return PlayModuleType.SinglePlay;
	}

	public override void OnActive(bool bActive, GameStateType state)
	{
		if (null == sceneUI)
			return;

		sceneUI.SetControlActive(bActive && isControlUI);
		if (bActive && null != stateUIs)
			stateUIs.OnEnter(state);
	}

	/// <summary>
	/// The screens' fan-out, or null once the scene UI is gone (its Clear drops the list when the
	/// match scene closes while the last state still runs).
	/// </summary>
	protected GameStateUI stateUIs { get { return (null != sceneUI) ? sceneUI.stateUIs : null; } }

	public override void OnEnter(GameStateType state)
	{
		if (null != stateUIs)
			stateUIs.OnEnter(state);
	}

	public override void OnUpdate(GameStateType state)
	{
		if (null != stateUIs)
			stateUIs.OnUpdate(state);
	}

	public override void OnExit(GameStateType state)
	{
		if (null != stateUIs)
			stateUIs.OnExit(state);
	}
}
