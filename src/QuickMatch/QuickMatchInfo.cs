using C_Const;
using SaveData.EventWorldInfo;
using UnityEngine;
using UserInfoTypes;
using datatable;

namespace QuickMatch
{
    /// <summary>
    /// States are grouped by mode: AI, Random, then Friend, each ending in Result.
    /// </summary>
    public enum QuickMatchState
    {
        AI,
        AI_MatchStart,
        AI_Result,
        Random,
        Random_Search,
        Random_ChangeLineup,
        Random_MatchStart,
        Random_Result,
        Friend,
        Friend_Invite,
        Friend_ChangeLineup,
        Friend_MatchStart,
        Friend_Result,

        Max,
    }

    public enum QuickMatchStatisticType
    {
        Most_Pick,
        Most_Win_Rate,
        Most_Hit,
        Most_Homerun,
        Least_ERA,
        Most_K,
    }
}
