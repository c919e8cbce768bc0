/*
 * Fills in the prize section of a room. Apply always writes the two header strings, then for a
 * non-null room shows one of three exclusive states: free entry, too few members, or a prize of
 * memberCount × joinFee in the fee's currency. It then raises isRebuild, and LateUpdate performs
 * one immediate layout rebuild of rt_Rebuilds.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class ChampionshipCustomRoomRewardUI : UIBase
{
    #region Default

    [SerializeField]
    UnitStringUI   unit_Strings;
    [SerializeField]
    UnitItemUI     unit_ItemUI;
    [SerializeField]
    Lorrotix.UI.UILabel      label_NotEnough;
    [SerializeField]
    Lorrotix.UI.UILabel      label_EmptyReward;
    [SerializeField]
    Lorrotix.UI.UILabel      label_RewardType;
    [SerializeField]
    Lorrotix.UI.UILabel      label_RewardValue;
    [SerializeField]
    RectTransform[]         rt_Rebuilds;

    #endregion Default

    #region Properties

    bool isRebuild { get; set; }

    #endregion Properties

    #region Unity Events

    private void LateUpdate()
    {
        if (isRebuild)
        {
            isRebuild = false;
            Rebuild();
        }
    }

    #endregion Unity Events

    #region Public Ftn.

    public void Apply (Championship.RoomInfo roomInfo)
    {
        // Written before the null check, so the headers appear even when there is no room.
        UnitStringUI.Set(unit_Strings, 0, 950080);
        UnitStringUI.Set(unit_Strings, 1, 950145);
        if (roomInfo == null)
            return;

        // A count equal to minMemberCount counts as enough. A fee of zero or less means free
        // entry.
        bool isNotEnough = roomInfo.memberCount < roomInfo.minMemberCount;
        bool isFree      = roomInfo.joinFee <= 0;

        ActiveGroup(isNotEnough, isFree);
        if (isNotEnough == false && isFree == false)
        {
            // For example, 6 members at a join fee of 500 give 3000.
            long rewardValue = roomInfo.memberCount * roomInfo.joinFee;
            UIUtil.SetText(label_RewardValue, $"{Manage.Utility.GetNumberString(rewardValue)}");
            UIUtil.SetText(label_RewardType, 950132, Manage.Utility.GetMoneyString(roomInfo.joinFeeType));

            if (null != unit_ItemUI)
            {
                unit_ItemUI.Apply(roomInfo.joinFeeType);
            }
        }
        isRebuild = true;
    }

    void ActiveGroup(bool isNotEnough, bool isFree)
    {
        UIUtil.SetActive(label_EmptyReward, isFree);
        // Free entry takes priority: with a fee of 0 and 2 members against a minimum of 4, only
        // label_EmptyReward shows.
        UIUtil.SetActive(label_NotEnough, isFree ? false : isNotEnough);
        UIUtil.SetActive(unit_ItemUI, !isNotEnough && !isFree);
        UIUtil.SetActive(label_RewardType, !isNotEnough && !isFree);
        UIUtil.SetActive(label_RewardValue, !isNotEnough && !isFree);
    }

    #region Private Ftn.

    void Rebuild()
    {
        foreach (var rt in rt_Rebuilds)
            LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
    }

    #endregion Private Ftn.

    #endregion Public Ftn.
}
