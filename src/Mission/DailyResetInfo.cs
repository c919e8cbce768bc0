/*
 * Plain data holder for a currency type, three currency amounts and a reset count.
 */
using UnityEngine;

namespace Mission
{
    public class DailyResetInfo
    {
        public MoneyType moneyType;
        public int useGold;
        public int useCash;
        public int resetCount;
        public int useMileage;
    }
}
