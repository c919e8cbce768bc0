/*
 * Club loading, creation, season loading, MVP point, player status tab, recruit trade and versus
 * enums.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace MyClub
{
    public enum LoadState { MyClubInfo = 0, SeasonInfo, Complete }

    public enum CreateState { NotCreate = 0, NowCreate, WasCreated }
    public enum SeasonCreateState { NotCreate = 0, NowCreate, WasCreated }

    /// <summary>
    /// Shares names with League.LoadState but puts PlayInfo first and adds MatchInfo, so Complete
    /// is 6 here, not 4.
    /// </summary>
    public enum SeasonLoadState
    {
        PlayInfo = 0,

        BaseInfo,
        TeamInfo,

        Record,

        Schedule,

        MatchInfo,

        Complete,

        Ending,

        Failed,
    }

    public enum GameMvpPointType
    {
        None = 0,

        Win,
        Save,
        Hold,
        Out,
        SO,
        Hit,
        _2B,
        _3B,
        HR,
        RBI,
        SB,

        Max
    }

    public enum PlayerStatus
    {
        HeadCoach = 0,
        Skill,
        Equip,
        Training,
        Attribute,

        Max,
    }

    public enum RecruitTradeType { None = 0, Option_1, Option_2 }

    /// <summary>
    /// Action is 3 and Highlight 4, while VersusState numbers the same names 0 and 1.
    /// </summary>
    public enum VersusType { Action = 3, Highlight, Max = 2 }

    public enum VersusState { Action = 0, Highlight = 1 }
}
