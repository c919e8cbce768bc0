/// <summary>
/// A state run by TStateManager: Enter on switching in, Exit on switching out.
/// </summary>
public interface IState
{
	void Enter();
	void Execute();
	void Exit();
}
