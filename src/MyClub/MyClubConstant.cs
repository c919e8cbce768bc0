/*
 * Declares MyClub's own season, series, match-state and award enums; each matches the League enum
 * of the same role in member names and order, so their numeric values line up, but the types are
 * distinct and need an explicit cast to convert.
 */
namespace MyClub
{
    public enum SeasonState
    {
        None = 0,
        Start,
        Ing,
        Result,
        End,
    }
    public enum SeriesType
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

    public enum SeasonMatchState
    {
        Waiting = 0,
        Playing,
        Finish,
        Result,
        Simul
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
        /// MaxType is 30, the count of award values including None.
        /// </summary>
        MaxType
    }
}
