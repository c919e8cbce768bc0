namespace Replay
{
	/// <summary>
	/// What a recorded play was.
	/// </summary>
	public enum ClipType
	{
		None = 0,
		Pitch,
		Hit,
		Steal,
		Change,
	}
}
