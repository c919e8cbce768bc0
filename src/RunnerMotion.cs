using Match;

/// <summary>
/// Motions of a batter or runner, set on the animator of his model.
/// </summary>
public class RunnerMotion
{
	public RunnerMotion(RunnerAI runner)
	{
		this.runner = runner;
	}

	RunnerAI runner;

	PlayerAnimationParameter parameter { get { return runner.player.parameter; } }

	public runner_reach reachMotion { get; private set; }

	public void SetReachMotion(runner_reach motion)
	{
		reachMotion = motion;
	}

	/// <summary>
	/// A runner the defense throws at slides into the base.
	/// </summary>
	public void SetReachMotion_ThrowBase()
	{
		reachMotion = runner_reach.base23_head_first;
	}

	public void SetRunEndMotion(runner_reach motion, bool bForce)
	{
		reachMotion = motion;
		runner.SetRunnerState(runnerState.reach, bForce);
	}

	public void SetRunStepMotion(runner_runstep step, bool bForce)
	{
		parameter.SetInt("nRunStep", (int)step);
	}

	public void OnBatterHitStepMotion(batter_hitstep step)
	{
		parameter.SetInt(atk_batter.nHitStep.ToString(), (int)step);
	}

	/// <summary>
	/// The swing for the pitch coming in: a bunt, a power swing at a pitch in the middle of the
	/// zone, a normal swing elsewhere; the zone is where the pitch is.
	/// </summary>
	public void GetHitSwingMotion(bool isBunt, out batter_swing swingType, out strikezoneArea zoneType)
	{
		GameInfo gameInfo = Instance.gameInfo;
		zoneType = gameInfo.strikezoneType;
		if (isBunt)
			swingType = batter_swing.bunt_swing;
		else if (zoneType == strikezoneArea.mid_center)
			swingType = batter_swing.hit_power;
		else
			swingType = batter_swing.hit_normal;
	}
}
