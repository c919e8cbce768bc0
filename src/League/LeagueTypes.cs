/*
 * League loading phases, creation state and player status tabs; LoadState runs BaseInfo 0 to
 * Complete 4, then Ending 5 and Failed 6.
 */
using UnityEngine;
using UnityEngine.UI;

namespace League
{
    public enum LoadState
    {
        BaseInfo = 0,
        TeamInfo,

        Record,

        Schedule,

        Complete,

        Ending,

        Failed,
    }

    public enum CreateState { NotCreate = 0, NowCreate, WasCreated }

    public enum PlayerStatus { League_1 = 0, League_2, League_3 }
}
