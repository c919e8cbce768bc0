/*
 * Runs the compare and ready panel for a quick match against a friend. Match details are passed on
 * to a QuickMatchCommonCompareUI loaded in Init. The panel itself owns the ready button, the game
 * setting button and a start countdown. SetStartCount sets isStartCount and arms startTimer
 * together. Update polls the timer every frame while the flag is set, shows the remaining whole
 * seconds, and fires onExpireStart once when the timer expires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;

public class QuickMatchFriendCompareUI : UIBase
{
    [SerializeField] private UnitStringUI stringUIs = null;

    [SerializeField] private GameObject go_RootCommon = null;
    [SerializeField] private GameObject go_Empty = null;

    [SerializeField] private UIButton button_GameSetting = null;

    [SerializeField] private UIButton button_Ready = null;
    
    [SerializeField] private GameObject go_StartCount = null;
    [SerializeField] private UILabel label_StartCount = null;

    private QuickMatchCommonCompareUI uiCommonCompare = null;
    /// <summary>
    /// Armed by SetStartCount with the table's READY_TIME when counting starts, and with 0 when
    /// counting stops.
    /// </summary>
    private ExpireTimer startTimer = new ExpireTimer();
    
    /// <summary>
    /// Gates the polling in Update. Init and Clear reset it, so a countdown still running does not
    /// fire onExpireStart after the panel is cleared.
    /// </summary>
    private bool isStartCount;
    public Action onClickGameSetting = null;
    public Action onClickReady = null;
    public Action onExpireStart = null;
    public override void Init()
    {
        base.Init();
        QuickMatch.Utility.LoadCommonCompareUI(ref uiCommonCompare, go_RootCommon);
        isStartCount = false;
        SetStaticUIs();
    }
    public override void Clear()
    {
        isStartCount = false;
        base.Clear();
    }
    private void SetStaticUIs()
    {
        UnitStringUI.Set(stringUIs, 0, 920016);
        UnitStringUI.Set(stringUIs, 1, 991081);
        UnitStringUI.Set(stringUIs, 2, 920056);
        UnitStringUI.Set(stringUIs, 3, 932021);
        UnitStringUI.Set(stringUIs, 4, 920060);
    }
    /// <summary>
    /// totalSeconds is cast to int, which truncates: 4.7 seconds left shows "4". The flag is
    /// cleared before onExpireStart is invoked, so the callback fires once per countdown.
    /// </summary>
    private void Update()
    {
        if (isStartCount)
        {
            UIUtil.SetText(label_StartCount, ((int)startTimer.totalSeconds).ToString());
            if (startTimer.isExpire)
            {
                isStartCount = false;
                if (null != onExpireStart) { onExpireStart(); }
            }
        }
    }
    /// <summary>
    /// Resets the panel to its waiting state. SetEmpty(true) shows the placeholder and also
    /// disables the game setting button. The countdown is stopped, and the ready button is disabled
    /// until Refresh_Ready or OnStart enables it.
    /// </summary>
    public void Apply(bool isAbleChange, string homeTown, string stadium, string weather, string time, string inning)
    {
        if(null != uiCommonCompare)
        {
            uiCommonCompare.Apply(isAbleChange, homeTown, stadium, weather, time, inning);
        }

        SetEmpty(true);
        SetStartCount(false);
        UIUtil.SetButtonName(button_Ready, 920056);
        UIUtil.SetButtonEnabled(button_Ready, false);
    }
    /// <summary>
    /// Only the label depends on isEnable; the button is enabled in both cases.
    /// </summary>
    public void Refresh_Ready(bool isEnable)
    {
        UIUtil.SetButtonName(button_Ready, isEnable ? 920056 : 920014);
        UIUtil.SetButtonEnabled(button_Ready, true);
    }
    public void Refresh_GameSetting(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type, bool isReady, bool isChangeGameSetting)
    {
        // When isReady is false, the game setting button and the displayed settings are left as
        // they were.
        if (!isReady)
        {
            return;
        }
        UIUtil.SetButtonEnabled(button_GameSetting, isChangeGameSetting);
        if(null != uiCommonCompare)
        {
            uiCommonCompare.Refresh_GameSetting(stadiumTID, weatherTID, timeTID, type);
        }
    }
    public void Refrehs_Compare(Roster awayRoster, Roster homeRoster)
    {
        if (null != uiCommonCompare)
        {
            uiCommonCompare.Refrehs_Compare(awayRoster, homeRoster);
        }
        // The placeholder is hidden only when both rosters are present. A null roster does not
        // bring it back; only Apply shows it again.
        if (awayRoster != null && homeRoster != null)
        {
            SetEmpty(false);
        }
    }
    /// <summary>
    /// The ready button is disabled while the countdown runs and enabled again when it stops, with
    /// its label reset both times.
    /// </summary>
    public void OnStart(bool isStart)
    {
        SetStartCount(isStart);
        UIUtil.SetButtonName(button_Ready, 920056);
        UIUtil.SetButtonEnabled(button_Ready, !isStart);
    }
    /// <summary>
    /// The game setting button is usable only while the placeholder is hidden.
    /// </summary>
    private void SetEmpty(bool isEmpty)
    {
        UIUtil.SetActive(go_Empty, isEmpty);
        UIUtil.SetButtonEnabled(button_GameSetting, !isEmpty);
    }
    private void SetStartCount(bool isStart)
    {
        UIUtil.SetActive(go_StartCount, isStart);
        isStartCount = isStart;
        startTimer.Active(isStart ? QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.READY_TIME) : 0);
    }
    #region OnEvents
    public void OnClickGameSetting()
    {
        if (null != onClickGameSetting) { onClickGameSetting(); }
    }
    public void OnClickReady()
    {
        if (null != onClickReady) { onClickReady(); }
    }
    #endregion

}
