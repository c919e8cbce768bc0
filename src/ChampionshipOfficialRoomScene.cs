/*
 * Runs the official championship room sub-scene. Enter shows the room UI, connects its callbacks,
 * sets the official championship game mode and asks the server to enter the room. Execute then
 * polls the room state on each frame, but only while no entry request is pending; it refreshes the
 * UI when the state changes and asks to enter again when the room timer runs out. ApplyUI clears
 * the pending flag and applies the reply to the UI. Button presses are sent to tryout or
 * tournament requests according to the championship state.
 */
using UnityEngine;

public class ChampionshipOfficialRoomScene : ChampionshipSubScene, IScene
{
    /// <summary>
    /// True while an official-enter request is pending. Only ApplyUI clears it, so each timer
    /// expiry sends one request per reply.
    /// </summary>
    bool isSend;

    // ------------------------------ 기본 --------------------------------
    #region 기본
    public ChampionshipOfficialRoomSceneUI subSceneUI { get; private set; }
    public ChampionshipOfficialRoomScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type,
                                         bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }
    #endregion


    // ------------------------------ Scene --------------------------------
    #region Scene

    public override void Enter()
    {
        base.Enter();
        Initialize();
        // Key 3 matches RefreshUI.Remove(3) in Exit, so the two must change together.
        RefreshUI.Add(RefershAction, 3);
    }
    public override void Execute()
    {
        base.Execute();

        // While a request is pending, neither the state poll nor the timer check runs.
        if (isSend)
            return;

        if (champMgr.roomInfo.UpdateRoomState())
            subSceneUI.Refresh();

        if (champMgr.roomInfo.remainTimer.isExpire)
        {
            // 시간 만료시
            isSend = true;
            sceneProtocol.OnSend_R_CHAMP_OFFICIAL_ENTER();
        }
    }

    public override void Exit()
    {
        RefreshUI.Remove(3);

        // The scene-out notice is sent only while the championship server is connected.
        if (NetworkManager.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER))
            sceneProtocol.OnSend_N_CHAMP_SCENE_OUT();

        if (subSceneUI != null)
        {
            sceneUI.InactiveSubSceneUI<ChampionshipOfficialRoomSceneUI>(ChampionshipSceneUI.UIType.OfficialRoom);
            // Clearing subSceneUI after hiding it turns ApplyUI's null check into a no-op once the
            // scene has exited.
            subSceneUI = null;
        }
        base.Exit();
    }
    public override bool Back()
    {
        // Clears the room-entered flag before returning to the official lobby.
        champMgr.joinInfo.isRoomEnter = false;
        
        scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialLobby);
        return true;
    }
    public override void Adjust()
    {
        base.Adjust();
    }

    #endregion


    // ------------------------------ Main Top --------------------------------
    #region Main Top

    public bool OnBack()
    {
        return Back();
    }

    public bool OnMove(int subScene, int subTab)
    {
        // Always declines moves requested from the main top bar.
        return false;
    }

    #endregion

    // ------------------------------ Channel Done --------------------------------
    #region Channel Done

    // 대회 방 리프레시
    public void ApplyUI()
    {
        // Clears the pending flag so Execute resumes polling and the timer can trigger a new
        // request.
        isSend = false;
        if (null != subSceneUI)
            subSceneUI.Apply();
    }


    void RefershAction()
    {
        subSceneUI.Refresh();
    }
    #endregion


    // ------------------------------ Main --------------------------------
    #region Main
    private bool Initialize()
    {
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialRoomSceneUI>(ChampionshipSceneUI.UIType.OfficialRoom, false);
        // Callbacks are connected only when the UI was found, but the top bar, the game mode and
        // the entry request below still run either way.
        if (null != subSceneUI)
        {
            subSceneUI.onButtonAction = OnButtonAction;
            subSceneUI.onLineupManage = OnOpenLineupChange;
            subSceneUI.onUserDetail = OnOpenUserDetail;
 
            subSceneUI.onReqMyRankList = OnReqMyRankList;
            subSceneUI.onReqTopRankList = OnReqTopRankList;

            subSceneUI.onCheatTool = OnCheatTool;
            subSceneUI.onRoomExit = OnRoomExit;
           

        }

        sceneUI.SetActive(true, 10);
        MainTopUI.Active(951023, OnBackInScene);

        champMgr.matchMgr.ApplyGameMode(Match.GameMode.Championship, Match.GameSubMode.Championship_Official);

        sceneProtocol.OnSend_R_CHAMP_OFFICIAL_ENTER();
        // The flag is set right after the first entry request, so Execute waits for ApplyUI before
        // polling.
        isSend = true;
        return true;
    }




    void OnBackInScene()
    {
        Back();
    }

    void OnOpenHelpPopup()
    {
        ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();

        setInfo.startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule;
        ChampionshipOfficialHelpBoxUI.Open(setInfo);
    }

    void OnOpenRewardConfirmPopup()
    {
        ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();

        ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
    }
    void OnOpenUserDetail(int accountID)
    {
        sceneProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(accountID);
    }

    void OnOpenLineupChange()
    {
        scene.OnLineupPopup();
    }

    void OnReqMyRankList()
    {
        // Both rank requests send the tryout UID and the same view count from the define table;
        // only the protocol message differs.
        int myUid = champMgr.roomInfo.tryout.UID;
        int viewCount = ChampionshipDefineTBL.GetData(ChampionshipDefineData.OfficialPreListMax);

        sceneProtocol.OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_MY(myUid, viewCount);
    }

    void OnCheatTool()
    {
        ChampionshipCustomCheatBoxUI.Open();
    }

    void OnReqTopRankList()
    {
        int myUid = champMgr.roomInfo.tryout.UID;
        int viewCount = ChampionshipDefineTBL.GetData(ChampionshipDefineData.OfficialPreListMax);

        sceneProtocol.OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_TOP(myUid, viewCount);
    }

    private void OnButtonAction()
    {
        // The current championship state picks the action; End and any state not listed do
        // nothing.
        switch (champMgr.roomInfo.champState)
        {
            case Championship.ChampState.Tryout:
                OnTryoutMatchStart();
                break;

            case Championship.ChampState.TryoutReward:
                OnTryoutReward();
                break;

            case Championship.ChampState.Tournament:
                OnTournamentMatchStart();
                break;

            case Championship.ChampState.Reward:
                OnTournamentReward();
                break;
            case Championship.ChampState.End:
                break;
        }



    }



    void OnTryoutMatchStart()
    {
        champMgr.matchMgr.ApplyGameMode(Match.GameMode.Championship, Match.GameSubMode.Championship_Official);
        // A tryout match has no round: the result shows no round message of a tournament played before.
        champMgr.currMatch = null;

        // If a tryout match is still running, OK resumes it and Cancel does nothing; otherwise the
        // user joins the tryout queue.
        if (champMgr.roomInfo.tryout.isMatchPlaying)
        {
            MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) =>
            {
                if (msgID == MsgID.Cancel)
                    return;

                sceneProtocol.OnSend_R_CHAMP_PRELIMINARY_MATCH_CONTINUE();
            }, Manage.Utility.GetStringFormat(950074), Manage.Utility.GetStringFormat(950073));


            return;
        }

        sceneProtocol.OnSend_R_CHAMP_PRELIMINARY_Q_JOIN();
    }

    void OnTryoutReward()
    {
        sceneProtocol.OnSend_R_CHAMP_PRELIMINARY_RESULT();
    }

    void OnTournamentMatchStart()
    {
        // Looks up the user's match for the current round by seed number; with no match it logs,
        // pauses the editor and sends nothing.
        Championship.RoundMatch roundMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.roomInfo.roundNo);
        if (roundMatch == null)
        {
            Debug.LogError("!!---- ERROR ----!!");
            Debug.Break();
            return;
        }

        // In PlayReady the value is the opposite of the stored flag, so a stored false sends true;
        // PlaySingle and PlayBlock always send true; any other room state sends false. The stored
        // flag is reset to false before the request either way.
        bool isReady = false;

        switch (champMgr.roomInfo.roomState)
        {
            case Championship.RoomState.PlayReady:
                isReady = !champMgr.userInfo.isReady;
                break;
            
            case Championship.RoomState.PlaySingle:
                isReady = true;
                break;

            case Championship.RoomState.PlayBlock:
                isReady = true;
                break;
        }

        champMgr.userInfo.isReady = false;
        champMgr.matchMgr.ApplyGameMode(Match.GameMode.Championship, Match.GameSubMode.Championship_Official);

        // Wait starts the match, Playing asks before continuing with the same ready value, and End
        // only shows message 950075.
        switch (roundMatch.matchState)
        {
            case Championship.MatchState.Wait:
                sceneProtocol.OnSend_R_CHAMP_MATCH_START(isReady);
                break;

            case Championship.MatchState.Playing:
                MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) =>
                {
                    if (msgID == MsgID.Cancel)
                        return;

                    sceneProtocol.OnSend_R_CHAMP_MATCH_CONTINUE(isReady);
                }, Manage.Utility.GetStringFormat(950074), Manage.Utility.GetStringFormat(950073));
                break;

            case Championship.MatchState.End:
                MessageBoxUI.Open(MsgType.Ok, 950075);
                break;
        }
    }

    void OnTournamentReward()
    {
        sceneProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
    }

    void OnRoomExit()
    {
        // The quit request is sent only when the user confirms with OK.
        MessageBoxUI.Open(MsgType.OkCancel, (MsgID id) =>
        {
            if(id == MsgID.Ok)
            {
                sceneProtocol.OnSend_R_CHAMP_QUIT();
            }
           
        }, Manage.Utility.GetString(951051));
    }

    #endregion

}
