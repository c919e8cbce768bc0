/*
 * Runs a one-step screen for choosing a preset system team and browsing its lineup through an
 * embedded tab bar and player list. Apply loads the team list, builds the items and selects the
 * first team. Each selection rebuilds the shared SetInfo roster from the lineup table and redraws
 * the tabs and the list. Player taps record a source and a destination in SetInfo; once both are
 * set, LineupChangeUI opens with callbacks that forward swaps to the public delegates and clear
 * the selection afterward. The right button reports the team TID and roster.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lorrotix.UI;

public class ChampionshipSystemTeamSettingUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI                  unit_Strings;
    [SerializeField] private Unit.UnitScrollRectUI              unit_Scroll;

    [SerializeField] private ChampionshipLineupSettingStepUI    ui_Step;

    [SerializeField] private LineupManageTopUI                  ui_MainTop;
    [SerializeField] private LineupManageListUI                 ui_MainList;

    [SerializeField] private Lorrotix.UI.UIButton                   button_Action_L;
    [SerializeField] private Lorrotix.UI.UIButton                   button_Action_R;

    private LineupUI.SetInfo                                    mSetInfo            { get; set; }
    private ChampionshipSetUpTeamData                           teamData            { get; set; }
    private ChampionshipSetUpTeamLineupData                     lineupData          { get; set; }
    private List<ChampionshipSetUpTeamData>                     teamList            { get; set; }
    /// <summary>
    /// Card UID of the pending source player, or 0 when none is picked; 0 is also the value
    /// SetSelectCard receives to clear the highlight.
    /// </summary>
    private int                                                 srcUniqueID
    { 
        get
        {
            return null == mSetInfo || null == mSetInfo.changeSrcPlayer ? 0 : mSetInfo.changeSrcPlayer.cardUID;
        }
    }
    private int                                                 dstUniqueID
    {
        get
        {
            return null == mSetInfo || null == mSetInfo.changeDstPlayer ? 0 : mSetInfo.changeDstPlayer.cardUID;
        }
    }


    public System.Action<int, Roster>                               onRosterComplete    { get; set; }
    public LineupUI.OnChangePlayer                                  onSwapPlayer        { get; set; }
    public LineupUI.OnChangePlayer                                  onSwapPosition      { get; set; }

    /// <summary>
    /// Wires the tab bar and player list callbacks, which are needed for tab changes, taps and long
    /// presses to reach this class.
    /// </summary>
    public override void Init()
    {
        base.Init();

        InitString();

        if (ui_MainTop != null)
        {
            ui_MainTop.Init();
            ui_MainTop.onTabChange = OnMainTabChange;
        }

        if (ui_MainList != null)
        {
            ui_MainList.Init();
            ui_MainList.onSelectPlayer = OnSelectPlayer;
            ui_MainList.onLongPress = OnLongPressPlayer;
        }
    }

    public void Apply(LineupUI.SetInfo setInfo, int rosterGroupTID)
    {
        // mSetInfo and teamList are stored before the null check, so they change even when nothing
        // is drawn.
        mSetInfo = setInfo;
        teamList = ChampionshipSetUpTeamTBL.GetTeamList(rosterGroupTID);
        if (null == mSetInfo || null == teamList) {
            return;
        }

        UIUtil.SetActive( button_Action_L, false );
        UIUtil.SetActive( button_Action_R, true );

        Refresh();

        Default();
    }

    public void Refresh()
    {
        if (null != ui_Step) {
            ui_Step.IsOn(0);
        }

        ApplyTeamList();
    }

    public void Default()
    {
        // A missing or empty list keeps the current selection.
        if (null == teamList || teamList.Count <= 0) {
            return;
        }

        OnSelectTeam(teamList[0]);
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 951035);
        Unit.UnitStringUI.Set(unit_Strings, 1, 951028);
        Unit.UnitStringUI.Set(unit_Strings, 2, 950608);
    }

    /// <summary>
    /// Removes every item and adds one per team, each wired to call OnSelectTeam on click.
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
    /// Rebuilds the shared roster from the lineup table only, with no inventory players, then
    /// redraws the tab bar and the list. If a player fails to build, the method logs an error and
    /// returns, leaving the roster partly filled and the views not redrawn.
    /// </summary>
    private void ApplyRoster()
    {
        if (null == teamData) {
            return;
        }

        List<ChampionshipSetUpTeamLineupData> lineup = ChampionshipSetUpTeamLineupTBL.GetLineup(teamData.rosterTID);
        if (lineup == null)
        {
            return;
        }

        // The team TID is set after the lineup lookup, so a team without lineup entries keeps the
        // previous team TID and roster.
        mSetInfo.teamTID = teamData.teamTID;

        if (mSetInfo.teamRoster == null)
        {
            mSetInfo.teamRoster = new Roster();
        }

        if (mSetInfo.teamRoster != null)
        {
            // Cleanup empties the reused roster, so the new team replaces the previous one.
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
                // Each skillTIDs index is the attribute slot; values of zero or below are skipped.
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

        if (null != ui_MainTop) {
            ui_MainTop.Apply( mSetInfo.mainTab );
        }

        if (null != ui_MainList) {
            ui_MainList.Apply(mSetInfo, false);
        }
    }

    /// <summary>
    /// The pending source and destination are cleared so a pick from the previous team cannot carry
    /// into the new roster.
    /// </summary>
    private void OnSelectTeam(ChampionshipSetUpTeamData teamData)
    {
        this.teamData = teamData;

        if (null != mSetInfo)
        {
            mSetInfo.changeSrcPlayer = null;
            mSetInfo.changeDstPlayer = null;
        }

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

    private void OnMainTabChange(LineupUI.MainTab mainTab)
    {
        if (mSetInfo == null)
        {
            return;
        }

        // Reselecting the current tab does nothing and keeps any pending selection.
        if (mSetInfo.mainTab == mainTab)
        {
            return;
        }

        mSetInfo.mainTab = mainTab;

        mSetInfo.changeSrcPlayer = null;
        mSetInfo.changeDstPlayer = null;

        if (ui_MainList != null)
        {
            ui_MainList.Apply(mSetInfo, true);
        }
    }

    /// <summary>
    /// Cycles the pending pair. Tapping A sets source A, then tapping B sets destination B. Tapping
    /// A again moves B up to source, tapping the destination clears it, and tapping any other card
    /// replaces the destination. Taps are ignored in view mode.
    /// </summary>
    private void OnSelectPlayer(PlayerBase playerBase)
    {
        if (mSetInfo.isViewMode) {
            return;
        }

        if (null == mSetInfo.changeSrcPlayer) {
            mSetInfo.changeSrcPlayer = playerBase;
        } else if (mSetInfo.changeSrcPlayer.cardUID == playerBase.cardUID) {
            mSetInfo.changeSrcPlayer = null;

            if (null != mSetInfo.changeDstPlayer) {
                mSetInfo.changeSrcPlayer = mSetInfo.changeDstPlayer;
                mSetInfo.changeDstPlayer = null;
            }
        } else if (null != mSetInfo.changeDstPlayer && mSetInfo.changeDstPlayer.cardUID == playerBase.cardUID) {
            mSetInfo.changeDstPlayer = null;
        } else {
            mSetInfo.changeDstPlayer = playerBase;
        }

        if (null != ui_MainList) {
            ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);
        }
        OnFinishSelected();
    }

    /// <summary>
    /// Opens the change dialog only when both players are picked, passing the roster, team TID and
    /// callbacks through changeInfo.
    /// </summary>
    private void OnFinishSelected()
    {
        if (null != mSetInfo.changeSrcPlayer && null != mSetInfo.changeDstPlayer) {
            mSetInfo.changeInfo.teamRoster = mSetInfo.teamRoster;
            mSetInfo.changeInfo.onSwapPlayer = this.OnSwapPlayer;
            mSetInfo.changeInfo.onSwapPosition = this.OnSwapPosition;
            mSetInfo.changeInfo.onRefresh = this.OnResetSelected;
            mSetInfo.changeInfo.teamTID = mSetInfo.teamTID;
            LineupChangeUI.Open (mSetInfo.changeInfo);
        }
    }

    /// <summary>
    /// Called back from the change dialog: clears the pair and the filter, then redraws the list,
    /// passing isChanged through.
    /// </summary>
    private void OnResetSelected(bool isChanged) {
        mSetInfo.changeSrcPlayer = null;
        mSetInfo.changeDstPlayer = null;
        mSetInfo.currentFilter         = 0;

        if (null != ui_MainList) {
            ui_MainList.SetSelectCard(0, 0);
        }

        if (null != ui_MainList) {
            ui_MainList.SetSelectCard(0, 0);

            if (isChanged) {
                ui_MainList.Apply(mSetInfo, true);
            } else {
                ui_MainList.Apply(mSetInfo, false);
            }
        }
    }

    /// <summary>
    /// A long press starts a new pair with only a source, so OnFinishSelected does not open the
    /// dialog yet.
    /// </summary>
    private void OnLongPressPlayer(PlayerBase playerBase)
    {
        if (mSetInfo.isViewMode) {
            return;
        }

        mSetInfo.changeSrcPlayer = playerBase;
        mSetInfo.changeDstPlayer = null;

        if (null != ui_MainList) {
            ui_MainList.SetSelectCard(srcUniqueID, dstUniqueID);
        }
        OnFinishSelected();
    }

    /// <summary>
    /// Forwards a swap from the change dialog to the public listener; without a listener the swap
    /// is dropped.
    /// </summary>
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

    /// <summary>
    /// Reports the current team TID and roster; nothing happens when no listener is set.
    /// </summary>
    public void OnRButtonAction()
    {
        if (onRosterComplete == null) 
        {
            return;
        }

        onRosterComplete(mSetInfo.teamTID, mSetInfo.teamRoster);
    }
}
