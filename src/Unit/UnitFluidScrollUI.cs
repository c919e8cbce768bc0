/*
 * Builds a row of item widgets from a SetInfo, reusing widgets made by earlier calls and creating
 * more from itemPrefab only when the list is longer, then selects the default choice. Every
 * selection goes through Select, which clamps the position to the items shown, marks one and
 * reports it. Item clicks and the prev and next buttons reach Select only while isScrollBlock is
 * false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    /// <summary>
    /// A titled picker that lists choices and keeps one selected. The selection starts on the
    /// choice whose value is defaultIndex and every change is reported through onChanged.
    /// </summary>
    public class UnitFluidScrollUI : UIBase
    {
        /// <summary>
        /// One choice: its label, the value matched against defaultIndex, and how its widget shows
        /// it. moneyType is set only by the four-argument constructor and otherwise keeps its
        /// default.
        /// </summary>
        public class DetailItem
        {
            public string text;
            public int value;
            public UnitFluidScrollItemUI.ItemType itemType;
            public MoneyType moneyType;

            public DetailItem(string text, int value, UnitFluidScrollItemUI.ItemType itemType)
            {
                this.text = text;
                this.value = value;
                this.itemType = itemType;
            }

            public DetailItem(string text, int value, UnitFluidScrollItemUI.ItemType itemType, MoneyType moneyType) : this(text, value, itemType)
            {
                this.moneyType = moneyType;
            }
        }

        public class SetInfo
        {
            public string headTitle;
            public List<DetailItem> lstDetailItem;
            public UnitFluidScrollItemUI.ItemType itemType;
            /// <summary>
            /// The value (not the position) of the choice selected first.
            /// </summary>
            public int defaultIndex;
            public bool isScrollBlock;
            public Action<UnitFluidScrollItemUI> onChanged;
        }

        [SerializeField]
        private Text text_HeadTitle;
        [SerializeField]
        private GameObject go_Contents;
        [SerializeField]
        private UnitFluidScrollItemUI itemPrefab;

        /// <summary>
        /// Kept for Reset and the click handlers; null until Apply has run.
        /// </summary>
        private SetInfo setInfo;
        /// <summary>
        /// Pool of widgets; it only grows, and widgets beyond the current list are hidden rather
        /// than destroyed.
        /// </summary>
        private List<UnitFluidScrollItemUI> items = new List<UnitFluidScrollItemUI>();
        /// <summary>
        /// Position in items of the selected choice, not its value.
        /// </summary>
        private int curIndex;

        public void Apply(SetInfo setInfo)
        {
            this.setInfo = setInfo;

            // A kind without choices hides the picker.
            if (null == setInfo || null == setInfo.lstDetailItem)
            {
                SetActive(false);
                return;
            }

            SetActive(true);
            UIUtil.SetText(text_HeadTitle, setInfo.headTitle);

            // Hides every pooled widget first, so leftovers from an earlier, longer list stay
            // hidden.
            for (int i = 0; i < items.Count; ++i)
                UIUtil.SetActive(items[i], false);

            for (int i = 0; i < setInfo.lstDetailItem.Count; ++i)
            {
                if (items.Count <= i)
                {
                    UnitFluidScrollItemUI item = MakeUI<UnitFluidScrollItemUI>(go_Contents, new UIResc("Common", string.Empty, "FluidScrollItemUI", itemPrefab), true, false);
                    // If creating a widget fails the loop stops, so items can be shorter than the
                    // list; Select then works on the smaller count.
                    if (null == item)
                        break;

                    item.onClick = OnClickItem;
                    items.Add(item);
                }

                UIUtil.SetActive(items[i], true);
                items[i].Apply(setInfo.lstDetailItem[i]);
            }

            Reset();
        }

        /// <summary>
        /// Goes back to the default choice, or to the first one when no choice has that value.
        /// </summary>
        public void Reset()
        {
            if (null == setInfo || null == setInfo.lstDetailItem)
                return;

            // FindIndex gives -1 when no value matches, and Max turns that into 0. Example: values
            // 10, 20, 30 with defaultIndex 20 select position 1; with defaultIndex 25 they select
            // position 0.
            int index = setInfo.lstDetailItem.FindIndex(item => item.value == setInfo.defaultIndex);
            Select(Mathf.Max(0, index));
        }

        private void Select(int index)
        {
            // Only positions that have both a widget and a data entry count.
            int count = Mathf.Min(items.Count, setInfo.lstDetailItem.Count);
            if (count <= 0)
                return;

            // Because of the clamp, Prev at position 0 selects 0 again and Next at the last
            // position stays there, and onChanged is still called in both cases.
            curIndex = Mathf.Clamp(index, 0, count - 1);
            for (int i = 0; i < count; ++i)
                items[i].SetSelect(i == curIndex);

            if (null != setInfo.onChanged)
                setInfo.onChanged(items[curIndex]);
        }

        private void OnClickItem(UnitFluidScrollItemUI item)
        {
            if (setInfo.isScrollBlock)
                return;

            // IndexOf gives -1 for an item not in the pool, which Select clamps to 0.
            Select(items.IndexOf(item));
        }

        public void OnClickPrev()
        {
            if (null == setInfo || setInfo.isScrollBlock)
                return;

            Select(curIndex - 1);
        }

        public void OnClickNext()
        {
            if (null == setInfo || setInfo.isScrollBlock)
                return;

            Select(curIndex + 1);
        }
    }
}
