using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// E_VERSUS_SEASON_REWARD: a finished versus season's rewards, ranks and records; seasonIdx 0
    /// means nothing to show.
    /// </summary>
    public class MyClubVersusSeasonReward
    {
        public MyClub.VersusType type;
        public List<ItemUnit> lstReward = new List<ItemUnit>();
        public int seasonIdx;
        public int newRankPoint;
        public int newRank;
        public int gradePoint;
        public int rank;
        public int strikeOutCount;
        public int strikeOutRank;
        public int homerunCount;
        public int homerunRank;
        public int succesiveCount;
        public int succesiveRank;
    }
}
