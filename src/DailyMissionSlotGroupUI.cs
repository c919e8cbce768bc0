/*
 * Fills a scroll list with one slot per daily mission and routes clicks on those slots. A slot for
 * an ongoing mission opens that mission's scene, a slot eligible for reward sends a reward request
 * for its slot number, and a completed one does nothing. Apply clears the list first, so each call
 * rebuilds it from scratch. Every slot gets OnInteractMission and OnReceiveReward as its
 * callbacks, so clicks come back into this group.
 */
using UnityEngine;
using System.Collections.Generic;
using Unit;

public class DailyMissionSlotGroupUI : UIBase
{
    [SerializeField]
    GameObject content;
    [SerializeField]
    UnitScrollRectUI unit_scrollRect;

    #region Init, Apply 등

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// With isFilterReward set, only missions in the EligibleReward state get a slot. slotOrderNum
    /// still advances for every non-null item, shown or not, so filtering [eligible, ongoing,
    /// eligible] gives the two slots order numbers 1 and 3.
    /// </summary>
    public void Apply(List<DailyMission.Item> missionList, bool isFilterReward = false)
    {
        if (missionList == null)
            return;

        if (null != unit_scrollRect)
        {
            unit_scrollRect.RemoveAll();
        }

        int slotOrderNum = 1;

        for (int i = 0; i < missionList.Count; i++)
        {
            // Null entries are skipped before the counter advances, so they use up no order
            // number.
            if (missionList[i] == null)
                continue;

            if (isFilterReward)
            {
                if (missionList[i].missionState == DailyMission.Item.State.EligibleReward)
                {
                    AddFilledMissionSlots(missionList, i, slotOrderNum);
                }
            }
            else
            {
                AddFilledMissionSlots(missionList, i, slotOrderNum);
            }

            slotOrderNum++;

        }
    }

    /// <summary>
    /// Takes the whole list plus an index rather than the item itself; the scroll rect creates the
    /// slot, which is then handed both click callbacks.
    /// </summary>
    void AddFilledMissionSlots(List<DailyMission.Item> missionList, int i, int slotOrderNum)
    {
        DailyMissionSlotUI item = unit_scrollRect.AddItem<DailyMissionSlotUI>();
        item.Apply(missionList[i], slotOrderNum, OnInteractMission, OnReceiveReward);
    }
    #endregion

    #region 클릭 관련

    public void OnSceneMove(DailyMission.Item missionBase)
    {
        if (missionBase == null || missionBase.missionTBLData == null)
            return;

        // The scene to open comes from the mission's table row; a missing item or table row leaves
        // the scene unchanged.
        AppMove.Action(missionBase.missionTBLData.moveSceneNo);
    }

    public void OnReceiveReward(List<int> slotIdxList)
    {
        if (null == slotIdxList)
        {
            return;
        }

        Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_DAILY_RECV_REWARD(slotIdxList);
    }

    public void OnInteractMission(DailyMission.Item missionBase)
    {
        if (missionBase == null)
        {
            return;
        }

        var state = missionBase.missionState;

        switch (state)
        {
            case DailyMission.Item.State.OnGoing:
                {
                    OnSceneMove(missionBase);
                }
                break;

            case DailyMission.Item.State.EligibleReward:
                {
                    // The reward request takes a list of slot numbers, so a single claim is
                    // wrapped in a one-element list built from the item's uiSlotNum.
                    List<int> tempList = new List<int>();
                    tempList.Add(missionBase.uiSlotNum);
                    OnReceiveReward(tempList);
                }
                break;

            case DailyMission.Item.State.Completed:
                {
                    //아무일도 일어나지 않는다.
                }
                break;
        }
    }

    #endregion


}
