namespace MyClub
{
    /// <summary>
    /// An item worn by the whole team, looked up in the inventory by its uID.
    /// </summary>
    public abstract class TeamEquipment : ITeamEquipment
    {
        protected TeamEquipment()
        {
            remainTimer = new ExpireTimer();
        }

        public abstract EquipType type { get; }
        public int uID { get; private set; }
        public ItemBase itemBase { get; private set; }
        public ExpireTimer remainTimer { get; private set; }

        public bool isVaild { get { return null != itemBase; } }

        public void SetItem(int uID)
        {
            this.uID = uID;
            itemBase = (0 < uID) ? Singleton<ItemManager>.Inst.GetItemByUID(uID) : null;
        }

        public void Clear()
        {
            uID = 0;
            itemBase = null;
            remainTimer = new ExpireTimer();
        }
    }
}
