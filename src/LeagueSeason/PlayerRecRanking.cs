/*
 * Builds per-record leaderboards for one league. Init supplies the TeamManager and the size of
 * each board, and Refresh collects every batter and pitcher record of the league's teams, filters
 * and sorts them for each type in PlayerRecRank.rankTypes, and fills recTopRankers. isRefreshed
 * caches the result until a forced refresh or a clear. Clear drops the TeamManager, so Refresh
 * does nothing until Init runs again.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The title races of one league: for each record PlayerRecRank keeps, the top players of the
    /// league's teams. Rate records count only players with the regulation playing time.
    /// </summary>
    public class PlayerRecRanking
    {
        private TeamManager teamMgr;
        /// <summary>
        /// Maximum number of ranked entries kept per record type.
        /// </summary>
        private int topRanking;
        private bool isRefreshed;

        public PlayerRecRanking(int league)
        {
            this.league = league;
            recTopRankers = new TopRankers();
        }

        public int league { get; private set; }
        public TopRankers recTopRankers { get; private set; }

        public void Init(TeamManager tMgr, int topRanking)
        {
            teamMgr = tMgr;
            this.topRanking = topRanking;
            ClearPlayerRecRanking();
        }

        public void Clear()
        {
            ClearPlayerRecRanking();
            teamMgr = null;
        }

        public void ClearPlayerRecRanking()
        {
            recTopRankers.Clear();
            isRefreshed = false;
        }

        /// <summary>
        /// Ranks the league's players again; without isForce a ranking already made is kept.
        /// </summary>
        public void RefreshPlayerRecRanking(int userTeamID, bool isForce)
        {
            // Without a TeamManager, or with a cached result and no force, the previous rankers
            // are left as they are.
            if (null == teamMgr || (isRefreshed && !isForce))
                return;

            recTopRankers.Clear();

            List<IRecord> batters = new List<IRecord>();
            List<IRecord> pitchers = new List<IRecord>();
            Dictionary<int, int> gameCounts = new Dictionary<int, int>();
            foreach (Team team in teamMgr.teams)
            {
                if (team.league != league)
                    continue;

                // Team game counts are keyed by teamTID so that rate records can look up their own
                // team's games for the regulation check.
                gameCounts[team.teamTID] = team.rankInfo.gameCount;
                batters.AddRange(team.recordInfo.batterRecords.ConvertAll(item => (IRecord)item));
                pitchers.AddRange(team.recordInfo.pitcherRecords.ConvertAll(item => (IRecord)item));
            }

            foreach (UnitEnum.PlayerRecord recType in PlayerRecRank.rankTypes)
            {
                bool isRate = IsRateRecord(recType);
                bool isLowBest = UnitEnum.PlayerRecord.P_ERA == recType || UnitEnum.PlayerRecord.P_WHIP == recType;

                // Record types below B_MaxRange are ranked from batters, the rest from pitchers.
                // Rate records need their team's game count and must pass Utility.IsRegulation;
                // counting records need a value above 0.
                List<IRecord> candidates = (recType < UnitEnum.PlayerRecord.B_MaxRange ? batters : pitchers).FindAll(record =>
                {
                    int gameCount;
                    if (isRate)
                        return gameCounts.TryGetValue(record.teamTID, out gameCount) && Utility.IsRegulation(record, gameCount);
                    return 0 < GetValue(record, recType);
                });
                // ERA and WHIP sort ascending and every other record descending. List.Sort is not
                // stable, so the order of equal values is not fixed.
                candidates.Sort((left, right) => isLowBest
                    ? GetValue(left, recType).CompareTo(GetValue(right, recType))
                    : GetValue(right, recType).CompareTo(GetValue(left, recType)));

                // Example: with topRanking 3 and five candidates, the first three get ranks 1 to
                // 3, each flagged when its team is the user's team.
                for (int i = 0; i < candidates.Count && i < topRanking; ++i)
                    recTopRankers.Add(new TopRankerInfo(recType, candidates[i], i + 1, candidates[i].teamTID == userTeamID));
            }

            // Set only after every record type has been filled.
            isRefreshed = true;
        }

        private static bool IsRateRecord(UnitEnum.PlayerRecord recType)
        {
            switch (recType)
            {
                case UnitEnum.PlayerRecord.B_AVG:
                case UnitEnum.PlayerRecord.B_OBP:
                case UnitEnum.PlayerRecord.B_SLG:
                case UnitEnum.PlayerRecord.B_OPS:
                case UnitEnum.PlayerRecord.P_ERA:
                case UnitEnum.PlayerRecord.P_WinRate:
                case UnitEnum.PlayerRecord.P_WHIP:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The record's value for the race; steals and win rate are counted here, the rest as the
        /// record tables do.
        /// </summary>
        private static float GetValue(IRecord record, UnitEnum.PlayerRecord recType)
        {
            switch (recType)
            {
                case UnitEnum.PlayerRecord.B_SB:
                    return ((BatterRecord)record).GetRecord(BatterRecord.Type.StealSuccess);
                case UnitEnum.PlayerRecord.P_WinRate:
                    PitcherRecord pitcher = (PitcherRecord)record;
                    // Example: 6 wins and 2 losses give 0.75; with no decisions the rate is 0
                    // rather than a division by zero.
                    int decisions = pitcher.GetRecord(PitcherRecord.Type.Win) + pitcher.GetRecord(PitcherRecord.Type.Lose);
                    return (0 < decisions) ? (float)pitcher.GetRecord(PitcherRecord.Type.Win) / decisions : 0f;
            }
            // Every type not handled above is read through Manage.Record.Utility.GetRecordValue.
            return Manage.Record.Utility.GetRecordValue(recType, record);
        }
    }
}
