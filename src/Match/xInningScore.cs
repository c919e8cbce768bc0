namespace Match
{
	/// <summary>
	/// Runs scored by one side in one inning, as the server sends them.
	/// </summary>
	public class xInningScore
	{
		public int inning;
		public int score;

		public xInningScore(int inning, int score)
		{
			this.inning = inning;
			this.score = score;
		}
	}
}
