namespace Net
{
    /// <summary>
    /// A_SEASON_END: how the season finished.
    /// </summary>
    public class MyClubSeasonEndData
    {
        public LeagueSeason.SeriesType seriesType;
        public byte leagueLevel;
    }
}
