using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// 선수영입 - FA 스카우트 슬롯들
    /// </summary>
    public class ScoutData
    {
        public ScoutData()
        {
            slots = new List<ScoutSlot>();
            expireTimer = new ExpireTimer();
        }

        public List<ScoutSlot> slots { get; private set; }

        public ExpireTimer expireTimer { get; private set; }

        public void Clear()
        {
            slots.Clear();
        }

        public void SetExpireTimer(int expireTime)
        {
            expireTimer.Active(expireTime);
        }

        /// <summary>
        /// A slot number seen again replaces the earlier slot.
        /// </summary>
        public void OpenSlot(ScoutSlot slot)
        {
            slots.RemoveAll(item => item.slotNo == slot.slotNo);
            slots.Add(slot);
            slots.Sort((l, r) => l.slotNo.CompareTo(r.slotNo));
        }

        public void SetBuy(int slotNo)
        {
            ScoutSlot slot = slots.Find(item => item.slotNo == slotNo);
            if (null != slot)
                slot.isBuy = true;
        }

        public bool IsAllRecruit()
        {
            return slots.TrueForAll(item => item.isBuy);
        }

        /// <summary>
        /// The lowest-numbered slot that can be recruited from; null when none can.
        /// </summary>
        public ScoutSlot GetAbleRecruitSlotInFront()
        {
            return slots.Find(item => item.isAbleRecruit);
        }

        public int AbleRecruitCount()
        {
            return slots.FindAll(item => item.isAbleRecruit).Count;
        }
    }
}
