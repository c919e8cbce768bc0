using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The games of a season's schedule, round by round.
    /// </summary>
    public class MatchSchedule
    {
        private TeamManager teamMgr;
        private List<MatchInfo> matches = new List<MatchInfo>();

        public MatchSchedule(TeamManager teamMgr)
        {
            this.teamMgr = teamMgr;
        }

        public void Add(MatchInfo matchInfo)
        {
            matches.Add(matchInfo);
        }

        /// <summary>
        /// The series' game of the round that the team plays at home.
        /// </summary>
        public MatchInfo Find(int seriesType, int roundNumber, int homeTeamID)
        {
            return matches.Find(match => (int)match.seriesType == seriesType && match.roundNumber == roundNumber && match.homeTeamID == homeTeamID);
        }

        /// <summary>
        /// The team's game of the round; false when it has none.
        /// </summary>
        public bool GetRoundMatch(int roundNumber, int teamTID, out MatchInfo matchInfo)
        {
            matchInfo = matches.Find(match => match.roundNumber == roundNumber && match.IsTeamMatch(teamTID));
            return null != matchInfo;
        }

        public bool GetRoundUserMatch(int roundNumber, out MatchInfo matchInfo)
        {
            Team userTeam = teamMgr.GetUserTeam();
            if (null == userTeam)
            {
                matchInfo = null;
                return false;
            }
            return GetRoundMatch(roundNumber, userTeam.teamTID, out matchInfo);
        }
    }
}
