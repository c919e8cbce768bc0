using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The season's awards: the best batting average and ERA of the league's players.
    /// </summary>
    public class PlayerAwardManager
    {
        private List<PlayerAwardInfo> awards = new List<PlayerAwardInfo>();

        /// <summary>
        /// Ranks the league's hitters and pitchers; false when the league has no records.
        /// </summary>
        public bool Refresh(TeamManager teamMgr)
        {
            awards.Clear();

            BatterRecord bestBatter = null;
            PitcherRecord bestPitcher = null;
            foreach (Team team in teamMgr.teams)
            {
                foreach (BatterRecord rec in team.recordInfo.batterRecords)
                    if (null == bestBatter || bestBatter.AVG < rec.AVG) bestBatter = rec;
                foreach (PitcherRecord rec in team.recordInfo.pitcherRecords)
                    if (null == bestPitcher || rec.ERA < bestPitcher.ERA) bestPitcher = rec;
            }

            if (null != bestBatter)
                awards.Add(new PlayerAwardInfo() { type = PlayerAwardType.Batter_AVG, ranking = 1, cardTID = bestBatter.cardTID, teamTID = bestBatter.teamTID });
            if (null != bestPitcher)
                awards.Add(new PlayerAwardInfo() { type = PlayerAwardType.Pitcher_ERA, ranking = 1, cardTID = bestPitcher.cardTID, teamTID = bestPitcher.teamTID });

            return 0 < awards.Count;
        }

        /// <summary>
        /// The awards ranked at or above maxRanking.
        /// </summary>
        public bool GatherAwardPlayers(out List<PlayerAwardInfo> lst, int maxRanking)
        {
            lst = awards.FindAll(item => item.ranking <= maxRanking);
            return 0 < lst.Count;
        }

        public void Clear()
        {
            awards.Clear();
        }
    }
}
