/*
 * Tab, sort, filter and record enums for the lineup screen, plus the callback raised when a player
 * moves between rosters.
 */
using System;

using UnityEngine;

namespace LineupUI
{
    public enum MainTab { Batter = 0, Pitcher }

    public enum SubTab { None = -1, Graph = 0, Storage, Inventory }

    public enum CardSelect { Main = 0, Sub, Normal, Max }

    /// <summary>
    /// Num aliases Max, so both equal 5, the count of sort keys; GraphType numbers the same names
    /// the same way.
    /// </summary>
    public enum PlayerSort { Overall = 0, Stat_1, Stat_2, Stat_3, Stat_4, Max, Num = Max }
    public enum GraphType { Overall = 0, Stat_1, Stat_2, Stat_3, Stat_4, Max }
    public enum BatterFilter
    {
        All = 0,
        C, FB, SB, TB, SS, LF, CF, RF, DH,
        Max, Num = Max
    }
    public enum PitcherFilter
    {
        All = 0,
        SP, RP, CP,
        Max, Num = Max
    }

    public enum InvenFilter
    {
        None = 0,
        SP, RP, CP,
        C, FB, SB, TB, SS, LF, CF, RF, DH,
        Max
    }

    /// <summary>
    /// None aliases Able and Num aliases Max, so the type has only the values 0 and 1.
    /// </summary>
    public enum SelectedFilter { Able = 0, Max, None = Able, Num = Max }

    public enum MyClubVersusRec
    {
        RankPoint = 0,
        Win,
        Lose,
        Draw,
        WinRate,
        MaxWinningStreak,
        PrevSeasonRank,

        Max
    }

    //=========================================
    // Delegate function
    //-----------------------------------------
    public delegate void OnChangePlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster);
}
