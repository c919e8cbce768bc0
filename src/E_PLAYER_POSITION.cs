/// <summary>
/// A player's role on the field during a match: 1 to 9 are the fielders, then the batter and
/// the runners on first, second and third, in base order so that a runner's value less one is
/// the runner one base behind.
/// </summary>
public enum E_PLAYER_POSITION
{
	ePP_NONE = 0,
	ePP_BATTER = 10,
	ePP_RUNNER_1B,
	ePP_RUNNER_2B,
	ePP_RUNNER_3B,
	ePP_RUNNER_TOTAL,

	RUNNER_A = ePP_RUNNER_1B,
	E_PP_RUNNER_1B = ePP_RUNNER_1B,
}
