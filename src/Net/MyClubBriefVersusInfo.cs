using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// Club summary for the menus from A_SEASON_BRIEF_INFO: overall and the two versus rankings.
    /// </summary>
    public class MyClubBriefVersusInfo
    {
        public class RankInfo
        {
            public int gameIndex;
            public string userName;
            public int versusRank;
            public int emblemTID;
        }

        public byte overall;
        public List<RankInfo> lstActionRankInfo;
        public List<RankInfo> lstHighlightRankInfo;
    }
}
