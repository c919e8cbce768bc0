using System;

namespace Today
{
	/// <summary>
	/// A real match of the day to predict: its two sides, where it stands and when it starts
	/// (matchTime as hhmm).
	/// </summary>
	public class MatchInfo : ILivePredictData
	{
		public int matchNumber { get; set; }
		public DateTime matchDate;
		public TeamInfo away;
		public TeamInfo home;
		public MatchProgressStatus matchState;
		public int matchTime;

		public int matchTime_h { get { return matchTime / 100; } }
		public int matchTime_m { get { return matchTime % 100; } }

		/// <summary>
		/// Share of the users' picks for each side, 0 to 1; an even split before anyone picked.
		/// </summary>
		public float awayPredictRate { get { return GetPredictRate(away, home); } }
		public float homePredictRate { get { return GetPredictRate(home, away); } }

		static float GetPredictRate(TeamInfo team, TeamInfo other)
		{
			int total = team.predictCount + other.predictCount;
			return (0 < total) ? (float)team.predictCount / total : 0.5f;
		}

		/// <summary>
		/// The stadium is the home team's ground.
		/// </summary>
		public int stadiumTID
		{
			get
			{
				TeamListData teamData = TeamListTBL.GetData(home.teamID);
				return (null != teamData) ? teamData.teamGround : 0;
			}
		}
	}
}
