/*
 * Enumerations for championship type, state, mode, draw record type, match and play state, and
 * mode and page types, most with explicit integer values.
 */
using UnityEngine;

namespace EventMode
{
    enum ChampionshipType
    {
        Offical,
        Custom,
    }
}

namespace EventMode.Championship
{
    public enum ChampState
    {
        None = 0,
        Wait = 1,
        League = 2,
        Tournament = 3,
        Reward = 4,
        End = 5,
    }

    public enum ChampMode
    {
        /// <summary>
        /// None is -1, so Official keeps the value 0 and Custom 1.
        /// </summary>
        None = -1,
        Official = 0,
        Custom = 1,
    }

    public enum DrawRecType
    {
        None = 0,
        HR = 1,
        HIT = 2,
        SO = 3,
        FIELD = 4,
    }

    public enum MatchState
    {
        Wait = 0,
        Playing = 1,
        End = 2,
    }

    public enum PlayState
    {
        ReadyPlay = 0,
        SinglePlay = 1,
        BlockPlay = 2,
    }

    public enum ModeType
    {
        None = 0,
        MyClub = 1,
        System = 2,
    }

    public enum PageType
    {
        None = 0,
        Default = 1,
        Search = 2,
    }
}
