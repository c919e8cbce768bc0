using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// A_SHOP_BUY: the goods bought and everything the purchase gave.
    /// </summary>
    public class ShopBuyList
    {
        public int shopUID;
        public bool isPackOpen;
        public List<ItemUnitEx> getItems = new List<ItemUnitEx>();
    }
}
