/*
 * Enumerations for lineup graphs, sort keys, batter, pitcher and inventory position filters, card
 * selection, tabs and club record columns, plus a delegate for swapping players between rosters.
 * Most end with a Max entry whose value is the count of the entries before it.
 */
using UnityEngine;

namespace Lineup
{
    public enum GraphType
    {
        Overall,
        Stat_1,
        Stat_2,
        Stat_3,
        Stat_4,

        /// <summary>
        /// Overall through Stat_4 take 0 to 4, so Max is 5.
        /// </summary>
        Max,
    }

    public enum PlayerSort
    {
        Overall,
        Stat_1,
        Stat_2,
        Stat_3,
        Stat_4,

        Max,
    }
    public enum BatterFilter
    {
        All = 0,
        C,
        FB,
        SB,
        TB,
        SS,
        LF,
        CF,
        RF,
        DH,

        /// <summary>
        /// All is 0 and C through DH take 1 to 9, so Max is 10.
        /// </summary>
        Max,
    }

    public enum PitcherFilter
    {
        All = 0,
        SP,
        RP,
        CP,

        Max,
    }

    /// <summary>
    /// Pitcher roles take 1 to 3 and batter positions 4 to 12, so Max is 13.
    /// </summary>
    public enum InvenFilter
    {
        None = 0,
        SP,
        RP,
        CP,
        C,
        FB,
        SB,
        TB,
        SS,
        LF,
        CF,
        RF,
        DH,

        Max,
    }

    /// <summary>
    /// Carries the roster plus a source and a destination player UID, each paired with its roster
    /// type.
    /// </summary>
    public delegate void OnChangePlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster);

    public enum SelectedFilter
    {
        Able = 0,
        Max,
    }

    public enum CardSelect
    {
        Main,
        Sub,
        Normal,
        Max,
    }
    public enum SubTab
    {
        /// <summary>
        /// None is -1, so Graph starts at 0.
        /// </summary>
        None = -1,
        Graph,
        Storage,
        Inventory,
    }

    public enum MyClubVersusRec
    {
        RankPoint = 0,
        Win,
        Lose,
        Draw,
        WinRate,
        MaxWinningStreak,
        PrevSeasonRank,
        Max,
    }

    public enum MainTab
    {
        Batter,
        Pitcher,
    }
}
