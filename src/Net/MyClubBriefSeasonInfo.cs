namespace Net
{
    /// <summary>
    /// Season summary for the menus from A_SEASON_BRIEF_INFO; seriesType 0 means no season.
    /// customCount is the number of open custom championship rooms.
    /// </summary>
    public class MyClubBriefSeasonInfo
    {
        public byte seriesType;
        public byte leagueLevel;
        public byte leagueRound;
        public int totalWin;
        public int totalDraw;
        public int totalLose;
        public int customCount;
    }
}
