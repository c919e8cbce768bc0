/*
 * Drives the player growth and training screen, which combines a lineup, a promote panel and a tab
 * bar. Init wires child events so that the player selected in the lineup drives the promote panel.
 * EXP-up, training, upgrade, move and tab events are forwarded to public actions for the owning
 * scene. Apply and Refresh_Point are registered with RefreshUI under keys 0 and 1, and Clear
 * removes both keys. Apply fills the lineup with the manager's preselected promote player, then
 * clears that selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MyClub;

// 成長, 훈련 화면.
public class MyClubPromoteTrainingSceneUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI unit_Strings;

    [SerializeField] private MyClubPromoteLineupUI uiLineup;

    [SerializeField] private PlayerDetailPromoteUI uiPromote;

    [SerializeField] private GameObject            go_TabRoot;     
    /// <summary>
    /// Loaded at runtime under go_TabRoot rather than assigned in the inspector.
    /// </summary>
    private MyClubSubTabUI                         uiTab;

    private bool                                   isExpireStaff;

    public Action<MyClubSubScene.Type>             onSelectTab;
    public Action<PlayerBase>                      onExpUp;
    public Action<PlayerBase, int, int, int>       onTraining;
    public Action<PlayerBase, int>                 onUpgrade; //강화
    public Action<MyClubSubScene.Type>             onClickMove;

    private MyClubManager myClubMgr
    {
        get
        {
            return Singleton<MyClubManager>.Inst;
        }
    }

    public override void Init()
    {
        base.Init();

        if ( null != uiLineup )
        {
            uiLineup.Init();
            uiLineup.onSelectPlayer = OnSelectPlayer;
            uiLineup.onChangeRoster = OnChangeRoster;
        }

        if ( null != uiPromote )
        {
            uiPromote.Init();
            uiPromote.onExpUp       = OnExpUp;
            uiPromote.onTraining    = OnTraining;
            uiPromote.onUpgrade     = OnUpgrade;
            uiPromote.onClickMove   = OnMove;
        }

        // Loads only when no tab exists yet, so a repeated Init reuses the one already loaded.
        if ( null == uiTab )
            uiTab = MyClubSubTabUI.Load( go_TabRoot, new UIResc("MyClub", "Contents/MyClubPromote", "MyClubPromoteSubTabUI") );
        if ( null != uiTab )
            uiTab.onClickTab = OnSelectTab;

        // The first number is the key that Clear passes to RefreshUI.Remove, so the two places
        // must stay in step.
        RefreshUI.Add( Apply, 0, 0 );
        RefreshUI.Add( Refresh_Point, 1, 0 );

        
        //남은시간
        Unit.UnitStringUI.Set( unit_Strings, (int)XD.MyClubScene.UNIT_STRING_ID.REMAIN_TIME,    930945 );
        //남은횟수
        Unit.UnitStringUI.Set( unit_Strings, (int)XD.MyClubScene.UNIT_STRING_ID.REMAIN_COUNT,   930946 );
        //포인트    
        Unit.UnitStringUI.Set( unit_Strings, (int)XD.MyClubScene.UNIT_STRING_ID.POINT,          931206 );

    }

    public override void Clear()
    {
        if ( null != uiLineup )
            uiLineup.Clear();

        if ( null != uiPromote )
            uiPromote.Clear();

        // Removes the same keys that were registered in Init.
        RefreshUI.Remove( 0 );
        RefreshUI.Remove( 1 );

        base.Clear();
    }

    public void Apply()
    {
        ApplyCards();

        RefreshTrainingUI( myClubMgr.promoteSelPlayer );

        ApplyTab();

        // The manager's promote selection is reset only after the lineup and panel have both used
        // it.
        myClubMgr.SetPromotePlayer( null );
    }

    public void Refresh()
    {
        List<PlayerBase> selList = null;
        if ( null != uiLineup )
        {
            // The selection is read before the lineup refreshes. With no lineup or an empty
            // selection, the panel receives null.
            selList = uiLineup.GetSelectList();

            uiLineup.Refresh();
        }

        // Only the first selected player drives the panel, even when several are selected.
        PlayerBase pBase = ( null != selList && 0 < selList.Count ) ? selList[0] : null;

        RefreshTrainingUI( pBase );
    }

    public void Refresh_Point()
    {
        // Reads the user's MyClubTP balance.
        long point = Singleton<UserInfo>.Inst.GetMoney( MoneyType.MyClubTP );
    }

    public void Refresh_ExpUp()
    {
        // Reuses Refresh, which rebuilds the panel from the current lineup selection.
        Refresh();//변경사항 없이 갱신처리.
    }

    //-----------------------------------------------------------------

    private void ApplyCards()
    {
        if ( null == uiLineup )
            return;

        uiLineup.Apply( myClubMgr.roster, myClubMgr.promoteSelPlayer, myClubMgr.promoteSelRosterType, false );
    }

    private void ApplyTab()
    {
        if ( null != uiTab )
        {
            uiTab.Apply( Utility.GetSubSceneTypeList( MyClubSubScene.Type.PromoteTraining ), MyClubSubScene.Type.PromoteTraining );
        }
    }

    private void RefreshTrainingUI( PlayerBase pBase )
    {
        if ( null != uiPromote )
        {
            uiPromote.Apply( pBase );
        }
    }

    private void OnSelectTab( MyClubSubScene.Type type )
    {
        if ( null != onSelectTab )
            onSelectTab( type );
    }

    private void OnSelectPlayer( List<PlayerBase> selPlayers )
    {
        PlayerBase pBase = ( null != selPlayers && 0 < selPlayers.Count ) ? selPlayers[0] : null;

        RefreshTrainingUI( pBase );
    }

    private void OnChangeRoster()
    {
        // A roster change empties the panel by passing null instead of keeping a player from the
        // old roster.
        RefreshTrainingUI( null );
    }

    private void OnExpUp( PlayerBase pBase )
    {
        // Each forwarder checks its action for null, so an unassigned action makes the event a
        // no-op.
        if ( null != onExpUp )
            onExpUp( pBase );
    }

    private void OnTraining( PlayerBase pBase, int type, int stat, int detailStat )
    {
        if ( null != onTraining )
            onTraining( pBase, type, stat, detailStat );
    }

    private void OnUpgrade( PlayerBase pBase, int type )
    {
        if ( null != onUpgrade )
            onUpgrade( pBase, type );
    }

    private void OnMove( MyClubSubScene.Type type )
    {
        if ( null != onClickMove )
            onClickMove( type );
    }
}
