/*
 * Daily mission panel: takes the daily mission data from MissionManager, shows its slots through
 * the slot group, shows the reset count, and sends reset and claim-all requests. Apply only caches
 * the data and sets strings. Refresh rebuilds the slot list and reset text from the cached
 * dailyMission, so Apply has to run before Refresh. Update watches for the day's expiry and calls
 * Apply once when it happens. Reset clicks go through message boxes whose OkCancel callback is the
 * MsgID overload, the only place that sends the reset request.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyMissionUI : MissionUI
{
    [SerializeField]
    DailyMissionSlotGroupUI missionSlotGroupUI;
    [SerializeField]
    Text text_Reset;

    [SerializeField] ToolTipRC tooltipRc;

    DailyMission dailyMission;
    /// <summary>
    /// Latches after the first expiry seen by Update, so Apply runs once rather than every frame
    /// while isTodayExpire stays true; nothing in this class clears it.
    /// </summary>
    bool isExpireMissions = false;

    // Update is called once per frame
    void Update()
    {
        if (!isExpireMissions && dailyMission != null && dailyMission.isTodayExpire)
        {
            isExpireMissions = true;

            Apply();
        }
    }
    #region Init, Apply 등
    public override void Init()
    {
        base.Init();

        if (null != missionSlotGroupUI)
        {
            missionSlotGroupUI.Init();
        }

        if (null != tooltipRc)
        {
            tooltipRc.SetDesc(Manage.Utility.GetString((int)eResultcode.RESULT_990815_MISSION_AUTO_RENEWAL));
        }
    }

    public override void Apply()
    {
        base.Apply();

        // The data is re-read from the manager on each Apply, so a call after expiry picks up
        // whatever object the manager now holds.
        dailyMission = Singleton<MissionManager>.Inst.dailyMission;

        ApplyString();
    }

    public override void Refresh()
    {
        AdjustResetButton();

        if (null != missionSlotGroupUI)
        {
            // The sorted list is passed without the reward filter, so every non-null mission gets
            // a slot.
            missionSlotGroupUI.Apply(dailyMission.sortMissionList);
        }
    }
    protected override void ApplyString()
    {
        Unit.UnitStringUI.Set(unitStringUI, 0, (int)eResultcode.RESULT_990810_MISSION_DAILY);
        Unit.UnitStringUI.Set(unitStringUI, 1, (int)eResultcode.RESULT_990815_MISSION_AUTO_RENEWAL);
    }
    #endregion

    #region 초기화 버튼
    /// <summary>
    /// 초기화 버튼 셋팅
    /// </summary>
    void AdjustResetButton()
    {
        UIUtil.SetText(text_Reset, Manage.Utility.GetStringFormat((int)eResultcode.RESULT_990811_MISSION_RESET_ABLE_COUNT, dailyMission.totalRemainReset));
    }

    /// <summary>
    /// 초기화 버튼 클릭
    /// </summary>
    public void OnClickMissionReset()
    {
        string message;

        var dMission = Singleton<MissionManager>.Inst.dailyMission;
		var resetCount = dMission.missionResetInfo.resetCount;

        //보상 받을 것이 있는 경우
        if (dMission.isRemainReceiveReward)
        {
            //보상을 받으시겠습니까? ok
            MessageBoxUI.Open(MsgType.Ok, null, Manage.Utility.GetString((int)eResultcode.RESULT_990804_MISSION_ERROR_REMAIN_REWARD));
            // Unclaimed rewards block the reset outright: the Ok box has no callback, so no
            // request can follow.
            return;
        }

        //무료 초기화가 가능한 경우
        if (dMission.isAbleFreeReset)
        {
            //initMission초기화 하시겠습니까? ok cancel
            MessageBoxUI.Open(MsgType.OkCancel, OnClickMissionReset, Manage.Utility.GetStringFormat((int)eResultcode.RESULT_990805_MISSION_RESET_FREE, dailyMission.currentRemainReset));
            // A free reset still asks for confirmation; the box shows currentRemainReset, and Ok
            // goes to the MsgID overload, which sends the reset.
            return;
        }
        //x원을 내고 초기화 해야(유료)
        else
        {
            //초기화가 불가능하면 메세지 박스
            if (!dMission.isAbleReset)
            {
                //유료 초기화 횟수를 모두 사용하셨습니다. ok
                MessageBoxUI.Open(MsgType.Ok, null, Manage.Utility.GetString((int)eResultcode.RESULT_990807_MISSION_RESET_NOT_FREE));
                // When no reset is allowed, the paid path stops here with an Ok box and no
                // callback.
                return;
            }

            var tblInfo = Singleton<MissionManager>.Inst.dailyMission.missionResetInfo;
            var moneyString = string.Empty;
            long payment = 0;

            // The cost and the currency name both follow moneyType; any other type leaves the name
            // empty and the payment 0 in the message.
            switch (tblInfo.moneyType)
            {
                case MoneyType.Gold:
                    moneyString = Manage.Utility.GetString((int)eResultcode.RESULT_900704_GOLD);
                    payment = tblInfo.useGold;
                    break;
                case MoneyType.Cash:
                    moneyString = Manage.Utility.GetString((int)eResultcode.RESULT_900705_CASH);
                    payment = tblInfo.useCash;
                    break;
                case MoneyType.Mileage:
                    moneyString = Manage.Utility.GetString((int)eResultcode.RESULT_900706_MILEAGE);
                    payment = tblInfo.useMileage;
                    break;
            }

            message = Manage.Utility.GetStringFormat((int)eResultcode.RESULT_990806_MISSION_RESET_PAY, dailyMission.currentRemainReset, moneyString, payment);

            //initMission초기화 하시겠습니까? ok cancel
            MessageBoxUI.Open(MsgType.OkCancel, OnClickMissionReset, message);
        }
    }
    

    public void OnClickMissionReset(MsgID msgID)
    {
        // Cancel or any other button result sends nothing.
        if(msgID == MsgID.Ok)
        {
            Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_DAILY_RESET();
        }
    }
    #endregion


    #region 모든 보상 받기
    public void OnClickReceiveAllRewards()
    {
        // Sends every slot number the data lists as eligible in one request, the same request the
        // slot group sends with a single number.
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_DAILY_RECV_REWARD(dailyMission.eligibleRewardSlotNumberList);
    }
    #endregion

}
