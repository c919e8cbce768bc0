/*
 * Runs a two-step screen for choosing a preset system team and then adjusting its lineup. Apply
 * stores the step and loads the team list for a roster group. Step 1 lists the teams, selects the
 * first one and rebuilds the shared SetInfo roster from the lineup and inventory tables, then
 * shows its stats in the graph. Step 2 creates a LineupManageUI on demand and hands it the same
 * SetInfo, with swap callbacks that forward to the public delegates. The right button moves from
 * step 1 to step 2 and then reports the team TID and roster.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lorrotix.UI;

public class ChampionshipSystemCardSettingUI : UIManager
{
    /// <summary>
    /// Step indices are compared with curStep and passed to ui_Step.IsOn; Apply stores any other
    /// index but draws nothing for it.
    /// </summary>
    public static int            STEP_1         { get { return 0; } }
    public static int            STEP_2         { get { return 1; } }

    [SerializeField] private Unit.UnitStringUI                    unit_Strings;
    [SerializeField] private Unit.UnitScrollRectUI                unit_Scroll;
    [SerializeField] private ChampionshipLineupSettingStepUI      ui_Step;

    [SerializeField] private ChampionshipSystemTeamGraphUI        ui_Graph;

    [SerializeField] private GameObject                           go_LineupParent;

    [SerializeField] private Lorrotix.UI.UIButton                     button_Action_L;
    [SerializeField] private Lorrotix.UI.UIButton                     button_Action_R;

    [SerializeField] private RectTransform[]                      rt_Rebuilds;
    [SerializeField] private Lorrotix.UI.UILabel                      label_ButtonName;

    private LineupManageUI                                        manageUI      { get; set; }
    private LineupUI.SetInfo                                      mSetInfo      { get; set; }
    private ChampionshipSetUpTeamData                             teamData      { get; set; }
    private ChampionshipSetUpTeamLineupData                       lineupData    { get; set; }
    private List<ChampionshipSetUpTeamData>                       teamList      { get; set; }
    /// <summary>
    /// Refresh sets this flag and the next LateUpdate clears it, so the forced layout pass runs
    /// once per refresh.
    /// </summary>
    private bool                                                  isRebuild     { get; set; }
    private int                                                   curStep       { get; set; }

    public System.Action<int, Roster>                             onRosterComplete { get; set; }
    public LineupUI.OnChangePlayer                                onSwapPlayer     { get; set; }
    public LineupUI.OnChangePlayer                                onSwapPosition   { get; set; }

    /// <summary>
    /// Running in LateUpdate lets items that Refresh added earlier in the frame be measured before
    /// each rect in rt_Rebuilds is rebuilt.
    /// </summary>
    private void LateUpdate()
    {
        if (!isRebuild) {
            return;
        }

        isRebuild = false;

        foreach (var rt in rt_Rebuilds) {
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        }
    }

    public override void Init()
    {
        NewBases(1);

        base.Init();
        
        InitString();
    }

    public override void Clear()
    {
        // manageUI exists only after step 2 has been shown once, hence the null check.
        if (null != manageUI) {
            manageUI.Clear();
        }

        base.Clear();
    }

    public void Apply(int stepIndex, LineupUI.SetInfo setInfo, int rosterGroupTID)
    {
        // curStep and mSetInfo are stored before the null check, so they change even when nothing
        // is drawn.
        curStep = stepIndex;

        mSetInfo = setInfo;
        teamList = ChampionshipSetUpTeamTBL.GetTeamList(rosterGroupTID);
        if (null == mSetInfo || null == teamList) {
            return;
        }

        if (STEP_1 == stepIndex) {
            ApplyStep1();
        } else if (STEP_2 == stepIndex) {
            ApplyStep2();
        }
    }

    public void Refresh()
    {
        ApplyTeamList();

        isRebuild = true;
    }


    public void Default()
    {
        // A missing or empty team list keeps the current selection and roster.
        if (null == teamList || teamList.Count <= 0) {
            return;
        }

        OnSelectTeam(teamList[0]);
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 951026);
        Unit.UnitStringUI.Set(unit_Strings, 1, 951027);
        Unit.UnitStringUI.Set(unit_Strings, 2, 951028);
        Unit.UnitStringUI.Set(unit_Strings, 3, 951029);
        Unit.UnitStringUI.Set(unit_Strings, 4, 951030);
        Unit.UnitStringUI.Set(unit_Strings, 5, 951031);
        Unit.UnitStringUI.Set(unit_Strings, 6, 951032);
        Unit.UnitStringUI.Set(unit_Strings, 7, 951033);

    }

    /// <summary>
    /// Removes every item and adds one per team in teamList order, wiring each item's click back to
    /// OnSelectTeam.
    /// </summary>
    private void ApplyTeamList()
    {
        if (null == unit_Scroll) {
            return;
        }

        unit_Scroll.RemoveAll();
        for (int i = 0; i < teamList.Count; i++)
        {
            ChampionshipSystemTeamItemUI item = unit_Scroll.AddItem<ChampionshipSystemTeamItemUI>();
            if( null != item)
            {
                item.Apply( teamList[i] );
                item.onAction = OnSelectTeam;
            }
        }
    }

    /// <summary>
    /// Rebuilds the shared roster for the selected team. Lineup players are built first and
    /// inventory players second, each with its condition and skills applied, and the graph is
    /// redrawn last. If a player fails to build, the method logs an error and returns at once,
    /// leaving the roster partly filled and the graph not redrawn.
    /// </summary>
    private void ApplyRoster()
    {
        if (null == teamData) {
            return;
        }

        // The team TID is written before the lineup lookup, so it changes even when the lineup
        // table has no entry.
        mSetInfo.teamTID = teamData.teamTID;

        List<ChampionshipSetUpTeamLineupData> lineup = ChampionshipSetUpTeamLineupTBL.GetLineup(teamData.rosterTID);
        if (lineup == null) { 
            return;
        }

        if (mSetInfo.teamRoster == null)
        {
            mSetInfo.teamRoster = new Roster();
        }

        if (mSetInfo.teamRoster != null)
        {
            // Cleanup empties the reused roster, so a newly selected team replaces the previous
            // one instead of adding to it.
            mSetInfo.teamRoster.Cleanup();
            foreach (ChampionshipSetUpTeamLineupData item in lineup)
            {
                PlayerBase playerBase = mSetInfo.teamRoster.BuildToLineup(item.cardTID, item.cardTID, item.slotIndex, item.position);
                if (playerBase == null)
                {
                    Debug.LogErrorFormat("[CHAMPIONSHIP] Failed System Team Roster !! ( {0}, {1} )", item.rosterTID, item.cardTID);
                    return;
                }

                playerBase.ApplyCondition(item.conditionTID, 0, Manage.Utility.dayOfWeek);
                playerBase.MyClubInfoInit();
                // Each skillTIDs index is the attribute slot, and entries of zero or below are
                // skipped, so {0, 5, 0} builds only slot 1 with skill 5.
                for (int i = 0; i < item.skillTIDs.Length; ++i)
                {
                    if (item.skillTIDs[i] <= 0)
                    {
                        continue;
                    }

                    playerBase.myClubInfo.attribute.Build(i, item.skillTIDs[i]);
                }
                // This runs only after every slot is built, so the combined attribute stat is
                // added once per player.
                playerBase.MyClubAddStat(MyClub.PlayerStatus.Attribute, playerBase.myClubInfo.attribute.GetStat());
            }
        }

        List<ChampionshipMakeUpPlayerListData> inven = ChampionshipMakeUpPlayerListTBL.GetLineup(teamData.rosterTID);
        if (inven != null && mSetInfo.teamRoster != null)
        {
            // Inventory capacity is set to the exact number of listed players before any of them
            // is added.
            mSetInfo.teamRoster.ResetInvenMaxCount(inven.Count);
            foreach (ChampionshipMakeUpPlayerListData item in inven)
            {
                PlayerBase playerBase = mSetInfo.teamRoster.BuildToInven(item.cardTID, item.cardTID);
                if (playerBase == null)
                {
                    Debug.LogErrorFormat("[CHAMPIONSHIP] Failed System Team Roster !! ( {0}, {1} )", item.rosterTID, item.cardTID);
                    return;
                }

                playerBase.ApplyCondition(item.conditionTID, 0, Manage.Utility.dayOfWeek);
                playerBase.MyClubInfoInit();
                for (int i = 0; i < item.skillTIDs.Length; ++i)
                {
                    if (item.skillTIDs[i] <= 0)
                    {
                        continue;
                    }

                    playerBase.myClubInfo.attribute.Build(i, item.skillTIDs[i]);
                }
                playerBase.MyClubAddStat(MyClub.PlayerStatus.Attribute, playerBase.myClubInfo.attribute.GetStat());
            }
        }

        if (null != ui_Graph) {
            ui_Graph.Apply( mSetInfo.teamRoster, mSetInfo.teamTID );
        }
    }

    /// <summary>
    /// Coming back here through the left button reselects the first team, which rebuilds its roster
    /// from the tables and drops any step 2 edits.
    /// </summary>
    private void ApplyStep1()
    {
        if (null != ui_Step) {
            ui_Step.IsOn(STEP_1);
        }

        UIUtil.SetText( label_ButtonName, 951034 );

        UIUtil.SetActive( button_Action_L, false );
        UIUtil.SetActive( button_Action_R, true );

        Refresh();

        Default();
    }

    private void ApplyStep2()
    {
        if (null != ui_Step) {
            ui_Step.IsOn(STEP_2);
        }

        // The lineup manager is created once and reused on later visits to step 2.
        if (null == manageUI) {
            manageUI = LineupManageUI.Active(this, 0, go_LineupParent);
        }

        if (null != manageUI) {
            // Routes lineup edits made in the manager to this class, which forwards them to the
            // public delegates.
            mSetInfo.onSwapPlayer   = OnSwapPlayer;
            mSetInfo.onSwapPosition = OnSwapPosition;
        }

        manageUI.Apply(mSetInfo);
        manageUI.SetActive(true);

        UIUtil.SetText( label_ButtonName, 950608 );

        UIUtil.SetActive( button_Action_L, true );
        UIUtil.SetActive( button_Action_R, true );
    }

    private void OnSelectTeam(ChampionshipSetUpTeamData teamData)
    {
        this.teamData = teamData;

        // Every item compares the given TID with its own, so only the chosen team is highlighted.
        int count = unit_Scroll.count;
        for (int i = 0; i < count; i++)
        {
            ChampionshipSystemTeamItemUI item = unit_Scroll.FindItem<ChampionshipSystemTeamItemUI>(i);
            if (null != item)
            {
                item.SetSelect(teamData.teamTID);
            }
        }

        ApplyRoster();
    }

    private void OnSwapPlayer(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
        if (this.onSwapPlayer == null) 
        {
            return;
        }

        this.onSwapPlayer(teamRoster, srcUID, srcRoster, dstUID, dstRoster);
    }

    private void OnSwapPosition(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
        if (this.onSwapPosition == null)
        {
            return;
        }

        this.onSwapPosition(teamRoster, srcUID, srcRoster, dstUID, dstRoster);
    }

    public void OnLButtonAction()
    {
        curStep = STEP_1;

        ApplyStep1();
    }

    public void OnRButtonAction()
    {
        // In step 2 the roster is reported only when onRosterComplete is set; otherwise the press
        // does nothing.
        if (STEP_1 == curStep)
        {
            curStep = STEP_2;

            ApplyStep2();
        }
        else if (STEP_2 == curStep && onRosterComplete != null) 
        {
            onRosterComplete(mSetInfo.teamTID, mSetInfo.teamRoster);
        }
    }
}
