using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// One postseason series: its two teams and its games round by round; most of the games take
    /// it.
    /// </summary>
    public class PostSeasonSchedule
    {
        /// <summary>
        /// A team of the series and the games it has won in it.
        /// </summary>
        public class SeriesTeam
        {
            public SeriesTeam(int teamID)
            {
                this.teamID = teamID;
            }

            public int teamID { get; private set; }
            public int winCount;
        }

        private List<MatchInfo> matches = new List<MatchInfo>();

        /// <summary>
        /// firstTeam is the lower seed, secondTeam the higher.
        /// </summary>
        public PostSeasonSchedule(SeriesType seriesType, int matchNo, int firstTeamID, int secondTeamID)
        {
            this.seriesType = seriesType;
            this.matchNo = matchNo;
            firstTeam = new SeriesTeam(firstTeamID);
            secondTeam = new SeriesTeam(secondTeamID);
        }

        public SeriesType seriesType { get; private set; }
        public int matchNo { get; private set; }
        public int needWinCount { get { return matches.Count / 2 + 1; } }
        public SeriesTeam firstTeam { get; private set; }
        public SeriesTeam secondTeam { get; private set; }
        public List<MatchInfo> matchInfos { get { return matches; } }

        /// <summary>
        /// A team has the wins it takes, or every game is played.
        /// </summary>
        public bool isSeriesEnding { get; private set; }

        public bool IsTeamSeries(int awayTeamID, int homeTeamID)
        {
            return (firstTeam.teamID == awayTeamID && secondTeam.teamID == homeTeamID)
                || (firstTeam.teamID == homeTeamID && secondTeam.teamID == awayTeamID);
        }

        public void AddMatch(MatchInfo matchInfo)
        {
            matches.Add(matchInfo);
        }

        public MatchInfo FindRoundMatch(int roundNumber, int awayTeamID, int homeTeamID)
        {
            return matches.Find(match => match.roundNumber == roundNumber && match.awayTeamID == awayTeamID && match.homeTeamID == homeTeamID);
        }

        public int GetTeamWinCount(int teamID)
        {
            if (firstTeam.teamID == teamID)
                return firstTeam.winCount;
            if (secondTeam.teamID == teamID)
                return secondTeam.winCount;
            return 0;
        }

        /// <summary>
        /// The series' winner; 0 while it goes on.
        /// </summary>
        public int GetWinTeamID()
        {
            if (false == isSeriesEnding)
                return 0;
            return (firstTeam.winCount > secondTeam.winCount) ? firstTeam.teamID : secondTeam.teamID;
        }

        /// <summary>
        /// Counts the wins of the games played; a series decided ends in the season's postseason.
        /// A series tied after every game goes to the higher seed.
        /// </summary>
        public void RefreshSeries(ScheduleManager sMgr)
        {
            firstTeam.winCount = 0;
            secondTeam.winCount = 0;
            foreach (MatchInfo match in matches)
            {
                int winTeamID = match.GetWinTeamID();
                if (firstTeam.teamID == winTeamID)
                    ++firstTeam.winCount;
                else if (secondTeam.teamID == winTeamID)
                    ++secondTeam.winCount;
            }

            isSeriesEnding = needWinCount <= firstTeam.winCount || needWinCount <= secondTeam.winCount
                || matches.TrueForAll(match => match.isMatchEnd);
            if (isSeriesEnding)
                sMgr.postSeason.EndSeries(seriesType);
        }
    }
}
