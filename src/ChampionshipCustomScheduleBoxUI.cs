/*
 * Drives the championship schedule popup, a single instance that the static helpers find through
 * MainUI by its UI key. Open loads or activates it, then Apply stores the caller's SetInfo, sets
 * the frame title and refreshes the schedule. The lineup, rule and reward buttons call the
 * matching SetInfo callbacks, and closing only deactivates the object.
 */
using System;
using UnityEngine;


public class ChampionshipCustomScheduleBoxUI : UIBase
{
    [Header("웹 리소스 UI")]
    [SerializeField]
    private Unit.UnitStringUI unit_Strings;

    [Header("리소스 UI")]
    [SerializeField]
    private PopupFrameUI ui_frame;

    [SerializeField]
    private ChampionshipCustomScheduleUI ui_Scehdule;

    /// <summary>
    /// Null until Apply runs, which is why each button handler checks it before calling a callback.
    /// </summary>
    private SetInfo setInfo = null;

    // =============================================================
    // .static 함수
    // =============================================================
    // 현재 세팅값을 리턴한다. nullable 하지 않음.
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);

        if (null != ui)
        {
            // When the popup is missing or has not been applied, a new empty SetInfo is returned,
            // so callers see null callbacks rather than a null object.
            return ui.setInfo ?? new SetInfo();
        }

        return new SetInfo();
    }

    public static ChampionshipCustomScheduleBoxUI Open(SetInfo setInfo)
    {
        // A null setInfo returns null before any resource is loaded or activated.
        if (null == setInfo)
            return null;

        UIResc resc = new UIResc("Championship", "Custom", "ChampionshipCustomScheduleBoxUI");

        ChampionshipCustomScheduleBoxUI ui = MainUI.ActiveUI<ChampionshipCustomScheduleBoxUI>(
                                         UI.ChampionshipCustomScheduleBoxUI, resc, 920, true, false);

        if (null != ui)
        {
            ui.Apply(setInfo);
        }

        return ui;
    }

    // 창이 열려있다면 새로고침해주는 함수
    public static void RefreshUI()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);

        if (null != ui)
        {
            ui.Refresh();
        }
    }

    public static bool IsActive()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);

        // Both conditions are needed: an instance that exists but has been closed reports false.
        return  (null != ui) && ui.isActive;
    }

    // 팝업이 열려있는 상태면 닫아주는 함수.
    public static void Close()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);

        if (null != ui)
        {
            ui.ClosePopup();
        }
    }
    // =============================================================


    // manager 인스턴스
    private ChampionshipManager champMgr { get { return ChampionshipManager.Inst; } }

    /// <summary>
    /// Strings are set before the frame and schedule initialise, and each child is skipped when it
    /// is not assigned.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitString();

        if (null != ui_frame)
        {
            ui_frame.Init();
        }

        if (null != ui_Scehdule)
        {
            ui_Scehdule.Init();
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Back handling closes the popup and returns true.
    /// </summary>
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }


    /// <summary>
    /// Any earlier setInfo is replaced, so callbacks from an earlier Open stop firing.
    /// </summary>
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;

        if (null != ui_frame)
        {
            ui_frame.Apply(950098);
        }

        Refresh();
    }

    public void Refresh()
    {
        if (null != ui_Scehdule)
        {
            // The schedule contents are applied before the start position is set, so the position
            // is worked out from the refreshed content.
            ui_Scehdule.Apply();
            ui_Scehdule.SetStartPosition();
        }
    }

    // =============================================================
    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950035);     // 대회 스케줄
        Unit.UnitStringUI.Set(unit_Strings, 1, 950062);     // 라인업 보기
        Unit.UnitStringUI.Set(unit_Strings, 2, 950037);     // 일정 설명
        Unit.UnitStringUI.Set(unit_Strings, 3, 950038);     // 대회장 방문<br>(대회 일정 준비)
        Unit.UnitStringUI.Set(unit_Strings, 4, 950081);     // 리워드 정보
    }

    /// <summary>
    /// The object is only deactivated; setInfo stays stored, so GetSetInfo still returns it after
    /// closing.
    /// </summary>
    private void ClosePopup()
    {
        SetActive(false);
    }

    // =============================================================

    public void OnClickLineup()
    {
        if (null != setInfo && null != setInfo.onLineupView)
        {
            setInfo.onLineupView();
        }
    }

    /// <summary>
    /// The room button closes the popup and calls no callback.
    /// </summary>
    public void OnClickRoom()
    {
        ClosePopup();
    }

    public void OnClickReward()
    {
        if (null != setInfo && null != setInfo.onRewardView)
        {
            setInfo.onRewardView();
        }
    }

    public void OnClickInvite()
    {
        
    }

    public void OnClickRuleView()
    {
        if (null != setInfo && null != setInfo.onRuleView)
        {
            setInfo.onRuleView();
        }
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnOKSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    // =============================================================

    public class SetInfo
    {
        public Action onLineupView { get; set; }
        public Action onRuleView { get; set; }
        
        public Action onRewardView { get; set; }
        
        public void Reset()
        {
            onLineupView = null;
        }
    }


}
