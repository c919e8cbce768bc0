/*
 * Opens a modal team picker through MainUI and fills it from one of two team tables. Open
 * activates the UI, runs Init and then applies the start team. Apply chooses the event table when
 * a positive team id exists there, and the regular table otherwise. It fills selectInfo and hands
 * it to the embedded TeamSelectUI. The info and select buttons report that UI's current team id to
 * onViewTeamInfo and onSelectTeam, and selecting also hides the box. The static Close hides an
 * existing instance.
 */
using Lorrotix.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuickMatchTeamSelectBoxUI : UIBase
{
    public static QuickMatchTeamSelectBoxUI Open(int startTeamTID)
    {
        // If activation fails, null is returned and neither Init nor Apply runs.
        QuickMatchTeamSelectBoxUI ui = MainUI.ActiveUI<QuickMatchTeamSelectBoxUI>(UI.QuickMatchTeamSelectBoxUI, new UIResc(12022), 1, true);

        if (null != ui)
        {
            ui.Init();
            ui.Apply(startTeamTID);
        }

        return ui;
    }

    public static void Close()
    {
        QuickMatchTeamSelectBoxUI ui = MainUI.GetUI<QuickMatchTeamSelectBoxUI>(UI.QuickMatchTeamSelectBoxUI);
        if (null != ui)
        {
            ui.Closed();
        }
    }

    #region variables
    [SerializeField]
    Unit.UnitStringUI unit_string;
    #endregion

    #region variables
    public TeamSelectUI uiTeamSelect { get; private set; }
    public TeamSelect.SetInfo selectInfo { get; private set; }                 // 선택한 팀 리스트 정보
    #endregion

    #region callbacks
    public Action<int> onViewTeamInfo { get; set; }
    public Action<int> onSelectTeam { get; set; }
    #endregion

    #region UI references
    [SerializeField]
    GameObject go_RootTeamSelect;
    #endregion

    #region UI callbacks
    #endregion

    #region life cycle
    public override void Init()
    {
        base.Init();

        // The embedded team selector is created only once and reused on later Inits. selectInfo is
        // reset on every Init.
        if (null == uiTeamSelect)
        {
            uiTeamSelect = MakeUI<TeamSelectUI>(go_RootTeamSelect, new UIResc(1013), true, false);
        }

        if (selectInfo == null)
        {
            selectInfo = new TeamSelect.SetInfo();
        }
        selectInfo.Reset();

        InitString();
    }
    #endregion

    public override bool Shuts()
    {
        // Shutting hides the box and reports the request as handled by returning true.
        Closed();

        return true;
    }

    #region Set String
    void InitString()
    {
        Unit.UnitStringUI.Set(unit_string, 0, 990604);      // 내가 맡을 조직 정하기
        Unit.UnitStringUI.Set(unit_string, 1, 990603);      // 선택하기
    }
    #endregion

    #region Refresh UI
    public void Apply(int teamTID)
    {
        // Only a positive id found in the event table selects the event list. For example, 0 or an
        // id missing from that table uses the regular list.
        if (0 < teamTID)
        {
            // 이벤트 팀인지 체크
            if (QuickMatchEventTeamTBL.GetData(teamTID) != null)
            {
                SetEventTeam(teamTID);
            }
            else
            {
                SetRegualTeam(teamTID);
            }
        }
        else
        {
            SetRegualTeam(teamTID);
        }

        Refresh();
    }

    public void Refresh()
    {
        if (null != uiTeamSelect)
        {
            // The whole selectInfo is passed, with the flag true.
            uiTeamSelect.Apply(selectInfo, true);
        }
    }
    #endregion

    // 이벤트 팀 리스트
    void SetEventTeam(int startTeamTID)
    {
        // Team Select List
        if (selectInfo != null)
        {
            selectInfo.Reset();
            List<QuickMatchTeamData> lstData = QuickMatchEventTeamTBL.GetDataList();
            foreach (var data in lstData)
            {
                if (!data.isUse)
                    continue;

                TeamSelect.TeamBase teamBase = new TeamSelect.TeamBase();
                teamBase.teamTID = data.teamTID;
                teamBase.teamGroupTID = data.teamGroupTID;

                selectInfo.lstTeams.Add(teamBase);

                // A positive start id picks the matching team. Otherwise the row flagged isStart
                // is picked. If several rows qualify, the last one wins.
                if ((0 < startTeamTID && teamBase.teamTID == startTeamTID) || (startTeamTID <= 0 && data.isStart))
                {
                    selectInfo.startTeam = teamBase;
                }
            }
        }
    }

    // 기본 팀 리스트
    void SetRegualTeam(int startTeamTID)
    {
        // Team Select List
        if (selectInfo != null)
        {
            selectInfo.Reset();
            List<QuickMatchTeamData> lstData = QuickMatchTeamTBL.GetDataList();
            foreach (var data in lstData)
            {
                if (!data.isUse)
                    continue;

                TeamSelect.TeamBase teamBase = new TeamSelect.TeamBase();
                teamBase.teamTID = data.teamTID;
                teamBase.teamGroupTID = data.teamGroupTID;

                selectInfo.lstTeams.Add(teamBase);

                if ((0 < startTeamTID && teamBase.teamTID == startTeamTID) || (startTeamTID <= 0 && data.isStart))
                {
                    selectInfo.startTeam = teamBase;
                }
            }
        }
    }

    #region UI control
    #endregion

    #region UI Event
    public void OnClickTeamInfo()
    {
        if (null == uiTeamSelect)
        {
            return;
        }

        AppSound.PlayUISound(UIEffectSound.Ok, true);

        if (onViewTeamInfo != null)
        {
            onViewTeamInfo(uiTeamSelect.selectTeamTID);
        }
    }

    public void OnClickSelectTeam()
    {
        if (null == uiTeamSelect)
        {
            return;
        }

        AppSound.PlayUISound(UIEffectSound.Ok, true);

        if (onSelectTeam != null)
        {
            // The chosen id is reported before the box hides, and the callback receives the
            // selector's current selection.
            onSelectTeam(uiTeamSelect.selectTeamTID);
        }

        Closed();
    }
    #endregion

    // Close 외부에 public으로 이벤트를 호출할 수 없기 때문에 별도의 함수로 처리
    void Closed()
    {
        SetActive(false);
    }
}
