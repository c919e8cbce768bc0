using Match;

/// <summary>
/// How the runners react to a batted ball: on a hit everyone moves up as many bases as the batter
/// makes (a runner on second scores on a single), on the ground the forced runners run, on a fly
/// only the batter runs; a home run brings everyone home.
/// </summary>
public class OffenceHitState
{
	public OffenceHitState(GameManager gm)
	{
		gameMgr = gm;
	}

	GameManager gameMgr;

	public void OnHitRunnerState(bool bFoul, HITBALL_CATCH_TYPE defType)
	{
		if (bFoul)
			return;

		OffenceManager mgr = gameMgr.runnerAIMgr;
		int bases = gameMgr.gameInfo.hitBases;

		for (runnerIndex index = runnerIndex.Runner3B; index >= runnerIndex.Batter; --index)
		{
			RunnerAI runner = mgr.GetRunner(index);
			if (null == runner)
				continue;

			BaseType target;
			if (defType == HITBALL_CATCH_TYPE.HomeRun)
				target = BaseType.Base_H;
			else if (0 < bases)
			{
				int add = (1 == bases && runner.currentBase == BaseType.Base_2) ? 2 : bases;
				target = (BaseType)System.Math.Min((int)BaseType.Base_H, (int)runner.currentBase + add);
			}
			else if (index == runnerIndex.Batter)
				target = BaseType.Base_1;
			else if (defType == HITBALL_CATCH_TYPE.Grounder && runner.isForce)
				target = runner.currentBase + 1;
			else
				continue;

			mgr.SetBaseRun(runner, target);
		}
	}
}
