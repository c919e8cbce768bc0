namespace Today
{
	/// <summary>
	/// A recent result as the server codes it.
	/// </summary>
	public enum WinDrawLose
	{
		Lose = 0,
		Win = 1,
		Draw = 2,
	}
}
