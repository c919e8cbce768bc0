using System.Collections.Generic;

/// <summary>
/// The account's daily missions: the slots the mission info reply gives and until when they last.
/// The missions can be reset a few times a day, first for free, then for the price
/// MissionDailyChangeTBL gives for that paid reset.
/// </summary>
public class DailyMission
{
	public class Item
	{
		/// <summary>
		/// The order of the mission status the server sends: 0 going on, 1 cleared, 2 rewarded.
		/// </summary>
		public enum State
		{
			OnGoing,
			EligibleReward,
			Completed,
		}

		public int uiSlotNum { get; private set; }
		public int missionTID { get; private set; }
		public int curClearCount { get; private set; }
		public int maxClearCount { get; private set; }
		public State missionState { get; set; }

		public MissionTBLData missionTBLData { get { return MissionDailyTBL.GetData(missionTID); } }
		public Mission.RewardData rewardData { get { return MissionDailyRewardTBL.GetData(missionTID); } }

		/// <summary>
		/// How many items the mission gives.
		/// </summary>
		public int rewardCount { get { return (null == rewardData) ? 0 : rewardData.rewardItemList.Count; } }

		public Item(int slotNum, int missionTID, int curClearCount, int maxClearCount, State missionState)
		{
			this.uiSlotNum = slotNum;
			this.missionTID = missionTID;
			this.curClearCount = curClearCount;
			this.maxClearCount = maxClearCount;
			this.missionState = missionState;
		}
	}

	private List<Item> missions = new List<Item>();
	private ExpireTimer expireTimer = new ExpireTimer();
	private Mission.ResetData resetData = new Mission.ResetData();
	private int resetCount;

	public bool isTodayExpire { get { return expireTimer.isExpire; } }

	/// <summary>
	/// Eligible missions first, then the ones going on, then the rewarded ones, each by slot.
	/// </summary>
	public List<Item> sortMissionList
	{
		get
		{
			List<Item> lst = new List<Item>(missions);
			lst.Sort((a, b) => (a.missionState != b.missionState) ? SortOrder(a.missionState).CompareTo(SortOrder(b.missionState)) : a.uiSlotNum.CompareTo(b.uiSlotNum));
			return lst;
		}
	}

	public List<int> eligibleRewardSlotNumberList
	{
		get { return missions.FindAll(a => a.missionState == Item.State.EligibleReward).ConvertAll(a => a.uiSlotNum); }
	}

	public bool isRemainReceiveReward { get { return missions.Exists(a => a.missionState == Item.State.EligibleReward); } }
	public bool isAbleFreeReset { get { return resetCount < resetData.missionResetFreeMax; } }
	public bool isAbleReset { get { return resetCount < resetData.missionResetMax; } }
	public int totalRemainReset { get { return System.Math.Max(0, resetData.missionResetMax - resetCount); } }

	/// <summary>
	/// The free resets left while there are any, else the paid ones left.
	/// </summary>
	public int currentRemainReset
	{
		get { return isAbleFreeReset ? resetData.missionResetFreeMax - resetCount : totalRemainReset; }
	}

	/// <summary>
	/// What the next reset costs (nothing while it is free) and how many were made today.
	/// </summary>
	public Mission.DailyResetInfo missionResetInfo
	{
		get
		{
			Mission.DailyResetInfo info = new Mission.DailyResetInfo();
			info.resetCount = resetCount;
			if (isAbleFreeReset)
				return info;

			Mission.DailyChanageData cost = MissionDailyChangeTBL.GetDataByOrder(resetCount - resetData.missionResetFreeMax + 1);
			if (null == cost)
				return info;

			info.moneyType = (MoneyType)cost.itemType;
			switch (info.moneyType)
			{
				case MoneyType.Gold: info.useGold = cost.itemCount; break;
				case MoneyType.Cash: info.useCash = cost.itemCount; break;
				case MoneyType.Mileage: info.useMileage = cost.itemCount; break;
			}
			return info;
		}
	}

	/// <summary>
	/// Starts a new list of missions lasting remainSec seconds; a new day starts the resets over.
	/// </summary>
	public void SetDailyMissionInfo(int remainSec, int missionCount, int setStartTime)
	{
		if (expireTimer.isExpire)
			resetCount = 0;

		expireTimer.Active(remainSec);
		missions = new List<Item>(missionCount);
	}

	/// <summary>
	/// A cleared mission waits for its reward.
	/// </summary>
	public void AddMission(int slotNum, int missionTID, int curClearCount, int maxClearCount, bool isCleared)
	{
		missions.RemoveAll(a => a.uiSlotNum == slotNum);
		missions.Add(new Item(slotNum, missionTID, curClearCount, maxClearCount, isCleared ? Item.State.EligibleReward : Item.State.OnGoing));
	}

	/// <summary>
	/// A reset went through; the next one may cost.
	/// </summary>
	public void OnReset()
	{
		resetCount++;
	}

	public Item FindMissionBaseFromSlotNum(int slotNum)
	{
		return missions.Find(a => a.uiSlotNum == slotNum);
	}

	private static int SortOrder(Item.State state)
	{
		switch (state)
		{
			case Item.State.EligibleReward: return 0;
			case Item.State.OnGoing: return 1;
		}
		return 2;
	}
}
