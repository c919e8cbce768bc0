/*
 * Defines challenge record scopes, daily or weekly modes and record categories; Record runs from
 * Win 1 to PStrikeOut 9, with Max 10.
 */
using UnityEngine;

namespace Challenge
{
    public enum Achievement
    {
        None = 0,
        My,
        AllUser,
    }

    public enum Mode
    {
        None = 0,
        Daily,
        Weekly,
    }

    public enum Record
    {
        None = 0,
        Win, Lose, Draw,
        Homerun, RBI, Run, Hit, Steal,
        PStrikeOut,
        Max,
    }
}
