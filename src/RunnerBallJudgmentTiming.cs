/// <summary>
/// When runners judge a batted ball.
/// </summary>
public enum RunnerBallJudgmentTiming
{
	OnHit,
	OnCatch,
}
