namespace Match
{
	/// <summary>
	/// The match cameras. Max means no camera.
	/// </summary>
	public enum CameraType
	{
		GameStart_Wait_01 = 0,
		Pitcher_View,
		Batter_View,
		TraceCamera_01,
		TraceCamera_02,
		HomeRun,
		Max,
	}
}
