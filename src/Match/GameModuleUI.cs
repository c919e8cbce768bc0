namespace Match
{
	/// <summary>
	/// The screens of the play module in use; the scene tells which module screens go with a
	/// module type.
	/// </summary>
	public class GameModuleUI
	{
		dgOnGetModuleUI onGetModuleUI;

		public ModuleUI current { get; private set; }

		public void SetModuleUIGetter(dgOnGetModuleUI getter, PlayModuleType type, GameStateType state)
		{
			onGetModuleUI = getter;
			Change(type, true, state);
		}

		/// <summary>
		/// Swaps the module screens; with bActive the new screens enter the state at once.
		/// </summary>
		public void Change(PlayModuleType type, bool bActive, GameStateType state)
		{
			if (null == onGetModuleUI)
				return;

			ModuleUI next = onGetModuleUI(type);
			if (next == current)
				return;

			if (null != current)
				current.OnActive(false, state);

			current = next;
			if (null != current && bActive)
				current.OnActive(true, state);
		}

		public void Enter(GameStateType state)
		{
			if (null != current)
				current.OnEnter(state);
		}

		public void Update(GameStateType state)
		{
			if (null != current)
				current.OnUpdate(state);
		}

		public void Exit(GameStateType state)
		{
			if (null != current)
				current.OnExit(state);
		}
	}
}
