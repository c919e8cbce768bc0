/// <summary>
/// Animator parameters of a runner.
/// </summary>
public enum atk_runner
{
	bLead,
}
