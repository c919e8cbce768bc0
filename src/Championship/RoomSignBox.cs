/*
 * Room phases from Recruit 1 to End 10, and roster sources, with RosterType.Max at 4 as the count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Championship
{
    public enum RoomState { None, Recruit, StartWait, TryoutPlay, TryoutBlock, TryoutReward, PlayReady, PlaySingle, PlayBlock, Reward, End }
    public enum RosterType { None, MyClubTeam, SystemTeam, SystemCard, Max }
}
