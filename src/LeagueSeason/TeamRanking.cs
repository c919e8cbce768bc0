using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// One league's table: its teams' standings, best first.
    /// </summary>
    public class TeamRanking
    {
        public TeamRanking()
        {
            teamRanks = new List<TeamRankInfo>();
        }

        public List<TeamRankInfo> teamRanks { get; private set; }
        public int teamCount { get { return teamRanks.Count; } }
    }
}
