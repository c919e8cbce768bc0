namespace LeagueSeason
{
    /// <summary>
    /// Where the season stands: series, round and the state of the current game.
    /// </summary>
    public class ScheduleInfo
    {
        public SeriesType seriesType;
        public int roundNumber;
        public int level;
        public int state;
        public MatchState matchState;

        public bool isPennantRaceResult { get { return SeriesType.PennantResult == seriesType; } }
        public bool isSeasonResult { get { return SeriesType.SeasonResult == seriesType || SeriesType.SeasonEnd == seriesType; } }
    }
}
