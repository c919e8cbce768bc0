namespace Match
{
	/// <summary>
	/// A recent match of a team: state 0 win, 1 loss, 2 draw; date is an OLE automation date.
	/// </summary>
	public class xTeamRecentRecord
	{
		public int awayTeamTID;
		public int homeTeamTID;
		public int awayScore;
		public int homeScore;
		public int state;
		public double date;
	}
}
