using Match;

/// <summary>
/// How the runners react to a catch: a ball caught in the air sends them back, but a runner on
/// third tags up and runs home on a deep fly with fewer than two outs.
/// </summary>
public class OffenceCatchState
{
	public OffenceCatchState(GameManager gm)
	{
		gameMgr = gm;
	}

	GameManager gameMgr;

	public void OnCatchRunnerState(bool bSuccessCatch, HITBALL_CATCH_TYPE defType)
	{
		if (false == bSuccessCatch)
			return;

		OffenceManager mgr = gameMgr.runnerAIMgr;
		mgr.SetReturnRunner(true);

		bool isDeep = defType == HITBALL_CATCH_TYPE.EasyOutfieldFly_Long || defType == HITBALL_CATCH_TYPE.HardOutfieldFly;
		RunnerAI runner = mgr.GetRunner(runnerIndex.Runner3B);
		if (isDeep && null != runner && gameMgr.gameInfo.outCount < 2)
		{
			mgr.SetTagupScene(true);
			mgr.SetBaseRun(runner, BaseType.Base_H);
		}
	}
}
