/*
 * Controls the match room for a quick match against a friend. Enter fetches the vsFriend sub-scene
 * UI, hooks its Actions and the scene UI's onRefresh, then Apply either builds a fresh friend
 * setup or redraws an existing rematch. Team, pitcher, uniform and game setting changes are sent
 * through sceneProtocol while matchInfo.isAblePlay is set, and are otherwise applied locally and
 * redrawn. When onRefresh fires, OnRefreshRoom redraws the room and starts the countdown once all
 * players are ready; when the countdown expires, a net play game starts. While all players are
 * ready, leaving and switching contents are blocked. Exit destroys a room that is still playable
 * but not fully ready, then clears the shared state.
 */
using System;
using UnityEngine;
using Match;

public class QuickMatchFriendScene : QuickMatchSubSceneX
{
    public QuickMatchFriendScene(QuickMatchSceneX root, Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {
    }
    /// <summary>
    /// Set in Enter and nulled in Exit. The public redraw methods return early while it is null.
    /// </summary>
    public QuickMatchFriendSceneUI subSceneUI { get; private set; }
    public override void Enter()
    {
        base.Enter();
        MainTopUI.Active(910231);
        subSceneUI = sceneUI.ActiveSubSceneUI<QuickMatchFriendSceneUI>(QuickMatchSceneUIX.UIType.vsFriend, true);
        if(null != subSceneUI)
        {
            subSceneUI.onSelectedAwayTeam = OnSelectedAwayTeam;
            subSceneUI.onSelectedHomeTeam = OnSelectedHomeTeam;
            subSceneUI.onClickAwayChangePitcher = OnClickAwayChangePitcher;
            subSceneUI.onClickHomeChangePitcher = OnClickHomeChangePitcher;
            // The lambda adapts the two-argument UI event to the inherited OnClickLineup, passing
            // Refresh as its third argument.
            subSceneUI.onClickLineup = (teamTID, isMyTeam) => OnClickLineup(teamTID, isMyTeam, Refresh);
            subSceneUI.onClickInvite = OnClickInvite;
            subSceneUI.onClickReady = OnClickReady;
            subSceneUI.onClickGameSetting = OnClickGameSetting;
            subSceneUI.onExpireStartCount = OnExpireStartCount;
            subSceneUI.onClickMatchRecord = ReqestMatchRecord;
            subSceneUI.onClickStatistic = OnClickStatistic;
            subSceneUI.onClickUniform = OnClickUniform;
            subSceneUI.onClickContents = OnClickContents;  
        }
        // Hooked before Apply and unhooked in Exit before the sub-scene UI is cleared.
        sceneUI.onRefresh = OnRefreshRoom;
        Apply();
    }
    public override void Execute()
    {
        base.Execute();
    }
    public override void Exit()
    {
        // The destroy request and the full Reset happen only for a playable room in which not all
        // players are ready. prepareInfo is cleared on every exit.
        if (quickMatchMgr.matchInfo.isAblePlay == true)
        {
            if (quickMatchMgr.prepareInfo.isAllReady == false)
            {
                sceneProtocol.OnSend_R_MATCHROOM_DESTROY();
                Reset();
            }
        }

        quickMatchMgr.prepareInfo.Clear();

        sceneUI.onRefresh = null;
        subSceneUI.Clear();
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<QuickMatchFriendSceneUI>(QuickMatchSceneUIX.UIType.vsFriend);
        base.Exit();
    }
    /// <summary>
    /// Returns true after showing a message while all players are ready, which keeps the player in
    /// the room during the countdown; otherwise it returns false.
    /// </summary>
    public override bool Back()
    {
        if (quickMatchMgr.prepareInfo.isAllReady == true)
        {
            MessageBoxUI.Open(MsgType.Ok, 920062);
            return true;
        }
        return false;
    }
    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene, false);
        return true;
    }
    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    /// <summary>
    /// Clears the friend, prepare and match info, then both teams of the match info.
    /// </summary>
    private void Reset()
    {
        quickMatchMgr.friendInfo.Clear();
        quickMatchMgr.prepareInfo.Clear();
        quickMatchMgr.matchInfo.Clear();
        quickMatchMgr.matchInfo.myTeam.Clear();
        quickMatchMgr.matchInfo.opTeam.Clear();
    }

    #region Main
    /// <summary>
    /// A fresh entry resets all state, sets up the start team and the vsFriend play mode, then
    /// draws. A rematch keeps the existing state, redraws it and stops any countdown.
    /// </summary>
    public void Apply()
    {
        if(null == subSceneUI)
        {
            return;
        }
        if(!quickMatchMgr.matchInfo.isRematch)
        {
            Reset();    
            quickMatchMgr.matchInfo.SettingStartTeam(QuickMatch.Mode.vsFriend);            
            quickMatchMgr.matchInfo.SetPlayMode(QuickMatch.Mode.vsFriend);
            Apply_SubScene();
        }
        else
        {
            Refresh();
            Refresh_StartCount(false);
        }
    }

    public void Apply_SubScene()
    {        
        subSceneUI.Apply(quickMatchMgr.awayTeam, quickMatchMgr.homeTeam);
    }

    public void Refresh()
    {
        if (null == subSceneUI)
        {
            return;
        }

        // Passes both sides' ready flags and whether this player created the room, along with the
        // teams and match info.
        subSceneUI.Refresh(quickMatchMgr.awayTeam, quickMatchMgr.homeTeam, quickMatchMgr.matchInfo, quickMatchMgr.prepareInfo.isAwayReady, quickMatchMgr.prepareInfo.isHomeReady, quickMatchMgr.matchInfo.isCreater);
    }

    public void Refresh_GameSetting()
    {
        if (null == subSceneUI)
        {
            return;
        }

        subSceneUI.Refresh_GameSetting(quickMatchMgr.matchInfo.prevStadiumID, quickMatchMgr.matchInfo.weatherTID, quickMatchMgr.matchInfo.timeTID, quickMatchMgr.matchInfo.playRuleType, quickMatchMgr.matchInfo.isAblePlay, quickMatchMgr.matchInfo.isCreater);
    }
    
    /// <summary>
    /// The match room changed (the opponent entered, a side got ready): the room is redrawn and the
    /// start count runs once both sides are ready.
    /// </summary>
    private void OnRefreshRoom()
    {
        // Both sides' ready states are redrawn on every room change, home first and then away.
        // This handler only starts the countdown and never stops it.
        Refresh();
        Refresh_Ready(true);
        Refresh_Ready(false);
        if (quickMatchMgr.prepareInfo.isAllReady)
        {
            Refresh_StartCount(true);
        }
    }

    public void Refresh_Ready(bool isHome)
    {
        if (null == subSceneUI)
        {
            return;
        }

        if (isHome)
        {
            // The second argument tells the UI whether the player's own team is on that side; the
            // away branch does the same.
            subSceneUI.OnHomeReady(quickMatchMgr.prepareInfo.isHomeReady, quickMatchMgr.myTeam.isHome);
        }
        else
        {
            subSceneUI.OnAwayReady(quickMatchMgr.prepareInfo.isAwayReady, quickMatchMgr.myTeam.isAway);
        }
    }
    public void Refresh_StartCount(bool isStart)
    {
        if (null == subSceneUI)
        {
            return;
        }

        if (isStart)
        {
            // The back button is hidden when counting starts and is not shown again here when
            // counting stops.
            MainTopUI.HideBackButton();
        }

        subSceneUI.OnStartCount(isStart);
    }

    #endregion

    #region On Events
    /// <summary>
    /// Ignored unless the away side is the player's team. In a playable room the team is rebuilt
    /// locally and the player's whole team state is sent; no local redraw follows. Otherwise the
    /// view is redrawn at once.
    /// </summary>
    private void OnSelectedAwayTeam(int teamTID)
    {
        if (!quickMatchMgr.awayTeam.isMyTeam)
        {
            return;
        }
        
        if (quickMatchMgr.matchInfo.isAblePlay)
        {
            MakeTeam(teamTID, FieldType.Away);
            sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
        }
        else
        {
            MakeTeam(teamTID, FieldType.Away);
            Refresh();
        }       
    } 
    
    /// <summary>
    /// Mirrors OnSelectedAwayTeam for the home side.
    /// </summary>
    private void OnSelectedHomeTeam(int teamTID)
    {
        if (!quickMatchMgr.homeTeam.isMyTeam)
        {
            return;
        }

        if (quickMatchMgr.matchInfo.isAblePlay)
        {
            MakeTeam(teamTID, FieldType.Home);
            sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
        }
        else
        {
            MakeTeam(teamTID, FieldType.Home);
            Refresh();
        }
    }

    private void MakeTeam(int teamTID, FieldType type)
    {
        // The team is built with the current user's emblem and account name.
        quickMatchMgr.matchInfo.MakeTeamInfo(teamTID, Singleton<UserInfo>.Inst.emblemTID, Singleton<UserInfo>.Inst.accountName, type);       
    }

    private void OnClickAwayChangePitcher()
    {
        if (!quickMatchMgr.awayTeam.isMyTeam)
        {
            return;
        }

        // The first argument is false here and true in the home handler. The callback runs after
        // the change and either sends the player's team state or redraws locally.
        QuickMatch.Utility.OnPitcherChange(
            false,
            delegate()
            {
                if (quickMatchMgr.matchInfo.isAblePlay)
                {
                    sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
                }
                else
                {
                    Refresh();
                }
            }
        );
    }
    private void OnClickHomeChangePitcher()
    {
        if (!quickMatchMgr.homeTeam.isMyTeam)
        {
            return;
        }

        QuickMatch.Utility.OnPitcherChange(
            true,
            delegate()
            {
                if (quickMatchMgr.matchInfo.isAblePlay)
                {
                    sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
                }
                else
                {
                    Refresh();
                }
            }
        );
    }

    /// <summary>
    /// In a playable room, an option ID missing from PlayTypeSettingTBL sends nothing. Otherwise
    /// the converted inning value is sent as a byte along with the stadium, weather and time.
    /// Outside a playable room the manager is updated and the panel redrawn, with false as the last
    /// argument.
    /// </summary>
    private void OnClickGameSetting()
    {
        QuickMatchSettingUI.Open(
            delegate(int stadiumTID, int playTypeOptionTID, int weatherTID, int timeTID)
            {
                if (quickMatchMgr.matchInfo.isAblePlay)
                {
                    PlayTypeSettingData data = PlayTypeSettingTBL.GetData(playTypeOptionTID);
                    if (null == data)
                    {
                        return;
                    }
                    sceneProtocol.OnSend_R_MATCHROOM_GAME_CHANGE((byte)PlayTypeSettingTBL.ConvertInning(data.playRuleType), stadiumTID, weatherTID, timeTID);
                }
                else
                {
                    quickMatchMgr.Refresh(playTypeOptionTID, stadiumTID, weatherTID, timeTID);
                    subSceneUI.Refresh_GameSetting(stadiumTID, weatherTID, timeTID, quickMatchMgr.matchInfo.playRuleType, quickMatchMgr.matchInfo.isAblePlay, false);
                }
            }
        );
    }

    private void OnClickInvite()
    {
        // The invite box opens as a quick match invite on the friend tab.
        FriendInviteBoxUI.SetInfo info = new FriendInviteBoxUI.SetInfo();
        if(null != info)
        {
            info.Reset();
            info.inviteType = FriendInviteBoxUI.InviteType.QuickMatch;
            info.curMainTab = FriendInviteBoxUI.MainTab.Friend;
            FriendInviteBoxUI.Open(info);
        }
    }
    
    private void OnExpireStartCount()
    {
        // Starts the game as Quick_Friend using net play.
        QuickMatch.Utility.OnGameStart(GameSubMode.Quick_Friend, PlayModuleType.NetPlay);
        return;
    }

    /// <summary>
    /// Toggles the player's ready state: 0 is sent when the team is already ready, 1 when it is
    /// not. Once all players are ready, clicks are ignored.
    /// </summary>
    private void OnClickReady()
    {
        if (quickMatchMgr.prepareInfo.isAllReady)
        {
            return;
        }

        sceneProtocol.OnSend_R_MATCHROOM_READY(quickMatchMgr.isMyTeamReady ? (byte)0 : (byte)1);
    }

    private void OnClickStatistic()
    {
        sceneProtocol.OnSend_R_QUICKMATCH_STATISTICS();
    }

    private void OnClickUniform()
    {
        // The uniform cannot be changed once the player's team is ready.
        if(quickMatchMgr.isMyTeamReady)
        {
            MessageBoxUI.Open(MsgType.Ok, 920064);
            return;
        }
        QuickMatchUniformUI.Open(
            delegate (int uniformTID)
            {
                // In a playable room the new uniform is only sent, with the team's other current
                // values; it is stored locally only when the room is not playable.
                if (quickMatchMgr.matchInfo.isAblePlay)
                {
                    sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.myTeam.teamTID, uniformTID , quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
                }
                else
                {
                    quickMatchMgr.myTeam.uniformTID = uniformTID;
                }
            }
        );
    }

    /// <summary>
    /// Shows the same message as Back while all players are ready, and switches sub-scenes only
    /// otherwise.
    /// </summary>
    private void OnClickContents(Type type)
    {
        if (quickMatchMgr.prepareInfo.isAllReady)
        {
            MessageBoxUI.Open(MsgType.Ok, 920062);
        }
        else
        {
            scene.ChangeSubScene(type, false);
        }
    }
    #endregion
}
