using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The season's tables, one per league, each numbered from 1 by win rate.
    /// </summary>
    public class TeamRankingEx
    {
        private Dictionary<int, TeamRanking> rankings = new Dictionary<int, TeamRanking>();

        /// <summary>
        /// Orders each league's teams by their standing and numbers them.
        /// </summary>
        public void Build(TeamManager teamMgr)
        {
            rankings.Clear();
            foreach (Team team in teamMgr.teams)
            {
                TeamRanking ranking;
                if (false == rankings.TryGetValue(team.league, out ranking))
                {
                    ranking = new TeamRanking();
                    rankings.Add(team.league, ranking);
                }
                ranking.teamRanks.Add(team.rankInfo);
            }

            foreach (TeamRanking ranking in rankings.Values)
            {
                ranking.teamRanks.Sort(TeamRankInfo.CompareByWinRate);
                for (int i = 0; i < ranking.teamRanks.Count; ++i)
                    ranking.teamRanks[i].ApplyTeamRanking(i + 1);
            }
        }

        /// <summary>
        /// The table of the league's index-th group; the season's only table for KBO 0. Null when absent.
        /// </summary>
        public TeamRanking GetRanking(LeagueTypes leagueType, int index)
        {
            int i = 0;
            foreach (TeamRanking ranking in rankings.Values)
            {
                if (i++ == index)
                    return ranking;
            }
            return null;
        }

        public void Clear()
        {
            rankings.Clear();
        }
    }
}
