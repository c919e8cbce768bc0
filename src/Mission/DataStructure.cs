/*
 * Plain data holders for mission rewards, mission reset costs and counts, and daily change
 * entries; they only carry values, apart from the computed reset cap.
 */
using System.Collections.Generic;

namespace Mission
{
    public class RewardData
    {
        public int TID;
        /// <summary>
        /// Starts empty rather than null, so callers can add to it or iterate it at once.
        /// </summary>
        public List<RewardItem> rewardItemList = new List<RewardItem>();

        public class RewardItem
        {
            public int itemTID;
            public long itemCount;
        }
    }

    public class ResetData
    {
        public int moneyType;
        public int useGold;
        public int useCash;
        public int useMileage;
        public byte resetCount;
        public int nRemainGold;
        public int nReaminCash;
        public int nReaminMileage;
        public int nDailyCount;

        public int missionResetChargeMax = 8;
        public int missionResetFreeMax = 2;
        /// <summary>
        /// Sum of the charged and free resets; with the defaults 8 and 2 it yields 10.
        /// </summary>
        public int missionResetMax
        {
            get
            {
                return missionResetChargeMax + missionResetFreeMax;
            }
        }
    }

    public class DailyChanageData
    {
        public int TID;
        public int order;
        public int itemType;
        public int itemCount;
    }
}
