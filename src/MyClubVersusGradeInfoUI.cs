/*
 * Fills a panel with the player's current versus standing and the reward it is expected to earn,
 * in one of two modes chosen by isGrade. Grade mode shows the grade name, icon and win points;
 * rank mode shows the numeric rank. Apply passes the same VersusInfo and flag to the nested
 * GradeUI and RewardUI, skipping either one when it is not assigned, and then sets the two header
 * strings. GradeUI looks up grade data by the info's type and current grade. RewardUI reads either
 * the weekly grade-result table or the weekly rank-result table, then writes a money value and one
 * line per reward item.
 */
using Manage;
using Manage.Record;
using MyClub;
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusGradeInfoUI : UIBase
{
    /// <summary>
    /// Only slots 0 and 1 are written, both by SetStaticUIs.
    /// </summary>
    [SerializeField] private Unit.UnitStringUI stringUIs;

    [SerializeField] private GradeUI uiGrade;
    [SerializeField] private RewardUI uiReward;

    #region Interface

    public override void Init()
    {
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Slot 0 takes a different header string in each mode, while slot 1 is the same in both.
    /// </summary>
    private void SetStaticUIs(bool isGrade)
    {
        // 내 현재 승급 / 순위
        Unit.UnitStringUI.Set(stringUIs, 0, isGrade ? 930289 : 930309);
        // 승급기간 예상 보상
        Unit.UnitStringUI.Set(stringUIs, 1, 930290);
    }

    /// <summary>
    /// A sub-panel whose field is null is skipped without error, and the static headers are set
    /// last either way.
    /// </summary>
    public void Apply(VersusInfo info, bool isGrade)
    {
        if (uiGrade != null)
        {
            uiGrade.Apply(info, isGrade);
        }

        if (uiReward != null)
        {
            uiReward.Apply(info, isGrade);
        }

        SetStaticUIs(isGrade);
    }

    #endregion

    #region Classes

    [System.Serializable]
    public class GradeUI
    {
        public Image image_Grade;
        public Text text_Grade;
        public Text text_Point;


        public void Apply(VersusInfo info, bool isGrade)
        {
            SetGrade(info);
            SetPoint(info, isGrade);
        }

        private void SetGrade(VersusInfo info)
        {
            // The lookup is keyed by the versus type cast to int and the current grade. With no
            // matching row, a fallback string is shown and the icon is hidden.
            MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetData((int)info.type, info.curRank.grade);
            if (data != null)
            {
                UIUtil.SetText(this.text_Grade, data.name);
                UIUtil.SetActive(this.image_Grade, true);
                UIUtil.SetImage(this.image_Grade, MyClub.Utility.GetMyClubAtlas(), data.icon);
            }
            else
            {
                UIUtil.SetText(this.text_Grade, 930297);
                UIUtil.SetActive(this.image_Grade, false);
            }
        }

        /// <summary>
        /// Both numbers are formatted, but only one is shown: win points in grade mode or rank in
        /// rank mode, each inserted into its own format string.
        /// </summary>
        private void SetPoint(VersusInfo info, bool isGrade)
        {
            string rankValue = Manage.Utility.GetMoneyText(info.curRank.rank);
            string wpValue = Manage.Utility.GetMoneyText(info.curRank.winPoint);

            string pointText = isGrade ?
                Manage.Utility.GetStringFormat(930298, wpValue):
                Manage.Utility.GetStringFormat(930295, rankValue);

            UIUtil.SetText(this.text_Point, pointText);
        }
    }

    [System.Serializable]
    public class RewardUI
    {
        public Text text_Money;
        /// <summary>
        /// Holds one text per reward slot. The item array in the result data may be shorter than
        /// this, and any extra slots are hidden.
        /// </summary>
        public Text[] text_Reaward;

        public void Apply(VersusInfo info, bool isGrade)
        {
            if (isGrade)
            {
                SetGradeReward(info);
            }
            else
            {
                SetRankReward(info);
            }
        }

        private void SetGradeReward(VersusInfo info)
        {
            // Looks up the weekly grade-result row for this type and grade. If there is no row,
            // the money text and every reward text are hidden.
            MyClubVersusWeeklyResultGradeData data = MyClubVersusWeeklyResultGradeTBL.GetData((int)info.type, info.curRank.grade);
            if (data != null)
            {
                Manage.Utility.SetMoneyValue(this.text_Money, data.moneyType, data.moneyValue, true, true);

                for (int i = 0; i < this.text_Reaward.Length; i++)
                {
                    // A slot is hidden when the data has fewer items than slots or its item is not
                    // valid. For example, with 3 slots and 2 items, slot 2 is hidden.
                    if (data.items.Length <= i || !data.items[i].isValid)
                    {
                        UIUtil.SetActive(this.text_Reaward[i], false);
                        continue;
                    }

                    UIUtil.SetActive(this.text_Reaward[i], true);
                    ItemData itemData = Manage.Utility.GetItemData(data.items[i].itemTID);
                    // If the item data is missing, the slot stays active but keeps whatever text
                    // it already had.
                    if (itemData != null)
                    {
                        // The text is the item name followed directly by x and the count, with no
                        // spaces, e.g. a count of 5 ends in x5.
                        UIUtil.SetText(this.text_Reaward[i], string.Format("{0}x{1}", itemData.itemName, data.items[i].itemCount));
                    }
                }
            }
            else
            {
                UIUtil.SetActive(this.text_Money, false);
                for (int i = 0; i < this.text_Reaward.Length; i++)
                {
                    UIUtil.SetActive(this.text_Reaward[i], false);
                }
            }
        }

        private void SetRankReward(VersusInfo info)
        {
            // Works the same way as the grade path, but the lookup is keyed by type, a fixed
            // second key of 1, and the current rank.
            MyClubVersusWeeklyResultRankData data = MyClubVersusWeeklyResultRankTBL.GetData((int)info.type, 1, info.curRank.rank);
            if (data != null)
            {
                Manage.Utility.SetMoneyValue(this.text_Money, data.moneyType, data.moneyValue, true, true);

                for (int i = 0; i < this.text_Reaward.Length; i++)
                {
                    if (data.items.Length <= i || !data.items[i].isValid)
                    {
                        UIUtil.SetActive(this.text_Reaward[i], false);
                        continue;
                    }

                    UIUtil.SetActive(this.text_Reaward[i], true);
                    ItemData itemData = Manage.Utility.GetItemData(data.items[i].itemTID);
                    if (itemData != null)
                    {
                        UIUtil.SetText(this.text_Reaward[i], string.Format("{0}x{1}", itemData.itemName, data.items[i].itemCount));
                    }
                }
            }
            else
            {
                UIUtil.SetActive(this.text_Money, false);
                for (int i = 0; i < this.text_Reaward.Length; i++)
                {
                    UIUtil.SetActive(this.text_Reaward[i], false);
                }
            }
        }
    }
    #endregion
}
