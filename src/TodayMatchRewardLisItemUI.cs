/*
 * One row in the live prediction reward list. Apply builds the mission and hit-rate labels from
 * the reward data, applies a background colour state chosen by the caller, and shows the reward
 * item with its name and count. The active marker is switched separately through SetActiveImage.
 */
using UnityEngine;
using Lorrotix.UI;

// 라이브 경기 예측 보상 리스트 아이템
public class TodayMatchRewardLisItemUI : UIBase
{
    [SerializeField] private UILabel label_Mission = null;
    [SerializeField] private UILabel label_ResultRate = null;
    [SerializeField] private ColorSetter colorSetter = null;
    [SerializeField] private Unit.UnitItemUI itemUI = null;
    [SerializeField] private UISprite sprite_Active = null;

    public void Apply(TodayModeLivePredictRewardData data, ColorSetter.State state = ColorSetter.State.Custom0)
    {
        // The mission text formats the reward row's table ID into string 972035, and the rate text
        // formats resultRate into string 972036.
        UIUtil.SetText(label_Mission, Manage.Utility.GetStringFormat(972035, data.tID.ToString()));
        UIUtil.SetText(label_ResultRate, Manage.Utility.GetStringFormat(972036, data.resultRate.ToString()));

        if (null != colorSetter)
            colorSetter.SetColor(state);

        SetItem(data.rewardItemTID, data.rewardCount);
    }

    public void SetItem(int itemTID, int itemCount)
    {
        if (null != itemUI)
            itemUI.Apply(itemTID, itemCount, Unit.UnitItemUI.NameType.NAMExCOUNT);
    }

    public void SetActiveImage(bool isActive)
    {
        UIUtil.SetActive(sprite_Active, isActive);
    }
}
