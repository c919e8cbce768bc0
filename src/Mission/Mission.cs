/*
 * Builds and tracks growth missions per season. Growth.Load reads every season group from
 * MissionGrowGroupTBL and its missions from MissionGrowTBL into dicMissions, keyed by the group's
 * tID; each list starts locked and is sorted by orderBy. Setting then applies one progress record
 * to a season, and the query methods read the stored lists. The static Utility helpers format
 * growth mission strings and inspect the Growth held by the MissionManager singleton. Load must
 * run before Setting, which ignores seasons not yet in the dictionary.
 */
using UnityEngine;
using UnityEngine.U2D;
using System;
using System.Collections.Generic;

namespace Mission
{
    public static class Utility
    {
        public static SpriteAtlas GetMissionAtlas()
        {
            return Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "Mission");
        }
        #region 성장 미션
        public static string GetGrowthNoString(MissionGrowData data)
        {
            return Manage.Utility.GetStringFormat(990859, data.orderBy);
        }
        public static string GetGrowthNameString(MissionGrowData data)
        {
            return Manage.Utility.GetStringFormat(data.titleID, data.count);
        }
        public static string GetGrowthNumNameString(MissionGrowData data)
        {
            return Manage.Utility.GetStringFormat(990986, data.orderBy, GetGrowthNameString(data));
        }
        public static string GetGrowthDescString(MissionGrowData data)
        {
            return Manage.Utility.GetString(data.descID);
        }
        /// <summary>
        /// Produces the same two strings as GetGrowthNoString and GetGrowthNameString, but in one
        /// call.
        /// </summary>
        public static void GetGrowthString(MissionGrowData data, out string no, out string name)
        {
            no = Manage.Utility.GetStringFormat(990859, data.orderBy);
            name = Manage.Utility.GetStringFormat(data.titleID, data.count);
        }
        public static string GetGrowthNoString(GrowthBase data)
        {
            return GetGrowthNoString(data.mission);
        }
        public static string GetGrowthNameString(GrowthBase data)
        {
            return GetGrowthNameString(data.mission);
        }
        public static void GetGrowthString(GrowthBase data, out string no, out string name)
        {
            GetGrowthString(data.mission, out no, out name);
        }
        /// <summary>
        /// True when no Growth exists or when every mission in every season has isReceiveReward
        /// set, which only GrowthBase.OnComplete does; an empty dictionary also counts as all
        /// clear.
        /// </summary>
        public static bool IsAllClearGrowthMission() 
        {
            Growth growth = Singleton<MissionManager>.Inst.growthMission;

            if (growth == null)
                return true;

            foreach (var iterData in growth.dicMissions)
            {
                for (int nGrowthIndex = 0; nGrowthIndex < iterData.Value.Count; ++nGrowthIndex)
                {
                    GrowthBase growthData = iterData.Value[nGrowthIndex];

                    if (growthData.isReceiveReward == false)
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 진행 중인 성장 미션을 찾아서 시즌 번호와 리스트를 알려줌.
        /// 아직 진행 중인 성장 미션이 있으면 해당 리스트를 반환
        /// false = 시즌 번호 : 0 리스트 : null
        /// </summary>
        public static List<GrowthBase> FindProceedingGrowthMissionSeason(out int seasonTID) 
        {
            // Returns the live stored list, not a copy, of the first season in dictionary
            // enumeration order that holds a mission with its reward flag unset; seasonTID stays 0
            // when none is found.
            seasonTID = 0;
            Growth growth = Singleton<MissionManager>.Inst.growthMission;

            if (growth == null)
                return null;

            foreach (var iterData in growth.dicMissions)
            {
                for (int nGrowthIndex = 0; nGrowthIndex < iterData.Value.Count; ++nGrowthIndex)
                {
                    GrowthBase growthData = iterData.Value[nGrowthIndex];

                    if (growthData.isReceiveReward == false) 
                    {
                        seasonTID = iterData.Key;
                        return iterData.Value;
                    }
                }
            }

            return null;
        }
        #endregion
    }
    #region 성장
    /// <summary>
    /// One growth mission together with its progress; every derived property falls back to 0 or
    /// null when no table row is attached.
    /// </summary>
    public class GrowthBase
    {
        public bool isNotice;

        public GrowthBase(MissionGrowData _mission, GrowthState _state)
        {
            this.isNotice = true;
            this.state = _state;
            this.mission = _mission;
        }
        public GrowthState state { get; private set; }
        public MissionGrowData mission { get; private set; }
        public MissionRewardData reward {
            get
            {
                return !this.isVaild ? null : MissionRewardTBL.GetData(this.mission.rewardTID);
            }
        }
        public int count { get; private set; }
        public bool isReceiveReward { get; private set; }
        public int tID {
            get
            {
                return !this.isVaild ? 0 : this.mission.tID;
            }
        }
        public int orderBy {
            get
            {
                return !this.isVaild ? 0 : this.mission.orderBy;
            }
        }
        public int maxCount
        {
            get
            {
                return !this.isVaild ? 0 : this.mission.count;
            }
        }
        public bool isVaild {
            get
            {
                return (this.mission != null);
            }
        }
        /// <summary>
        /// Only the mission whose tID matches accepts the update. With maxCount 10, a count of 12
        /// is stored as 10 and the state becomes Reward, or Complete if the reward was already
        /// taken; a count of 7 is stored as is, with state Doing. The reward flag passed in changes
        /// only the state, not isReceiveReward.
        /// </summary>
        public bool Setting(int tID, int count, bool isClear, bool isReceiveReward)
        {
            if (!this.IsSame(tID))
                return false;

            if (this.maxCount <= count)
            {
                this.count = Mathf.Min(this.maxCount, count);
                this.OnState(!isReceiveReward ? GrowthState.Reward : GrowthState.Complete);
            }
            else
            {
                this.count = count;
                this.OnState(GrowthState.Doing);
            }
            return true;
        }
        /// <summary>
        /// Marks a mission as finished: full count, reward taken and Complete state.
        /// </summary>
        public void OnComplete()
        {
            this.count = this.maxCount;
            this.isReceiveReward = true;
            this.OnState(GrowthState.Complete);
        }
        private bool IsSame(int tID)
        {
            if (!this.isVaild)
                return false;

            return this.mission.tID == tID;
        }
        private void OnState(GrowthState _state)
        {
            this.state = _state;
        }
    }
    public class Growth : IMission
    {
        public Dictionary<int, List<GrowthBase>> dicMissions;

        public Growth()
        {
            if (this.dicMissions == null)
                this.dicMissions = new Dictionary<int, List<GrowthBase>>();

            this.dicMissions.Clear();
        }
        public bool isAllClear { get; private set; }

        public void Destroy()
        {
            if (this.dicMissions != null)
                this.dicMissions.Clear();
        }
        /// <summary>
        /// Walks season indices 0 to maxSeasonCount-1, skipping indices with no group or list as
        /// well as null entries. DicAdd replaces an existing key, so a second Load rebuilds those
        /// seasons with fresh locked missions.
        /// </summary>
        public void Load()
        {
            for (int i = 0; i < MissionGrowGroupTBL.maxSeasonCount; i++)
            {
                MissionGrowGroupData groupData = null;
                List<MissionGrowData> listData = null;
                GetListBySeason(i, ref groupData, ref listData);
                if (groupData == null || listData == null)
                    continue;

                List<GrowthBase> missions = new List<GrowthBase>();
                for (int k = 0; k < listData.Count; k++)
                {
                    if (listData[k] == null)
                        continue;
                    missions.Add(new GrowthBase(listData[k], GrowthState.Lock));
                }
                missions.Sort(CompareByOrder);
                this.DicAdd(groupData.tID, missions);
            }
        }
        /// <summary>
        /// isAllClear reflects only the flags of the latest call.
        /// </summary>
        public void Setting(int seasonTID, int tID, int count, bool isClear, bool isReceiveReward)
        {
            this.isAllClear = isClear && isReceiveReward;

            List<GrowthBase> missions = new List<GrowthBase>();
            if (!dicMissions.TryGetValue(seasonTID, out missions))
                return;

            // The stored list is sorted in place, then reversed to walk from the highest orderBy
            // down, and sorted back at the end so the other methods can rely on ascending order.
            missions.Sort(CompareByOrder);
            missions.Reverse();
            int maxCompleteOrder = 0;
            // With orders 1 to 5 and tID at order 3, missions 5 and 4 keep their state and mission
            // 3 takes the counts. Missions 2 and 1 go through OnComplete, because maxCompleteOrder
            // is already 3 when they are reached.
            for (int i = 0; i < missions.Count; i++)
            {
                // 시즌내의 돌파해야 하는 미션과 같으면
                if (missions[i].Setting(tID, count, isClear, isReceiveReward))
                {
                    maxCompleteOrder = missions[i].orderBy;
                }
                else
                {
                    // 보상 완료된 미션들은 다시 잠김상태로 돌리지 않음
                    if (missions[i].orderBy < maxCompleteOrder)
                        missions[i].OnComplete();
                }
            }
            missions.Sort(CompareByOrder);
        }
        /// <summary>
        /// True only when the mission with this tID is in Reward state, that is, it has reached its
        /// count but the reward has not been taken.
        /// </summary>
        public bool IsReward(int seasonTID, int tID)
        {
            List<GrowthBase> missions = this.GetMissions_Copy(seasonTID);
            if (missions == null)
                return false;

            for (int i = 0; i < missions.Count; i++)
                if (missions[i].state == GrowthState.Reward && tID == missions[i].tID)
                    return true;

            return false;
        }
        /// <summary>
        /// Scans from the highest orderBy down for the first mission that is Doing, Reward or
        /// Complete and returns its orderBy. If every mission is Lock or None, it returns the
        /// mission count, and an unknown season gives 0.
        /// </summary>
        public int GetDoingNo(int seasonTID)
        {
            List<GrowthBase> missions = this.GetMissions_Copy(seasonTID);
            if (missions == null)
                return 0;

            missions.Reverse();
            foreach (GrowthBase element in missions)
                if (IsDoing(element.state))
                    return element.orderBy;

            return missions.Count;
        }
        public GrowthBase GetDoingMission(int seasonTID)
        {
            List<GrowthBase> missions = this.GetMissions_Copy(seasonTID);
            if (missions == null)
                return null;

            missions.Reverse();
            foreach (GrowthBase element in missions)
                if (IsDoing(element.state))
                    return element;

            return null;
        }
        /// <summary>
        /// Returns the stored list itself, or null for an unknown season.
        /// </summary>
        public List<GrowthBase> GetMissions_Reference(int seasonTID)
        {
            List<GrowthBase> missions = null;
            if (!this.dicMissions.TryGetValue(seasonTID, out missions))
            { }
            return missions;
        }
        /// <summary>
        /// Shallow copy: callers may reorder the new list without touching dicMissions, but the
        /// GrowthBase objects are shared.
        /// </summary>
        public List<GrowthBase> GetMissions_Copy(int seasonTID)
        {
            List<GrowthBase> missions = this.GetMissions_Reference(seasonTID);
            if (missions == null)
                return null;

            List<GrowthBase> copyMissions = new List<GrowthBase>();
            for (int i = 0; i < missions.Count; i++)
                copyMissions.Add(missions[i]);

            return copyMissions;
        }

        /// <summary>
        /// Reads mission.orderBy directly; Load adds only entries that have a mission row.
        /// </summary>
        private int CompareByOrder(GrowthBase left, GrowthBase right)
        {
            if (left.mission.orderBy < right.mission.orderBy)
                return -1;
            else if (left.mission.orderBy > right.mission.orderBy)
                return 1;
            return 0;
        }
        /// <summary>
        /// Lock and None, plus any value not listed, count as not yet reached.
        /// </summary>
        private bool IsDoing(GrowthState state)
        {
            switch (state)
            {
                case GrowthState.None: return false;
                case GrowthState.Lock: return false;
                case GrowthState.Doing:
                case GrowthState.Reward:
                case GrowthState.Complete:
                    return true;
            }
            return false;
        }
        private void DicAdd(int key, List<GrowthBase> lst)
        {
            if (this.dicMissions.ContainsKey(key))
                this.dicMissions.Remove(key);

            this.dicMissions.Add(key, lst);
        }
        /// <summary>
        /// When no group exists at the index, lst is left as the caller passed it.
        /// </summary>
        private void GetListBySeason(int index, ref MissionGrowGroupData group, ref List<MissionGrowData> lst)
        {
            group = MissionGrowGroupTBL.GetDataByIndex(index);
            if (group == null)
                return;

            lst = MissionGrowTBL.GetList(group.tID);
        }
    }
    #endregion
}
