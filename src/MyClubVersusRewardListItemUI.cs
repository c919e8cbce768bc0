/*
 * Renders one row of the versus reward list. The row shows either a grade icon or a rank-range
 * text, plus a money reward and up to uiReward.Length item rewards. Background colour alternates
 * by row index, and a null result row hides the whole item.
 */
using MyClub;
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusRewardListItemUI : UIBase
{
    [SerializeField] private ColorSetter colorSetter_Bg;
    [SerializeField] private Image image_Grade;
    [SerializeField] private Text text_Rank;
    [SerializeField] private Unit.UnitItemUI uiMoney;
    [SerializeField] private Unit.UnitItemUI[] uiReward;

    #region Interface

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Once data is non-null, gradeData's icon is read directly, so it must also be supplied.
    /// </summary>
    public void Apply_Grade(int idx, MyClubVersusGradePointData gradeData, MyClubVersusWeeklyResultGradeData data)
    {
        if (data == null)
        {
            SetActive(false);
            return;
        }
        SetColor(idx);
        SetGradeIcon(gradeData);
        SetGradeReward(data);
    }

    public void Apply_Rank(int idx, MyClubVersusWeeklyResultRankData data)
    {
        if (data == null)
        {
            SetActive(false);
            return;
        }
        SetColor(idx);
        SetRankText(data);
        SetRankReward(data);
    }

    private void SetGradeIcon(MyClubVersusGradePointData data)
    {
        UIUtil.SetActive(text_Rank, false);
        UIUtil.SetActive(image_Grade, true);
        UIUtil.SetImage(image_Grade, MyClub.Utility.GetMyClubAtlas(), data.icon, false);
    }

    private void SetGradeReward(MyClubVersusWeeklyResultGradeData data)
    {
        SetMoney(data.moneyType, data.moneyValue);

        for (int i = 0; i < uiReward.Length; i++)
        {
            // Slots past the item count are hidden here, and each remaining item's validity is
            // checked in SetRewards.
            if (data.items.Length <= i)
            {
                UIUtil.SetActive(uiReward[i], false);
                continue;
            }

            SetRewards(i, data.items[i]);
        }
    }

    private void SetRankText(MyClubVersusWeeklyResultRankData data)
    {
        UIUtil.SetActive(image_Grade, false);
        // Uses three label formats: a single rank when min equals max, one format for ranges
        // starting above 100, and another for ranges starting at 100 or below. For example, 1 to 1
        // gets the single form, 101 to 200 the first range form, and 4 to 10 the second.
        if (data.minRank == data.maxRank)
        {
            UIUtil.SetText(text_Rank, Manage.Utility.GetStringFormat(930295, data.minRank));
        }
        else if (100 < data.minRank)
        {
            UIUtil.SetText(text_Rank, Manage.Utility.GetStringFormat(930281, data.minRank, data.maxRank));
        }
        else
        {
            UIUtil.SetText(text_Rank, Manage.Utility.GetStringFormat(930296, data.minRank, data.maxRank));
        }
    }

    private void SetRankReward(MyClubVersusWeeklyResultRankData data)
    {
        SetMoney(data.moneyType, data.moneyValue);

        for (int i = 0; i < uiReward.Length; i++)
        {
            if (data.items.Length <= i)
            {
                UIUtil.SetActive(uiReward[i], false);
                continue;
            }
            SetRewards(i, data.items[i]);
        }
    }

    private void SetMoney(int moneyType, int moneyValue)
    {
        if (null != uiMoney)
        {
            UIUtil.SetActive(uiMoney, true);

            // Only money type values below 9 are cast to MoneyType and shown. Any other value
            // hides the money unit that was just activated.
            if (moneyType < 9)
            {
                uiMoney.Apply((MoneyType)moneyType, moneyValue);
            }
            else
            {
                UIUtil.SetActive(uiMoney, false);
            }
        }
    }

    private void SetRewards(int idx, ItemUnitEx item)
    {
        if (uiReward.Length <= idx)
            return;

        // A null item leaves the slot in whatever active state it already had.
        if (item == null)
            return;

        if (!item.isValid)
        {
            UIUtil.SetActive(uiReward[idx], false);
            return;
        }
        UIUtil.SetActive(uiReward[idx], true);
        uiReward[idx].Apply(item.itemTID, item.itemCount);
    }

    private void SetColor(int idx)
    {
        // Even indices use Custom0 and odd indices use Custom1, so rows 0, 2 and 4 share one
        // background.
        if (0 == (idx % 2))
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom0);
        }
        else
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom1);
        }
    }


    #endregion
}
