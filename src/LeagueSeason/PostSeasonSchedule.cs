using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// A postseason series between two teams: the matches played and each side's wins.
	/// </summary>
	public class PostSeasonSchedule
	{
		public class SeriesTeam
		{
			public int teamID;
		}

		public PostSeasonSchedule(SeriesType seriesType, List<MatchInfo> matches)
		{
			this.seriesType = seriesType;
			this.matches = matches;
			firstTeam = new SeriesTeam();
			secondTeam = new SeriesTeam();
			if (0 < matches.Count)
			{
				firstTeam.teamID = matches[0].awayTeamID;
				secondTeam.teamID = matches[0].homeTeamID;
			}
		}

		List<MatchInfo> matches;

		public SeriesType seriesType { get; private set; }
		public SeriesTeam firstTeam { get; private set; }
		public SeriesTeam secondTeam { get; private set; }

		public int GetTeamWinCount(int teamID)
		{
			int count = 0;
			foreach (MatchInfo match in matches)
			{
				if (match.isMatchEnd && match.GetWinTeamID() == teamID)
					++count;
			}
			return count;
		}
	}
}
