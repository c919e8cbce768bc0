namespace LeagueSeason
{
    /// <summary>
    /// A player's season title rankings packed into one long: 4 bits (rank 0..15, 0 = unranked)
    /// per record type of rankTypes, in that order, so 16 types fill the 64 bits.
    /// </summary>
    public class PlayerRecRank
    {
        public const int BitsPerRank = 4;
        public const int MaxRanking = (1 << BitsPerRank) - 1;

        /// <summary>
        /// The record types a ranking can be stored for, in slot order. Other types are ignored.
        /// </summary>
        public static readonly UnitEnum.PlayerRecord[] rankTypes = new UnitEnum.PlayerRecord[]
        {
            UnitEnum.PlayerRecord.B_AVG,
            UnitEnum.PlayerRecord.B_Homerun,
            UnitEnum.PlayerRecord.B_RBI,
            UnitEnum.PlayerRecord.B_HIT,
            UnitEnum.PlayerRecord.B_Runs,
            UnitEnum.PlayerRecord.B_SB,
            UnitEnum.PlayerRecord.B_OBP,
            UnitEnum.PlayerRecord.B_SLG,
            UnitEnum.PlayerRecord.B_OPS,
            UnitEnum.PlayerRecord.P_Win,
            UnitEnum.PlayerRecord.P_ERA,
            UnitEnum.PlayerRecord.P_PStrikeOut,
            UnitEnum.PlayerRecord.P_Save,
            UnitEnum.PlayerRecord.P_Hold,
            UnitEnum.PlayerRecord.P_WinRate,
            UnitEnum.PlayerRecord.P_WHIP,
        };

        public PlayerRecRank() : this(0)
        {
        }

        public PlayerRecRank(long value)
        {
            this.value = value;
        }

        public long value { get; private set; }

        public static int GetSlot(UnitEnum.PlayerRecord recType)
        {
            return System.Array.IndexOf(rankTypes, recType);
        }

        /// <summary>
        /// Stores ranking (clamped to 0..15) for recType; a type without a slot is ignored.
        /// </summary>
        public void SetRanking(UnitEnum.PlayerRecord recType, int ranking)
        {
            int slot = GetSlot(recType);
            if (slot < 0)
            {
                return;
            }

            if (ranking < 0) ranking = 0;
            if (ranking > MaxRanking) ranking = MaxRanking;

            int shift = slot * BitsPerRank;
            long mask = (long)MaxRanking << shift;
            value = (value & ~mask) | ((long)ranking << shift);
        }

        /// <summary>
        /// The stored rank of recType, 0 when unranked or the type has no slot.
        /// </summary>
        public int GetRanking(UnitEnum.PlayerRecord recType)
        {
            int slot = GetSlot(recType);
            if (slot < 0)
            {
                return 0;
            }

            return (int)((value >> (slot * BitsPerRank)) & MaxRanking);
        }

        public void Clear()
        {
            value = 0;
        }
    }
}
