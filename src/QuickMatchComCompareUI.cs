/*
 * Shows the comparison panel for a match against the computer by loading a shared compare UI under
 * go_RootCommon and forwarding match settings and rosters to it. Apply puts the panel into its
 * empty state: the placeholder is shown and the setting and start buttons are disabled. Only
 * Refrehs_Compare with both rosters present leaves that state, so callers run Apply before
 * Refrehs_Compare. Button clicks are passed on to the optional onClickGameSetting and onClickStart
 * actions. Init must run first, because every forwarding call is skipped while uiCommonCompare is
 * null.
 */
using UnityEngine;
using Lorrotix.UI;
using System;

public class QuickMatchComCompareUI : UIBase
{
    #region variables
    [SerializeField]
    Unit.UnitStringUI stringUIs;
    [SerializeField]
    GameObject          go_RootCommon;
    [SerializeField]
    GameObject          go_Empty;
    [SerializeField]
    UIButton button_GameSetting;
    [SerializeField]
    UIButton button_Start;
    #endregion

    #region instances
    QuickMatchCommonCompareUI   uiCommonCompare;
    #endregion

    #region callbacks
    public Action onClickGameSetting;
    public Action onClickStart;
    #endregion

    #region UI callbacks
    #endregion

    #region UI events
    #endregion

    #region life cycle
    public override void Init()
    {
        base.Init();

        // uiCommonCompare is filled through the ref argument, and the null checks below cover the
        // case where loading leaves it unset.
        QuickMatch.Utility.LoadCommonCompareUI(ref uiCommonCompare, go_RootCommon);

        SetStaticUIs();
    }

    public override void Clear()
    {
        base.Clear();
    }

    void SetStaticUIs()
    {
        // The labels are set once per Init, each into its fixed slot index 0 to 3 of stringUIs.
        Unit.UnitStringUI.Set(stringUIs, 0, 920016);       // 게임설정
        Unit.UnitStringUI.Set(stringUIs, 1, 991105);       // 선발라인업
        Unit.UnitStringUI.Set(stringUIs, 2, 920018);       // 대전시작
        Unit.UnitStringUI.Set(stringUIs, 3, 920060);       // 선발 로스터 변경
    }
    #endregion

    #region UI control
    #endregion

    #region Refresh UI
    public void Apply(bool isAbleChange,
                        string homeTown,
                        string stadium,
                        string weather,
                        string time,
                        string inning)
    {
        if (null != uiCommonCompare)
        {
            uiCommonCompare.Apply(isAbleChange, homeTown, stadium, weather, time, inning);
        }

        // The panel goes back to empty on every Apply, even after a comparison was shown, until
        // the next Refrehs_Compare receives both rosters.
        SetEmpty(true);
    }

    public void Refresh_GameSetting(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type, bool isReady)
    {
        // While not ready, the settings already shown stay unchanged.
        if (!isReady)
            return;

        if (null != uiCommonCompare)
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

        // If either roster is null, the empty state is left as it was.
        if (awayRoster != null && homeRoster != null)
        {
            SetEmpty(false);
        }
    }

    /// <summary>
    /// Passing true shows the placeholder and disables both buttons, and passing false does the
    /// reverse, so the buttons are never usable while the placeholder is visible.
    /// </summary>
    void SetEmpty(bool isEmpty)
    {
        UIUtil.SetActive(go_Empty, isEmpty);
        UIUtil.SetButtonEnabled(button_GameSetting, !isEmpty);
        UIUtil.SetButtonEnabled(button_Start, !isEmpty);
    }
    #endregion

    #region UI Event
    #region Event Callbacks
    public void OnClickGameSetting()
    {
        if (onClickGameSetting != null)
        {
            onClickGameSetting();
        }
    }

    public void OnClickStart()
    {
        if (onClickStart != null)
        {
            onClickStart();
        }
    }
    #endregion
    #endregion
}
