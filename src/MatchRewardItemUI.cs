/*
 * Shows a single match reward row: the amount formatted as money in txtCount and a name string
 * chosen by reward type in txtDesc. Two helpers sort reward types into rank-point kinds (0) and
 * reward kinds (1), and SetRewardItem picks between them by the per argument.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MatchRewardItemUI : UIBase
{
    [SerializeField]
    public Text txtCount;

    [SerializeField]
    public Text txtDesc;

    public Action onClickClose = null;

    /// <summary>
    /// The shown text depends only on value, formatted by GetMoneyText, and on the name id that
    /// GetRewardNameID returns for rewardType.
    /// </summary>
    public void SetRewardItem(Match.GameReward.Type rewardType, long value, int per = 0)
    {
        int stringId = 0;
        if (per > 0)
            stringId = GetRewardStringIDWithPer(rewardType);
        else
            stringId = GetRewardStringID(rewardType);
        UIUtil.SetText(txtCount, Manage.Utility.GetMoneyText(value));
        UIUtil.SetText(txtDesc, GetRewardNameID(rewardType));
    }

    /// <summary>
    /// Maps a reward type to the string id of its name; the rank-point and reward _Result types
    /// share one id, and types not listed, such as the _Remain ones, return 0.
    /// </summary>
    int GetRewardNameID(Match.GameReward.Type rewardType)
    {
        switch (rewardType)
        {
            case Match.GameReward.Type.MyClubRankPoint_Result: return 920117;
            case Match.GameReward.Type.MyClubRankPoint_WinStreak: return 920123;
            case Match.GameReward.Type.MyClubReward_Result: return 920117;
            case Match.GameReward.Type.MyClubReward_Record: return 930316;
            case Match.GameReward.Type.MyClubRankPoint_Add: return 920119;
            case Match.GameReward.Type.MyClubRankPoint_Pre: return 920124;
            case Match.GameReward.Type.MyClubReward_Mastery: return 929319;
            default: return 0;
        }
    }

    /// <summary>
    /// Returns 0 for the rank-point types and 1 for the reward types; unlisted types fall to 0.
    /// GetRewardStringIDWithPer holds the same mapping.
    /// </summary>
    int GetRewardStringID(Match.GameReward.Type rewardType)
    {
        switch (rewardType)
        {
            case Match.GameReward.Type.MyClubRankPoint_Result:
            case Match.GameReward.Type.MyClubRankPoint_WinStreak:
            case Match.GameReward.Type.MyClubRankPoint_Add:
            case Match.GameReward.Type.MyClubRankPoint_Remain: return 0;

            case Match.GameReward.Type.MyClubReward_Result:
            case Match.GameReward.Type.MyClubReward_Record:
            case Match.GameReward.Type.MyClubReward_Mastery:
            case Match.GameReward.Type.MyClubReward_Add:
            case Match.GameReward.Type.MyClubReward_Remain: return 1;

            default: return 0;
        }
    }

    int GetRewardStringIDWithPer(Match.GameReward.Type rewardType)
    {
        switch (rewardType)
        {
            case Match.GameReward.Type.MyClubRankPoint_Result:
            case Match.GameReward.Type.MyClubRankPoint_WinStreak:
            case Match.GameReward.Type.MyClubRankPoint_Add:
            case Match.GameReward.Type.MyClubRankPoint_Remain: return 0;

            case Match.GameReward.Type.MyClubReward_Result:
            case Match.GameReward.Type.MyClubReward_Record:
            case Match.GameReward.Type.MyClubReward_Mastery:
            case Match.GameReward.Type.MyClubReward_Add:
            case Match.GameReward.Type.MyClubReward_Remain: return 1;

            default: return 0;
        }
    }
}
