/// <summary>
/// Helpers for the match screens.
/// </summary>
public static class GameUtil
{
	/// <summary>
	/// A pitch speed shown as whole km/h.
	/// </summary>
	public static int CalcPitchSpeedForUI(float ballSpeed)
	{
		return (int)System.Math.Round(ballSpeed);
	}
}
