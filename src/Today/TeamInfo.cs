namespace Today
{
	/// <summary>
	/// A side of a real match of the day: the team, its starting pitcher, how many users picked it
	/// and its score.
	/// </summary>
	public class TeamInfo
	{
		public int teamID;
		public int startPitcherID;
		public int predictCount;
		public int score;
	}
}
