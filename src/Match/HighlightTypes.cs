/*
 * Delegates and enums for match playback: a bool-returning resource loader, a lookup from
 * PlayModuleType to ModuleUI, hit and turn results, release quality, play types and play modules.
 */
using UnityEngine;
using UnityEngine.Assertions;

namespace Match {
    public delegate bool dgRescLoad();

    public delegate ModuleUI dgOnGetModuleUI(PlayModuleType moduleType);

    public enum HitResult
    {
        None = 0,
        Strike,
        Ball,
        HitByPitch,
        Balls,
        StrikeOut,
        FlyOut,
        BuntOut,
        SacrificeFly,
        SacrificeBunt,
        GroundBall,
        GroundDouble,
        Homerun,
        Foul,
    }

    /// <summary>
    /// Every member except NicePlay and Max carries a Header label; Strike is 0, NicePlay 14 and
    /// Max 15.
    /// </summary>
    public enum TurnResult
    {
        [Header("스트라이크")]
        Strike = 0,

        [Header("루킹 삼진")]
        StrikeOut,

        [Header("아웃")]
        Out,

        [Header("세이프")]
        Safe,

        [Header("파울")]
        Foul,

        [Header("볼")]
        Ball,

        [Header("볼넷")]
        BaseOnBalls,

        [Header("몸에 맞은 볼")]
        HitByPitch,

        [Header("2루타")]
        GroundRuleDouble,

        [Header("고의 4구")]
        IntentionalWalk,

        [Header("1점 홈런")]
        SoloHomerun,

        [Header("2점 홈런")]
        TwoRunHomerun,

        [Header("3점 홈런")]
        ThreeRunHomerun,

        [Header("만루 홈런")]
        Grandslam,

        NicePlay,
        Max,
    }

    /// <summary>
    /// Values rise from Fail 0 to Perfect 3, with Max 4 as the count.
    /// </summary>
    public enum PitchRelease
    {
        [Header("실패")]
        Fail = 0,

        [Header("보통")]
        Normal,

        [Header("좋음")]
        Good,

        [Header("완벽")]
        Perfect,

        Max,
    }

    /// <summary>
    /// None is -1, so Play starts at 0 and Replay is 5.
    /// </summary>
    public enum PlayType
    {
        None = -1,
        Play,
        View,

        Highlight,

        Quick,

        Observer,

        Replay,
    }

    /// <summary>
    /// SinglePlay is 1, SingleTutorial 11, and Max 12 as the count.
    /// </summary>
    public enum PlayModuleType
    {
        None = 0,

        SinglePlay,
        SingleView,
        SingleHighlight,

        NetPlay,
        NetView,
        NetHighlight,

        SingleDailyHomerunRace,
        SingleWeeklyHomerunRace,

        SingleDailyExInning,
        SingleWeeklyExInning,


        SingleTutorial,

        Max
    }
}
