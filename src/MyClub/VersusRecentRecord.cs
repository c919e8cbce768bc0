namespace MyClub
{
    /// <summary>
    /// 최근 대결 전적
    /// </summary>
    public class VersusRecentRecord
    {
        public VersusRecentTeam teamInfo { get; private set; }

        public void SetTeamInfo(VersusRecentTeam teamInfo)
        {
            this.teamInfo = teamInfo;
        }

        /// <summary>
        /// Newest first; records without a match go last.
        /// </summary>
        public static int CompareByMatchTime(VersusRecentRecord left, VersusRecentRecord right)
        {
            double l = (null == left.teamInfo) ? double.MinValue : left.teamInfo.date;
            double r = (null == right.teamInfo) ? double.MinValue : right.teamInfo.date;
            return r.CompareTo(l);
        }
    }
}
