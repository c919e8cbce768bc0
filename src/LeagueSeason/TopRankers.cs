using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The top players of each title race of a league.
    /// </summary>
    public class TopRankers
    {
        private List<TopRankerInfo> rankers = new List<TopRankerInfo>();

        public void Add(TopRankerInfo ranker)
        {
            rankers.Add(ranker);
        }

        public void Clear()
        {
            rankers.Clear();
        }

        /// <summary>
        /// The pitching races the player is in, best rank first.
        /// </summary>
        public List<TopRankerInfo> GetTopRankInfoOfPitcher(int uniqueID)
        {
            return Find(uniqueID, RecordType.Pitcher);
        }

        public List<TopRankerInfo> GetTopRankInfoOfBatter(int uniqueID)
        {
            return Find(uniqueID, RecordType.Batter);
        }

        private List<TopRankerInfo> Find(int uniqueID, RecordType recordType)
        {
            List<TopRankerInfo> list = rankers.FindAll(item => item.isValid && item.cardUID == uniqueID && item.record.recordType == recordType);
            list.Sort(TopRankerInfo.CompareByRanking);
            return list;
        }
    }
}
