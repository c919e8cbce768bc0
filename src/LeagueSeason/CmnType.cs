/*
 * Contracts and enums for a league season: IScheduler applies and refreshes PR and PS schedules
 * through a ScheduleManager and exposes two all-star team IDs, IPosPointCalculator turns records
 * into award and play points, and the enums track progress, next destination, match state, player
 * awards and series stage.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LeagueSeason
{
    public interface IScheduler
    {
        /// <summary>
        /// bHomerunDerby is passed by ref, so the caller must assign it before the call, and the
        /// implementation can set it for the caller to read afterwards.
        /// </summary>
        bool ApplyPRSchedule(ScheduleManager sMgr, MatchSchedule schedule, ref bool bHomerunDerby);
        bool ApplyPSSeries(ScheduleManager sMgr, List<PostSeasonSchedule> schedules);

        bool ApplyPSSchedules(ScheduleManager sMgr, PostSeasonSchedule psSchedule, MatchSchedule schedule);
        bool RefreshPSSchedules(PostSeasonSchedule psSchedule, MatchSchedule matchSchedule, int drawCount);

        int aAllstarTeamTID { get; }
        int bAllstarTeamTID { get; }
    }

    public interface IPosPointCalculator
    {
        int GetFielderAwardPoint(IRecord record);
        int GetStarterAwardPoint(IRecord record);
        int GetRelieferAwardPoint(IRecord record);

        /// <summary>
        /// The compiler picks the BatterRecord or PitcherRecord overload by the static type of the
        /// argument.
        /// </summary>
        int GetGamePlayPoint(BatterRecord record);
        int GetGamePlayPoint(PitcherRecord record);
    }

    public enum ProgressState
    {
        None = 0,

        Start,
        Ing,
        Result,

        End,

        EndToMain,
    }

    public enum NextRound
    {
        None = 0,

        /// <summary>
        /// Values are fixed explicitly at 1 to 4, so reordering the members keeps their numbers.
        /// </summary>
        GoToMain = 1,
        GoToFinish = 2,
        GoToSimulation = 3,
        GoToPostSeason = 4,
    }

    //---------------------------
    // 경기관련 enum
    //---------------------------
    public enum MatchState
    {
        Waiting = 0,    //경기중이 아닌 대기 상태
        Playing,        //경기가 진행중
        Finish,         //경기 종료
        Result,         //결과창
        Simul,          //시뮬레이션

    }

    /// <summary>
    /// Golden_P to Golden_DH take 1 to 10, batter titles 11 to 18, pitcher titles 19 to 25, and
    /// MaxType is 30, after Series_MVP at 29.
    /// </summary>
    public enum PlayerAwardType
    {
        None = 0,

        Golden_P, Golden_C,
        Golden_1B, Golden_2B, Golden_3B, Golden_SS,
        Golden_LF, Golden_CF, Golden_RF, Golden_DH,

        Batter_AVG, Batter_Hits, Batter_Homerun, Batter_Steal, Batter_RBI, Batter_Runs, Batter_OBP, Batter_SLG,


        Pitcher_Win, Pitcher_Save, Pitcher_WHIP, Pitcher_Innings, Pitcher_SO, Pitcher_ERA, Pitcher_Hold,

        Best_Pitcher, Best_Batter,

        Season_MVP, Series_MVP,

        MaxType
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
        SeasonEnd,
        /// <summary>
        /// Alias of SeriesResult (7), the value right after PostSeason_S (6); converting 7 to text
        /// may give either name.
        /// </summary>
        PostSeason_Sentinel = SeriesResult,
    }
}
