namespace Net
{
    /// <summary>
    /// A_INVENTORY_ITEM_USE: the item used and the money it gave.
    /// </summary>
    public class ItemUseData
    {
        public bool isOpen;
        public int useItemTID;
        public int useItemCount;
        public long getGold;
        public long getCash;
        public long getMileage;
    }
}
