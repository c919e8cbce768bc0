/*
 * League MVP point categories numbered None 0 to SB 11, with Max 12 as the count, plus league
 * types where None is -1.
 */
using UnityEngine;

namespace League
{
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


    public enum LeagueType { None = -1, Normal }
}
