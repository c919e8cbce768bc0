/*
 * Core match enums and contracts: game modes and submodes, play situations, the state sequence of
 * a match, rule and difficulty settings, missions, statuses and player attributes. Most enums
 * number their members implicitly from 0, so inserting a member renumbers every later one; where a
 * Max member appears, it equals the number of members before it. The interfaces cover resettable
 * objects, loadable resources tagged by RescType, UI that reacts to GameStateType changes, and
 * background music control.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;

namespace Match
{
    public enum GameMode
    {
        None = 0,
        QuickMatch,
        MyClub,
        League,
        Championship,
        Challenge,

        Tutorial,

        Today,

        Max,

        /// <summary>
        /// Set to 9, one past Max (8), so it lies outside any 0-to-Max range.
        /// </summary>
        Editor = 9,
    }

    /// <summary>
    /// Submodes are grouped with gaps: Quick_AI starts at 1, MyClub_Versus at 10,
    /// Championship_Custom at 30 and Challenge_Daily_HomerunRace at 40, so a group can grow into
    /// its gap without shifting the others.
    /// </summary>
    public enum GameSubMode
    {
        None = 0,

        //퀵매치
        Quick_AI = 1,
        Quick_User,
        Quick_Friend,

        //자신의 팀
        MyClub_Versus = 10,
        MyClub_Season,

        //챔피언십
        Championship_Custom = 30,
        Championship_Official,

        //도전과제
        [Header("홈런 레이스")]                 Challenge_Daily_HomerunRace = 40,
        [Header("주간 홈런 레이스")]            Challenge_Weekly_HomerunRace,

        [Header("연장전 홈런")]                 Challenge_Daily_ExInning,
        [Header("주간 연장전 홈런")]            Challenge_Weekly_ExInning,
    }

    /// <summary>
    /// Members are consecutive: HIT is 0, CHANGE_OUT 19 and Max 20.
    /// </summary>
    [Flags]
    public enum GameSituationType
    {
        //타석결과(0)
        HIT = 0,
        HIT_2B,
        HIT_3B,
        HR,
        BB,
        HBP,
        SF,
        SAC,
        E,

        //주루
        SB,
        CS,
        OOB,
        PKO,

        //아웃결과
        SO,
        GO,
        AO,
        GDP,

        //삼중살
        TP,

        //교체
        CHANGE_IN,
        CHANGE_OUT,
        Max,
    }

    /// <summary>
    /// The indentation under AirView has no effect on values; AirView is 12, Pause 35, GameEnd 36,
    /// GameExit 37 and Max 38.
    /// </summary>
    public enum GameStateType
    {
        //초기화
        None = 0,
        StartWait,

        //게임 시작
        Wait,
        MatchInfo,
        StadiumInfo,
        CasterInfo,
        WeatherInfo,
        PreviousInfo,

        //라인업 정보
        DefenseLineupInfo,
        PitcherAdmission,
        AttackLineupInfo,

        // 미션 진행
        MissionGamePlayInfo,

        //플레이 화면
        AirView,
            HighlightAwayLineup,
            HighlightAwayPitcher,
            HighlightHomeLineup,
            HighlightHomePitcher,
            BatterAdmission,

            //타격대기
            Ready2Hit,

            //투구대기
            ThrowRelease,
            ThrowWait,
            ThrowStart,

            Throw,
            Hit,

            ThrowEnd,
            ThrowWildPitch,

            Hold,

            //게임결과
            Control,
            ControlEnd,

            TurnEnd,

            HomeRun,
            Score,
            ChangeInning,
            ChangeInningEnd,

            ChangePlayer,
            Pause,

        //게임 종료
        GameEnd,
        GameExit,

        Max,
    }

    public enum AbilityType { Power = 0, Max }

    public enum AnimatorEventType { Throw = 0, Hit, Max }

    public enum BallCountRule { Normal = 0, FullCount, Max }

    /// <summary>
    /// Base_1 to Base_3 equal their base number, 1 to 3, and Base_H is 4.
    /// </summary>
    public enum BaseType { None = 0, Base_1, Base_2, Base_3, Base_H, Max }

    public enum BuntType { Left = 0, Right }

    public enum ControlType { Player = 0, AI, Server, Max }

    public enum ControllerType { Auto = 0, Manual, Max }

    public enum GameLevel { VeryEasy = 0, Easy, Normal, Hard, VeryHard, Max }

    public enum GameMissionType
    {
        None = 0,
        Hit,
        Hit_2,
        Hit_3,
        Steal,
        DoublePlay,
        Score,
        SoloHomerun,
        TwoRunHomerun,
        ThreeRunHomerun,
        Grandslam,
        Bunt,
        PerfectPitch,
        StealBlock,
        SacrifyFly,
        CyclingHits,
        StrikeOut,
        Shutout,
        CompleteGame,
        Save,
        QualityStart,
        MatchWin,
        BaseOnBalls,
        NoScore,
        GoodPitch,
        PitcherChange,
    }

    public enum HRDerbyStatus { Waiting = 0, Playing, Ending }

    public enum HRGameResult { Hit = 0, Homerun, Combo, Crash, Cycling, BullsEye, PoleHit, Max }

    public enum InningChangeSeq { Not = 0, Doing, BatterAdmission, Max }

    /// <summary>
    /// AWAY and HOME alias Top (0) and Bottom (1), so away shares the top value; Max stays 2.
    /// </summary>
    public enum InningType { Top = 0, Bottom, Max, AWAY = Top, HOME = Bottom }

    public enum MatchResult { Win = 0, Lose, Draw, Max }

    /// <summary>
    /// Values come in step and Complete pairs, such as Load 4 and LoadComplete 5; Exit is 27 and
    /// Max 28.
    /// </summary>
    public enum MatchStatus
    {
        Init = 0,
        Buff,
        Ready,
        Start,
        Load,
        LoadComplete,
        Intro,
        IntroComplete,
        BatterAdmission,
        BatterAdmissionComplete,
        Prepare2Throw,
        Prepare2ThrowComplete,
        Throw,
        ThrowEnd,
        TurnEnd,
        TurnEndComplete,
        Swing,
        InPlay,
        InPlayEnd,
        Score,
        ScoreComplete,
        Pause,
        ChangePlayerComplete,
        ChangeInning,
        ChangeInningComplete,
        Wait,
        End,
        Exit,
        Max,
    }

    public enum PlayStyle { All = 0, Attack, Defense, Single }

    /// <summary>
    /// D_Position is 0, the R_ members take 1 to 19 and B_ChaseAccelRate is 20, so Max is 21.
    /// </summary>
    public enum PlayerAttributeType
    {
        D_Position = 0,
        R_Default_Speed,
        R_Default_LeadDistance,
        R_Default_SlidingJudge,
        R_Default_StealBase_SlidingJudge,
        R_AddRun_Spurt,
        R_AddRun_Normal,
        R_AddRun_Giveup,
        R_AddTime_Groundball,
        R_AddTime_Flyball,
        R_AddDist_Halfway,
        R_AddDist_Lead,
        R_AddRatio_CurvedMove,
        R_AddStat_RunSense,
        R_AddStat_Steal_Judge_Delay,
        R_AddStat_Steal_Return_Protage,
        R_AddStat_Steal_ReverseReturn_Delay,
        R_AddStat_Steal_Return_Delay,
        R_AddStat_Steal_Accel_Length,
        R_AddStat_Steal_DelayTime,
        B_ChaseAccelRate,
        Max,
    }

    public enum RescType { Cache = 0, Stadium, Player, Match, Judge, Max }

    public enum SwingTiming { VeryFast = 0, Fast, Normal, Slow, VerySlow }

    public interface IForce
    {
        void Reset();
    }

    /// <summary>
    /// Each resource reports its RescType through type and loads through Load, which returns a
    /// bool.
    /// </summary>
    public interface IGameResc
    {
        RescType type { get; }
        bool Load();
    }

    /// <summary>
    /// Each callback receives the GameStateType involved, so one implementation can serve several
    /// states.
    /// </summary>
    public interface IGameStateUI
    {
        bool isActive { get; }
        void OnEnter(GameStateType type);
        void OnUpdate(GameStateType type);
        void OnExit(GameStateType type);
    }

    /// <summary>
    /// forcePlay defaults to true and fadeTime and delayTime to 0; the StopBGMSound overload with
    /// no argument takes no BGMSoundType.
    /// </summary>
    public interface ISoundBGM
    {
        void PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f);
        void StopBGMSound(BGMSoundType eType, float fadeTime = 0f);
        void StopBGMSound();
    }
}
