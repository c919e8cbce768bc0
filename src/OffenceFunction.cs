using Match;

/// <summary>
/// Helpers of OffenceManager: runner slots by role, forced runners, and whether a run to a base
/// is an advance, a return or a turn in the middle of a run.
/// </summary>
public class OffenceFunction
{
	public OffenceFunction(GameManager gm)
	{
		gameMgr = gm;
	}

	GameManager gameMgr;

	/// <summary>
	/// The base runners lead off from when the pitcher throws.
	/// </summary>
	public int leadBase { get; private set; }

	public runnerIndex ConvertType2Index(E_PLAYER_POSITION position)
	{
		switch (position)
		{
			case E_PLAYER_POSITION.ePP_BATTER:		return runnerIndex.Batter;
			case E_PLAYER_POSITION.ePP_RUNNER_1B:	return runnerIndex.Runner1B;
			case E_PLAYER_POSITION.ePP_RUNNER_2B:	return runnerIndex.Runner2B;
			case E_PLAYER_POSITION.ePP_RUNNER_3B:	return runnerIndex.Runner3B;
			case E_PLAYER_POSITION.ePP_NONE:		return runnerIndex.Destroy;
		}
		return runnerIndex.IndexError;
	}

	/// <summary>
	/// The batter is always forced; a runner is forced when every base behind him is taken.
	/// </summary>
	public void RefreshForcePlayer()
	{
		OffenceManager mgr = gameMgr.runnerAIMgr;
		bool isForce = true;
		for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
		{
			RunnerAI runner = mgr.GetRunner(index);
			if (null == runner)
			{
				isForce = false;
				continue;
			}
			runner.isForce = isForce;
		}
	}

	public bool IsAdvancedRun(RunnerAI runner, BaseType targetBase, out bool isTurn, out bool isForward)
	{
		isForward = runner.currentBase < targetBase;
		// A new target while already running turns the runner round.
		isTurn = runner.isRunning && runner.targetBase != targetBase;
		return runner.currentBase != targetBase || runner.isRunning;
	}

	public void SetAILeadPosition(int onBase)
	{
		leadBase = onBase;
	}

	/// <summary>
	/// Metres a second: 6.5 for an average runner, up to 8.5 for the fastest.
	/// </summary>
	public float CalcRunnerSpeed(RunnerAI runner, bool isRun, int targetBase)
	{
		int speed = runner.player.playerAttribute.speed;
		return 6.5f + 2f * UnityEngine.Mathf.Clamp((speed - 50) / 50f, -1f, 1f);
	}
}
