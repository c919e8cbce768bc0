namespace Replay.Record
{
	/// <summary>
	/// The state of the match when a recorded play began.
	/// </summary>
	public class Common
	{
		public int inning;
		public int inningType;
		public int ballCount;
		public int strikeCount;
		public int outCount;

		public void Reset()
		{
			inning = 0;
			inningType = 0;
			ballCount = 0;
			strikeCount = 0;
			outCount = 0;
		}

		public void Set(Common data)
		{
			inning = data.inning;
			inningType = data.inningType;
			ballCount = data.ballCount;
			strikeCount = data.strikeCount;
			outCount = data.outCount;
		}
	}
}
