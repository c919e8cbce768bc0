using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// The matches of a series by round; userTeamID is the user's team for his matches.
	/// </summary>
	public class MatchSchedule
	{
		List<MatchInfo> matches = new List<MatchInfo>();

		public int userTeamID;

		public List<MatchInfo> matchList { get { return matches; } }

		public void Add(MatchInfo matchInfo)
		{
			matches.Add(matchInfo);
		}

		public void Clear()
		{
			matches.Clear();
		}

		public MatchInfo Find(SeriesType seriesType, int roundNumber, int homeTeamID)
		{
			return matches.Find(match => match.seriesType == seriesType && match.roundNumber == roundNumber && match.homeTeamID == homeTeamID);
		}

		/// <summary>
		/// The match of the round the team plays in.
		/// </summary>
		public bool GetRoundMatch(int roundNumber, int teamTID, out MatchInfo matchInfo)
		{
			matchInfo = matches.Find(match => match.roundNumber == roundNumber && match.IsTeamMatch(teamTID));
			return null != matchInfo;
		}

		public bool GetRoundUserMatch(int roundNumber, out MatchInfo matchInfo)
		{
			return GetRoundMatch(roundNumber, userTeamID, out matchInfo);
		}
	}
}
