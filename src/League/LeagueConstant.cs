/*
 * Declares the enums that describe league play: the state of a single match, the league's overall
 * phase, the series stage from pennant race through postseason tiers to season end, the steps of
 * loading league data, and the player award categories.
 */
namespace League
{
    public enum LeagueMatchState
    {
        Waiting = 0,
        Playing,
        Finish,
        Result,
        Simul
    }

    public enum LeagueState
    {
        None = 0,
        Start,
        Ing,
        Result,
        End,
    }

    public enum LeagueSeries
    {
        None = 0,
        PennantRace,
        PennantResult,
        PostSeason_C,
        PostSeason_B,
        PostSeason_A,
        PostSeason_S,
        SeriesResult,
        SeasonResult,
        SeasonEnd
    }

    /// League Load Statement
    public enum LeagueLoadState
    {
        Create = 0,
        Load,
        LeagueInfo,
        TeamInfo,
        Record,
        Schedule,
        Complete,
        Ending,
        Failed,
    }

    // League Player Awards
    public enum PlayerAwardType
    {
        None = 0,
        Golden_P,
        Golden_C,
        Golden_1B,
        Golden_2B,
        Golden_3B,
        Golden_SS,
        Golden_LF,
        Golden_CF,
        Golden_RF,
        Golden_DH,
        Batter_AVG,
        Batter_Hits,
        Batter_Homerun,
        Batter_Steal,
        Batter_RBI,
        Batter_Runs,
        Batter_OBP,
        Batter_SLG,
        Pitcher_Win,
        Pitcher_Save,
        Pitcher_WHIP,
        Pitcher_Innings,
        Pitcher_SO,
        Pitcher_ERA,
        Pitcher_Hold,
        Best_Pitcher,
        Best_Batter,
        Season_MVP,
        Series_MVP,
        /// <summary>
        /// MaxType is 30, one past Series_MVP, so it equals the number of award values including
        /// None.
        /// </summary>
        MaxType
    }
}
