using System.Collections.Generic;

namespace Today
{
	/// <summary>
	/// A real team's season: rank, record, batting average and ERA, its last five results and its
	/// lineup.
	/// </summary>
	public class TeamDetailInfo
	{
		public int teamID;
		public int rank;
		public int win;
		public int tie;
		public int lose;
		public float AVG;
		public float ERA;
		public int[] nearestRecords = new int[5];
		public List<TeamRosterData> roster = new List<TeamRosterData>();
	}
}
