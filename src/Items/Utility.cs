using System.Collections.Generic;

namespace Items
{
    /// <summary>
    /// Reward lists built from the amounts an answer reports.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The cash a growth-mission reward gave, as an item list; the three point totals are
        /// balances after the reward, not amounts gained, and the cards arrive in their own
        /// packet (E_CARDPACK_OPEN), so neither is listed.
        /// </summary>
        public static List<ItemUnitEx> GetReward(long wowPoint, long nasLimitedPoint, long absLimitedPoint, int rewardCash, int rewardCardCount)
        {
            List<ItemUnitEx> lst = new List<ItemUnitEx>();
            if (0 < rewardCash)
                lst.Add(new ItemUnitEx(ItemTBL.cashTID, rewardCash));
            return lst;
        }

        /// <summary>
        /// An item's name with its count, e.g. "Gold x1,000"; empty for an unknown item.
        /// </summary>
        public static string GetItemNameWithCount(int itemTID, long count)
        {
            ItemData data = ItemTBL.GetData(itemTID);
            return null == data ? string.Empty : string.Format("{0} x{1}", data.itemName, Manage.Utility.GetNumberString(count));
        }

        /// <summary>
        /// How a count shows for this item: an amount for currencies, "x3" for other items.
        /// </summary>
        public static string GetItemCountByEffectType(int itemTID, long itemCount)
        {
            ItemData data = ItemTBL.GetData(itemTID);
            bool isMoney = null != data && ItemEffectType.None != data.itemEffectType && ItemEffectType.CardPack != data.itemEffectType;
            return isMoney ? Manage.Utility.GetMoneyText(itemCount) : string.Format("x{0}", itemCount);
        }

        public static string GetItemCountByEffectType(ItemBase itemBase)
        {
            return GetItemCountByEffectType(itemBase.itemTID, itemBase.itemCount);
        }
    }
}
