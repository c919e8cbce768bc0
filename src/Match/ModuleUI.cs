namespace Match
{
	/// <summary>
	/// The screens of a play module: which of the match screens show in each state.
	/// </summary>
	public abstract class ModuleUI
	{
		public abstract PlayModuleType GetModuleType();

		public virtual void OnActive(bool bActive, GameStateType state) { }
		public virtual void OnEnter(GameStateType state) { }
		public virtual void OnUpdate(GameStateType state) { }
		public virtual void OnExit(GameStateType state) { }
	}
}
