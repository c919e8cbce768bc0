/// <summary>
/// Animator parameters of a batter.
/// </summary>
public enum atk_batter
{
	nHitStep,
	bBunt,
}
