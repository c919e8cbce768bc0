using System.Collections.Generic;

/// <summary>
/// Keeps one state per key and switches between them: the current state's Exit runs before the
/// next state's Enter.
/// </summary>
public class TStateManager<T>
{
	Dictionary<T, IState> states = new Dictionary<T, IState>();

	public T currentKey { get; private set; }
	public IState currentState { get; private set; }

	public void Add(T key, IState state)
	{
		states[key] = state;
	}

	public bool ChangeState(T key)
	{
		IState next;
		if (false == states.TryGetValue(key, out next))
			return false;

		if (null != currentState)
			currentState.Exit();

		currentKey = key;
		currentState = next;
		currentState.Enter();
		return true;
	}
}
