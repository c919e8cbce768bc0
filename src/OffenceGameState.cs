using Match;

/// <summary>
/// Game-state checks of OffenceManager.
/// </summary>
public class OffenceGameState
{
	public OffenceGameState(GameManager gm)
	{
		gameMgr = gm;
	}

	GameManager gameMgr;

	/// <summary>
	/// A stealing runner already on his way is left to finish his steal.
	/// </summary>
	public bool IsStealStopState(RunnerAI runner, bool isCheckRun)
	{
		if (null == runner || false == runner.isSteal)
			return false;
		return false == isCheckRun || runner.isRunning;
	}
}
