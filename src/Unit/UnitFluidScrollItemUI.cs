using System;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    /// <summary>
    /// One choice of a fluid scroll picker: its label, the value it stands for and, for a cost, the currency icon.
    /// </summary>
    public class UnitFluidScrollItemUI : UIBase
    {
        public enum ItemType
        {
            Default,
            Cost,
        }

        [SerializeField]
        private Text text_Name;
        [SerializeField]
        private Image image_MoneyIcon;
        [SerializeField]
        private GameObject go_Select;

        public Action<UnitFluidScrollItemUI> onClick { get; set; }

        public int value { get; private set; }
        public MoneyType moneyType { get; private set; }
        public ItemType itemType { get; private set; }

        public void Apply(UnitFluidScrollUI.DetailItem item)
        {
            value = item.value;
            moneyType = item.moneyType;
            itemType = item.itemType;

            UIUtil.SetText(text_Name, item.text);

            // Only a cost choice shows its currency.
            UIUtil.SetActive(image_MoneyIcon, ItemType.Cost == itemType);
            if (ItemType.Cost == itemType)
                Manage.Utility.SetMoneyIcon(image_MoneyIcon, moneyType, true);
        }

        public void SetSelect(bool isSelect)
        {
            UIUtil.SetActive(go_Select, isSelect);
        }

        public void OnClick()
        {
            if (null != onClick)
                onClick(this);
        }
    }
}
