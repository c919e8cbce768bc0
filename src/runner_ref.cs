/// <summary>
/// Bundles one runner AI with the game manager and that manager's offence manager, taken at
/// construction. The target_ properties read through runner.player on each access, so they follow
/// the current player and need a non-null runner.
/// </summary>
public class runner_ref
{
	public Match.GameManager gameMgr
	{
		get;
		set;
	}

	public OffenceManager runnerAIMgr
	{
		get;
		set;
	}

	public RunnerAI runner
	{
		get;
		set;
	}

	public Match.Player target_player => runner.player;

	public PlayerAnimation target_animation => runner.player.animator;

	public PlayerObject target_object => runner.player.model;

	public PlayerParts target_parts => runner.player.parts;

	public PlayerAnimationParameter target_param => runner.player.animator.parameter;

	public runner_ref(Match.GameManager gm, RunnerAI ru)
	{
		gameMgr = gm;
		runnerAIMgr = gm.runnerAIMgr;
		runner = ru;
	}
}
