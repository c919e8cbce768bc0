/*
 * Runs the championship waiting-room sub-scene. Enter activates its UI, connects the UI's
 * callbacks to the handlers here, sets the game mode and requests room data, then registers
 * RefershAction for periodic refresh under key 3, which Exit removes. Execute polls the room state
 * each frame and refreshes the UI when it changes, unless isExpireTime is set. The handlers mostly
 * turn button presses into championship server requests through sceneProtocol, or open popups. The
 * match button's request depends on the championship state, the room state and the player's match
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using Match;

/** 챔피온쉽 대기실 */
public class ChampionshipCustomRoomScene : ChampionshipSubScene, IScene
{
    #region Properties

    public ChampionshipCustomRoomSceneUI subSceneUI { get; private set; }

    NetworkManager  netMgr  { get { return Singleton<NetworkManager>.Inst; } }

    /// <summary>
    /// 유효시간 만료 확인용
    /// </summary>
    public bool isExpireTime { get; set; }

    #endregion Properties

    #region Constructors
    public ChampionshipCustomRoomScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene)
        : base(_scene, _type, bRootScene, bBackScene)
    {
    }
    #endregion Constructors

    #region Override Ftn.

    public override void Enter()
    {
        base.Enter();
        Initialize();

        // Registered after Initialize because RefershAction may call subSceneUI.Refresh. Key 3
        // pairs with RefreshUI.Remove(3) in Exit.
        RefreshUI.Add(RefershAction, 3, 0);
    }

    public override void Execute()
    {
        // 유효시간 끝난 경우 처리 중단
        if (isExpireTime)
            return;

        base.Execute();

        // 현재 방의 상황에 변경이 있는지 확인한다
        if(champMgr.roomInfo.UpdateRoomState())
        {
            // The UI is redrawn only when UpdateRoomState reports a change, not every frame.
            subSceneUI.Refresh();
        }
    }

    public override void Exit()
    {
        RefreshUI.Remove(3);

        // The scene-out notice is sent only while the championship server connection is up.
        if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER))
            sceneProtocol.OnSend_N_CHAMP_SCENE_OUT();

        if (null != subSceneUI)
        {
            sceneUI.InactiveSubSceneUI<ChampionshipCustomRoomSceneUI>(ChampionshipSceneUI.UIType.CustomRoom);
            // Dropped so the next Enter fetches the UI again through Initialize.
            subSceneUI = null;
        }

        base.Exit();
    }

    public override bool Back()
    {
        // Players who joined through isCustomJoin leave to the main menu; everyone else returns to
        // the custom lobby. Back always reports the back action as handled.
        if (champMgr.isCustomJoin)
            AppScene.Load(SceneType.MainMenuScene, true);
        else
            scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, false);
        return true;
    }

    public override void Adjust()
    {
        base.Adjust();
    }

    public bool OnBack()
    {
        return false;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    #endregion Override Ftn.

    #region Public Ftn.

    bool Initialize()
    {
        // Handlers are wired only when the UI is found; the steps after this block run either way.
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomRoomSceneUI>(ChampionshipSceneUI.UIType.CustomRoom);
        if (null != subSceneUI)
        {
            subSceneUI.onUserDetail         = OnUserDetail;
            subSceneUI.onDetailRewardPopup  = OnDetailRewardPopup;
            subSceneUI.onRuleView           = OnDetailRulePopup;
            subSceneUI.onLineupPopup        = OnLineupPopup;
            subSceneUI.onSchedule           = OnSchedule;
            subSceneUI.onUserInvite         = OnUserInvite;         // 유저 초대 팝업
            subSceneUI.onCheatTool          = OnCheatTool;          // 챔피언쉽 테스트용 치트 도구
            subSceneUI.onMatchStart         = OnButtonAction;
            subSceneUI.onForceStart         = OnForceStart;
            subSceneUI.onRoomExit           = OnRoomExit;
        }

        sceneUI.SetActive(true, 10);
        MainTopUI.Active(950097);
        
        // 게임 모드 설정
        champMgr.matchMgr.ApplyGameMode(GameMode.Championship, GameSubMode.Championship_Custom);

        OnSendRoomInfo();
        // Always returns true, and Enter ignores the result.
        return true;
    }

    // 유저 상세 정보 요청
    void OnUserDetail(int accountID, int divisionNo)
    {
        // Only the account ID is sent; divisionNo is not used here.
        sceneProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(accountID);
    }

    void OnDetailRewardPopup()
    {
        scene.OnDetailReward();
    }

    void OnDetailRulePopup()
    {
        ChampionshipCustomHelpBoxUI.SetInfo setInfo = new ChampionshipCustomHelpBoxUI.SetInfo();
        // Each term is divided by 60 with integer division. For example, roundTime 1800,
        // playSingleTerm 600 and playBlockTerm 300 give maxTime 30, singlePlayTime 20 and
        // shutdownTime 25.
        int maxTime = champMgr.roomInfo.roundTime / 60;
        int singlePlayTime = champMgr.roomInfo.playSingleTerm / 60;
        int shutdownTime = champMgr.roomInfo.playBlockTerm / 60;
        setInfo.maxTime = maxTime;
        setInfo.singlePlayTime = maxTime - singlePlayTime;
        setInfo.shutdownTime = maxTime - shutdownTime;
        setInfo.currentPageType = ChampionshipCustomHelpBoxUI.PageType.BaseRule;
        ChampionshipCustomHelpBoxUI.Open(setInfo);
    }

    void OnLineupPopup()
    {
        scene.OnLineupPopup();
    }

    void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
        scene.OnSwapPlayer(roster, srcUID, srcRoster, dstUID, dstRoster);
    }

    void OnSchedule()
    {
        var setInfo = ChampionshipCustomScheduleBoxUI.GetSetInfo();
        if (setInfo != null)
        {
            setInfo.Reset();
            setInfo.onLineupView = OnLineupPopup;
            setInfo.onRewardView = OnDetailRewardPopup;
            setInfo.onRuleView = OnDetailRulePopup;
        }
        // The schedule box is opened even when GetSetInfo returns null.
        ChampionshipCustomScheduleBoxUI.Open(setInfo);
    }

    void OnButtonAction(bool isReady)
    {
        // Only the Tournament and Reward states do anything; in any other state the button has no
        // effect.
        switch(champMgr.roomInfo.champState)
        {
            // 토너먼트 진행 중 ( 1차, 8강 ~ 결승 )
            case global::Championship.ChampState.Tournament:
                // 상대방 정보 꺼내오기
                global::Championship.RoundMatch match = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.roomInfo.roundNo);
                // If no match exists for the player's seed and current round, this logs, pauses
                // the editor with Debug.Break, and returns without sending.
                if (match == null)
                {
                    Debug.LogError("!!---- ERROR ----!!");
                    Debug.Break();
                    return;
                }

                // 싱글 서버 기능 대체 처리
                switch (champMgr.roomInfo.roomState)
                {
                    case global::Championship.RoomState.PlaySingle:
                    case global::Championship.RoomState.PlayBlock:
                        // In these two room states, ready is forced to true whatever the button
                        // passed.
                        isReady = true;
                        break;
                }

                // The local ready flag is cleared and the game mode reapplied before any request
                // is sent.
                champMgr.userInfo.isReady = false;
                champMgr.matchMgr.ApplyGameMode(GameMode.Championship, GameSubMode.Championship_Custom);
                switch (match.matchState)
                {
                    // 아직 시작 안했다
                    case global::Championship.MatchState.Wait:
                        sceneProtocol.OnSend_R_CHAMP_MATCH_START(isReady);
                        break;
                    // 중단되어 있다
                    case global::Championship.MatchState.Playing:
                        // The continue request is sent only if the box is not cancelled, and it
                        // carries isReady after the override above.
                        MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
                        {
                            if (MsgID.Cancel == msgID)
                                return;

                            sceneProtocol.OnSend_R_CHAMP_MATCH_CONTINUE(isReady);
                        }, Manage.Utility.GetStringFormat(950074), Manage.Utility.GetStringFormat(950073));
                        break;
                    // 모두 끝났다
                    case global::Championship.MatchState.End:
                        // A finished match only shows a message; no request is sent.
                        MessageBoxUI.Open(MsgType.Ok, 950075);
                        break;
                }
                break;
            // 보상 수령
            case global::Championship.ChampState.Reward:
                sceneProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
                break;
        }
    }

    void OnForceStart()
    {
        // Uses the same shortfall rule as the reward panel: below minMemberCount, the start-time
        // reduction request is not sent.
        if(champMgr.roomInfo.memberCount < champMgr.roomInfo.minMemberCount)
        {
            // 멤버가 부족해서 시작할 수 없습니다
            MessageBoxUI.Open(MsgType.Ok, 950135);
            return;
        }

        sceneProtocol.OnSend_R_CHAMP_STARTTIME_REDUCTION();
    }

    void OnRoomExit()
    {
        MessageBoxUI.Open(MsgType.OkCancel, (id)=>
        {
            if (id == MsgID.Ok)
            {
                // The quit request is sent only on Ok.
                sceneProtocol.OnSend_R_CHAMP_QUIT();
            }
        }, Manage.Utility.GetString(951051));
    }

    public void OnCheatTool()
    {
        ChampionshipCustomCheatBoxUI.Open();
    }

    /// <summary>
    /// 유저 초대 이벤트 함수
    /// </summary>
    public void OnUserInvite()
    {
        FriendInviteBoxUI.SetInfo info = new FriendInviteBoxUI.SetInfo();
        // Opens the invite box on the friend tab, in championship invite mode.
        info.curMainTab = FriendInviteBoxUI.MainTab.Friend;
        info.inviteType = FriendInviteBoxUI.InviteType.Championship;
        FriendInviteBoxUI.Open(info);
    }

    /// <summary>
    /// 정기적으로 대기방 상태 갱신
    /// </summary>
    void RefershAction ()
    {
        // 선언식 대기방에 진입한 경우 재 선언해서 최신 정보를 갱신해준다
        if (champMgr.isCustomJoin)
            OnSendRoomInfo();
        else
            subSceneUI.Refresh();
    }

    /// <summary>
    /// 대기실 내부 정보를 갱신한다
    /// </summary>
    public void OnSendRoomInfo()
    {
        // NOTE.
        //  현재 챔피온쉽 서버와 연결 되어 있다면, 챔피온쉽 서버에 대한 정보를 요청한다
        //  연결되어 있지 않다면, 챔피온쉽 접속을 수행하도록 한다
        if (Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER))
        {
            sceneProtocol.OnSend_R_CHAMP_INFO();
        }
        else
        {
            // 챔피온쉽 서버 설정 정보 요청
            sceneProtocol.OnSend_R_CHAMP_SERVER_CONFIG();
        }
    }

    #endregion Public Ftn.
}
