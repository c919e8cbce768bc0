/*
 * Handles the client side of championship networking while the championship scene is active.
 * Initialize binds the protocol to that scene and registers three receive callbacks, one per
 * packet-type family. Each callback switches on the packet type. Unmatched types in the first two
 * families are passed on to GlobalProtocol. Outgoing requests are thin wrappers over GProtocol,
 * and most receive handlers follow one path: let GProtocol parse the packet into a Result, update
 * whichever championship sub-scene or box is currently shown, and on failure show the server's
 * message in a message box.
 */
using Net;
using System;
using UnityEngine;

//==============================================================================
//==============================================================================
public class ChampionshipSceneProtocol : IProtocol
{
    /// <summary>
    /// Set only by Initialize. Every property below dereferences it, so no handler may run before
    /// Initialize has succeeded.
    /// </summary>
    ChampionshipScene   scene       { get; set; }
    /// <summary>
    /// Read through the scene on every access rather than cached, so it follows whatever UI object
    /// the scene holds at that moment.
    /// </summary>
    ChampionshipSceneUI sceneUI     { get { return scene.sceneUI; } }
    /// <summary>
    /// The sub-scene manager whose currentScene and currentObject drive all the typed sub-scene
    /// getters below.
    /// </summary>
    ChampionshipSceneManager sceneMgr     { get { return scene.sceneMgr; } }
    /// <summary>
    /// Network and championship managers are process-wide singletons fetched on each use; the
    /// handlers read and reset shared join and room state through champMgr.
    /// </summary>
    NetworkManager      netMgr      { get { return Singleton<NetworkManager>.Inst; } }
    ChampionshipManager champMgr    { get { return Singleton<ChampionshipManager>.Inst; } }

    /// <summary>
    /// Each getter yields the current sub-scene object only when the manager's current type
    /// matches, otherwise null. Since currentScene holds one type at a time, at most one of these
    /// getters is non-null at any moment. Handlers use a null result to mean "that screen is not
    /// open now" and then skip the UI update.
    /// </summary>
    ChampionshipCustomLobbyScene     customLobbyScene           { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.CustomLobby     ? sceneMgr.currentObject as ChampionshipCustomLobbyScene     : null; } }
    /// <summary>
    /// Matches the enum member spelled CustompRoom; the `as` cast also yields null if the current
    /// object is not of this class.
    /// </summary>
    ChampionshipCustomRoomScene      customRoomScene            { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.CustompRoom     ? sceneMgr.currentObject as ChampionshipCustomRoomScene      : null; } }
    /// <summary>
    /// Matches the CustomResult sub-scene type.
    /// </summary>
    ChampionshipCustomResultScene    champResScene              { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.CustomResult    ? sceneMgr.currentObject as ChampionshipCustomResultScene    : null; } }
    /// <summary>
    /// Used by the tournament-end handler to decide whether champion info must be requested again.
    /// </summary>
    ChampionshipCustomMatchResultScene champMatchResScene       { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.CustomMatchResult   ? sceneMgr.currentObject as ChampionshipCustomMatchResultScene : null; } }
    /// <summary>
    /// Non-null only while the official lobby is the current sub-scene; used to apply official info
    /// and refresh after an official join.
    /// </summary>
    ChampionshipOfficialLobbyScene   officialLobbyScene         { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.OfficialLobby  ? sceneMgr.currentObject as ChampionshipOfficialLobbyScene  : null; } }
    /// <summary>
    /// Non-null only while the official room is the current sub-scene; most official handlers
    /// refresh through it.
    /// </summary>
    ChampionshipOfficialRoomScene    officialRoomScene          { get { return sceneMgr.currentScene == ChampionshipSubScene.Type.OfficialRoom   ? sceneMgr.currentObject as ChampionshipOfficialRoomScene   : null; } }
    
    //==============================================================================
    //==============================================================================
    void Log        (string logMsg)  { Debug.LogFormat       ("[EventMode >> Protocol] {0}", logMsg); }
    /// <summary>
    /// All three helpers add the same prefix, so this class's output can be filtered in the Unity
    /// console. In the shown code only LogError is called, from Initialize.
    /// </summary>
    void LogWarning (string logMsg)  { Debug.LogWarningFormat("[EventMode >> Protocol] {0}", logMsg); }
    void LogError   (string logMsg)  { Debug.LogErrorFormat  ("[EventMode >> Protocol] {0}", logMsg); }

    //==============================================================================
    //==============================================================================
    public bool Initialize(IScene obj) {
        // The `as` cast yields null for any scene that is not a ChampionshipScene, and that case
        // is rejected just below.
        scene = obj as ChampionshipScene;
        if (null == scene) {
            // On this failure path the method returns before any callback is registered, so
            // packets keep going to whatever handlers were registered before.
            LogError("ChampionshipScene object failed at protocol");
            return false;
        }
        
        // One callback per packet-type enum: PROTOCOL_TYPE, PROTOCOL_TYPE_CHX and
        // PROTOCOL_TYPE_AX. The manager passes each incoming packet to the callback whose enum
        // matches.
        netMgr.RegistRecvCallback(OnRecvMessage);
        netMgr.RegistRecvCallback(OnRecvMessageChx);
        netMgr.RegistRecvCallback(OnRecvMessageAx);
        return true;
    }

    //==============================================================================
    //==============================================================================
    public void Destroy() {
        // Registers GlobalProtocol's three handlers through the same call used in Initialize, so
        // packets of all three families go back to the general handlers when the championship
        // scene is torn down.
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageChx);
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageAx);
    }

    //==============================================================================
    //==============================================================================
    public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader) {
        // Dispatch for the main packet family. Matching types go to this class's handlers. The
        // default branch forwards everything else to GlobalProtocol, so general packets are still
        // handled while this scene is active.
        switch (pType) {
            case PROTOCOL_TYPE.A_CHAMP_LOBBY_INFO:              OnRecv_A_CHAMP_LOBBY_INFO(reader);      break;
            case PROTOCOL_TYPE.A_CHAMP_JOININFO:                OnRecv_A_CHAMP_JOININFO(reader);        break;
            case PROTOCOL_TYPE.A_CHAMP_JOININFO_MEMBER:         OnRecv_A_CHAMP_JOININFO_MEMBER(reader);        break;
            case PROTOCOL_TYPE.A_CHAMP_SERVER_CONFIG:           OnRecv_A_CHAMP_SERVER_CONFIG(reader);        break;
            case PROTOCOL_TYPE.A_CHAMP_DEFAULT_LIST:            OnRecv_A_CHAMP_DEFAULT_LIST(reader);    break;
            case PROTOCOL_TYPE.A_CHAMP_SEARCH:                  OnRecv_A_CHAMP_SEARCH(reader);          break;
            case PROTOCOL_TYPE.A_CHAMP_CREATE:                  OnRecv_A_CHAMP_CREATE(reader);          break;
            case PROTOCOL_TYPE.A_CHAMP_JOIN:                    OnRecv_A_CHAMP_JOIN(reader);            break;
            case PROTOCOL_TYPE.A_CHAMP_LINEUP_UPDATE:           OnRecv_A_CHAMP_LINEUP_UPDATE(reader);   break;
            case PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO:        OnRecv_A_CHAMP_USER_LINEUP_INFO(reader);        break;
            case PROTOCOL_TYPE.A_CHAMP_LINEUP_POSITION_SWAP:    OnRecv_A_CHAMP_LINEUP_POSITION_SWAP(reader);    break;
            case PROTOCOL_TYPE.A_CHAMP_LINEUP_SWAP:             OnRecv_A_CHAMP_LINEUP_SWAP(reader);        break;
            case PROTOCOL_TYPE.A_CHAMP_OFFICIAL_INFO:           OnRecv_A_CHAMP_OFFICIAL_INFO(reader);   break;
            // An event packet of the main family that opens the same end-result box as the
            // champ-family reward answer.
            case PROTOCOL_TYPE.E_CHAMP_TOURNAMENT_REWARD_EX:    OnRecv_E_CHAMP_TOURNAMENT_REWARD_EX(reader);   break;
            case PROTOCOL_TYPE.A_CHAMP_OFFICIAL_JOIN:           OnRecv_A_CHAMP_OFFICIAL_JOIN(reader);   break;
            case PROTOCOL_TYPE.A_CHAMP_OFFICIAL_ENTER:          OnRecv_A_CHAMP_OFFICIAL_ENTER(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_OFFICIAL_REWARD_INFO:    OnRecv_A_CHAMP_OFFICIAL_REWARD_INFO(reader);   break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO:        OnRecv_A_CHAMP_PRELIMINARY_INFO(reader);   break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_RESULT:      OnRecv_A_CHAMP_PRELIMINARY_RESULT(reader);   break;
            case PROTOCOL_TYPE.E_CHAMP_PRELIMINARY_RESULT:      OnRecv_E_CHAMP_PRELIMINARY_RESULT(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO_RANK_TOP:OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_TOP(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_INFO_RANK_MY: OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_MY(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_Q_JOIN:      OnRecv_A_CHAMP_PRELIMINARY_Q_JOIN(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_Q_CANCEL:    OnRecv_A_CHAMP_PRELIMINARY_Q_CANCEL(reader);  break;
            // The general matching event is routed to the preliminary (regional) handler while
            // this scene owns the main family.
            case PROTOCOL_TYPE.E_MATCH_MATCHING:                OnRecv_E_MATCH_MATCHING_PRELIMINARY(reader);  break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_MATCH_CONTINUE:OnRecv_A_CHAMP_PRELIMINARY_MATCH_CONTINUE(reader);  break;
            case PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP:  OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP(reader);  break;
            case PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY: OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY(reader); break;
            case PROTOCOL_TYPE.A_CHAMP_PRELIMINARY_MATCH_COUNT: OnRecv_A_CHAMP_PRELIMINARY_MATCH_COUNT(reader); break;
            case PROTOCOL_TYPE.E_CHAMP_OFFICIAL_TOURNAMENT_START:OnRecv_E_CHAMP_OFFICIAL_TOURNAMENT_START(reader); break;
            default:
                // Needed so that moving a packet type out of this switch does not drop it; it
                // falls through to the global handling instead.
                GlobalProtocol.OnRecvMessage(pType, reader);
                break;
        }
    }

    //==============================================================================
    //==============================================================================
    public void OnRecvMessageChx(PROTOCOL_TYPE_CHX pType, PacketRead reader) {
        // Every packet of this family is logged by type before dispatch, including those forwarded
        // to GlobalProtocol.
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType);
        switch (pType)
        {
            case PROTOCOL_TYPE_CHX.A_USER_JOIN:                     OnRecv_A_USER_JOIN_CHAMP(reader);               break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_JOIN:                    OnRecv_E_CHAMP_JOIN(reader);                    break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_INFO:                    OnRecv_A_CHAMP_INFO(reader);                    break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_STARTTIME_REDUCTION:     OnRecv_A_CHAMP_STARTTIME_REDUCTION(reader);     break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_STARTTIME_REDUCTION:     OnRecv_E_CHAMP_STARTTIME_REDUCTION(reader);     break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_QUIT:                    OnRecv_A_CHAMP_QUIT(reader);                    break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_QUIT:                    OnRecv_E_CHAMP_QUIT(reader);                    break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_START:        OnRecv_E_CHAMP_TOURNAMENT_START(reader);        break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_UPDATE:       OnRecv_E_CHAMP_TOURNAMENT_UPDATE(reader);       break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_END:          OnRecv_E_CHAMP_TOURNAMENT_END(reader);          break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_TOURNAMENT_REWARD:       OnRecv_A_CHAMP_TOURNAMENT_REWARD(reader);       break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_CANCEL:                  OnRecv_E_CHAMP_CANCEL(reader);                  break;
            // The invite answer is handled by a method named OnSend_A_CHAMP_INVITE; despite the
            // prefix it parses a received reader.
            case PROTOCOL_TYPE_CHX.A_CHAMP_INVITE:                  OnSend_A_CHAMP_INVITE(reader);                  break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_TEST:                    OnRecv_A_CHAMP_TEST(reader);                    break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START:             OnRecv_A_CHAMP_MATCH_START(reader);             break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_CHAMGE_READY_STATE:      OnRecv_E_CHAMP_CHAMGE_READY_STATE(reader);      break;
            case PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_CONTINUE:          OnRecv_A_CHAMP_MATCH_CONTINUE(reader);          break;
            case PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP:          OnRecv_E_MATCH_MATCHING_CHAMP(reader);          break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_MATCH_RESULT:            OnRecv_E_CHAMP_MATCH_RESULT(reader);            break;
            case PROTOCOL_TYPE_CHX.E_CHAMP_INVITE_FAIL:             OnRecv_E_CHAMP_INVITE_FAIL(reader);             break;
            default:
                // Same fallback as the main family: unknown champ-family packets go to
                // GlobalProtocol.
                GlobalProtocol.OnRecvMessageChx(pType, reader);
                break;
        }
    }

    //==============================================================================
    //==============================================================================
    public void OnRecvMessageAx(PROTOCOL_TYPE_AX pType, PacketRead reader) {
        // Logs with the same prefix as the champ family, so both families look alike in the
        // console.
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType);
        switch (pType)
        {
            // There is no default branch here, so any other packet type of this family is ignored
            // while this callback is registered.
            case PROTOCOL_TYPE_AX.A_USER_JOIN:              OnRecv_A_USER_JOIN_CHAMPMATCH(reader);      break;
            case PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER: OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(reader);      break;
            case PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT:      OnRecv_E_MATCH_GAME_RESULT_CHAMP(reader);   break;
        }
    }     

    //==============================================================================
    //==============================================================================
    // 로비정보
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_LOBBY_INFO() {
        // Request for lobby info; the answer comes back through OnRecv_A_CHAMP_LOBBY_INFO.
        GProtocol.OnSend_R_CHAMP_LOBBY_INFO();
    }
    void OnRecv_A_CHAMP_LOBBY_INFO(PacketRead reader) {
        // On success nothing is redrawn here; whatever the parse stores is left for the lobby
        // screens to read. Only a failure gets a visible response.
        Result result = GProtocol.OnRecv_A_CHAMP_LOBBY_INFO(reader);
        if (result.isOK) {

        }
        else {
            // Every failure box in this class passes a null callback, the server's message from
            // result.GetMessage(), and string-table entry 900085 as the last argument.
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    
    //==============================================================================
    //==============================================================================
    // 참가 정보
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_JOININFO(int champIndex) {
        // Asks for the join details of one championship by index; the reply opens the custom enter
        // box.
        GProtocol.OnSend_R_CHAMP_JOININFO(champIndex);
    }
    void OnRecv_A_CHAMP_JOININFO(PacketRead reader) {
        // Both outs start null and are filled by the parse; on failure they are not used.
        Championship.RoomInfo roomInfo = null;
        Championship.UserList userList = null;

        Result result = GProtocol.OnRecv_A_CHAMP_JOININFO(reader, out roomInfo, out userList);
        if (result.isOK) {
            // The enter box keeps one shared set-info object. Reset clears what the last opening
            // left behind before this reply's room and user list are put in.
            var setInfo = ChampionshipCustomEnterBoxUI.GetSetInfo();
            setInfo.Reset();
            setInfo.roomInfo = roomInfo;
            setInfo.userList = userList;

            ChampionshipCustomEnterBoxUI.Open(setInfo);
        }
        else {
            // Return code 60002 gets a fixed string-table message (950105) instead of the server
            // text, and the early return keeps the generic failure box from also opening.
            if (result.returnCode == (ReturnCode)60002) {
                MessageBoxUI.Open(MsgType.Ok, 950105);
                return ;
            }

            // Any other failing code shows the server's message.
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    /// <summary>
    /// 참가자목록 조회
    /// </summary>
    public void OnSend_R_CHAMP_JOININFO_MEMBER(int champIndex, int page)
    {
        // Page number of the participant list, passed through unchanged to GProtocol.
        GProtocol.OnSend_R_CHAMP_JOININFO_MEMBER(champIndex, page);
    }
    void OnRecv_A_CHAMP_JOININFO_MEMBER(PacketRead reader)
    {
        // On success nothing is redrawn here; only failures are shown.
        Result result = GProtocol.OnRecv_A_CHAMP_JOININFO_MEMBER(reader);
        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_R_CHAMP_SERVER_CONFIG()
    {
        // Requested after a successful create or join, and from the official-enter handler when
        // the champion server is not connected.
        GProtocol.OnSend_R_CHAMP_SERVER_CONFIG();
    }
    void OnRecv_A_CHAMP_SERVER_CONFIG(PacketRead reader)
    {
        // Success is silent in this class; what the parse does with the config is left to
        // GProtocol.
        Result result = GProtocol.OnRecv_A_CHAMP_SERVER_CONFIG(reader);
        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    
    //==============================================================================
    //==============================================================================
    // 리스트 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_DEFAULT_LIST(int startIdx, int count) {
        // startIdx and count select a window of the default room list; the reply carries them back
        // so the lobby UI can redraw exactly that window.
        GProtocol.OnSend_R_CHAMP_DEFAULT_LIST(startIdx, count);
    }
    void OnRecv_A_CHAMP_DEFAULT_LIST(PacketRead reader) {
        int startIdx = 0;
        int count = 0;

        // The outs are the window the server actually answered, which may differ from what was
        // asked; they are passed on to Apply as received.
        Result result = GProtocol.OnRecv_A_CHAMP_DEFAULT_LIST(reader, out startIdx, out count);
        if (result.isOK) {
            // If the player has left the custom lobby before the reply arrives, the list is parsed
            // but nothing is drawn.
            if (null != customLobbyScene) {
                customLobbyScene.subSceneUI.Apply(startIdx, count);
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 검색 관련
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_SEARCH(Championship.RoomSearchInfo roomSearchInfo) {
        // The search criteria object is passed on untouched; results come back as a window of the
        // same list the default listing fills.
        GProtocol.OnSend_R_CHAMP_SEARCH(roomSearchInfo);
    }
    void OnRecv_A_CHAMP_SEARCH(PacketRead reader) {
        int startIdx = 0;
        int count = 0;

        // Search results share the lobby's Apply(startIdx, count) path with the default list, so
        // the lobby shows whichever answer came last.
        Result result = GProtocol.OnRecv_A_CHAMP_SEARCH(reader, out startIdx, out count);
        if (result.isOK) {
            if (null != customLobbyScene)
            {
                customLobbyScene.subSceneUI.Apply(startIdx, count);
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 개인전 혹은 대회 생성
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_CREATE(Championship.RoomSetInfo roomSetInfo, int teamTID, Roster teamRoster) {
        // Creates a custom championship with the chosen team TID and roster; the reply drives the
        // next step of the flow.
        GProtocol.OnSend_R_CHAMP_CREATE(roomSetInfo, teamTID, teamRoster);
    }
    void OnRecv_A_CHAMP_CREATE(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_CREATE(reader);
        if (result.isOK) {
            // On success the creation box closes and the top bar refreshes, then the server config
            // is requested. Entering the created championship continues from that config reply.
            ChampionshipCustomRoomCreationBoxUI.Close();
            MainTopUI.Refresh();

            // Requesting the config here chains create into the same follow-up path a successful
            // join uses.
            OnSend_R_CHAMP_SERVER_CONFIG();   
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 참가
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_JOIN(int champIndex, int password, int teamTID, Roster roster) {
        // Joins by championship index; the password travels as an int together with the team TID
        // and roster.
        GProtocol.OnSend_R_CHAMP_JOIN(champIndex, password, teamTID, roster);
    }
    void OnRecv_A_CHAMP_JOIN(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_JOIN(reader);
        if (result.isOK) {
            ChampionshipCustomEnterBoxUI.Close();
            MainTopUI.Refresh();

            // Same follow-up as create: a successful join leads on to the server config request.
            OnSend_R_CHAMP_SERVER_CONFIG();
        }
        else {
            // This branch tests result.server, not the returnCode field used elsewhere in this
            // class.
            switch (result.server)
            {
                case 21817:
                    {
                        // For server code 21817 the view first goes back to the custom lobby, with
                        // true as the second argument, and then the message is shown on top of it.
                        // Every other code only shows the message.
                        scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, true);
                        MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
                    }
                    break;
                default:
                    {
                        MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
                    }
                    break;
            }
        }
    }

    //==============================================================================
    //==============================================================================
    // 취소 
    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_CANCEL(PacketRead reader) {
        // A cancel event; no Result is checked, and the teardown below always runs.
        GProtocol.OnRecv_E_CHAMP_CANCEL(reader);

        if (null != customRoomScene) {
            // Flags the open custom room as expired before the manager is reset.
            customRoomScene.isExpireTime = true;
        }

        // Closes the cheat box and clears all championship state in the manager before the
        // champion-server link is dropped.
        ChampionshipCustomCheatBoxUI.Close();
        Singleton<ChampionshipManager>.Inst.Reset();

        // Disconnects only when a connection exists, so a cancel that arrives after the link is
        // already gone does not disconnect again.
        if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER)) {
            netMgr.Disconnect(SERVER_TYPE.CHAMPSERVER);
        }

        // The notice and the move back to the custom lobby happen only if the app is still in the
        // championship scene. Elsewhere the state is cleared without a message. The lobby switch
        // waits for the user to confirm, and passes false unlike most other switches here.
        if (AppScene.sceneType == SceneType.ChampionshipScene) {
            MessageBoxUI.Open(MsgType.Ok, (_msgID) => {
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, false);
                }, Manage.Utility.GetString(950066));
        }
    }

    //==============================================================================
    //==============================================================================
    // 팀 구성원 변경
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_LINEUP_UPDATE(int teamTID, Roster teamRoster) {
        // Sends the new team lineup; a success reply shows a confirmation and redraws the lineup
        // box.
        GProtocol.OnSend_R_CHAMP_LINEUP_UPDATE(teamTID, teamRoster);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_LINEUP_UPDATE(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_LINEUP_UPDATE(reader);
        if (result.isOK) {
            // The confirmation opens before the lineup box refreshes; both use state the parse has
            // just updated.
            MessageBoxUI.Open(MsgType.Ok, 951058);
            ChampionshipLineupBoxUI.RefreshUI();
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 상대방 팀리스트 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_USER_LINEUP_INFO(int gameIndex) {
        // Asks for one participant's lineup by game index; the reply opens the lineup box for that
        // user.
        GProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(gameIndex);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_USER_LINEUP_INFO(PacketRead reader) {
        Championship.User userInfo = null;
        Championship.Team teamInfo = null;
        
        // Fills the user and team the lineup box will show. The user may be the local player or an
        // opponent.
        Result result = GProtocol.OnRecv_A_CHAMP_USER_LINEUP_INFO(reader, out userInfo, out teamInfo);
        if (result.isOK) {
            // The lineup box's static set-info is reused and reset below rather than replaced.
            var setInfo = ChampionshipLineupBoxUI.setInfo;

            var roomInfo = champMgr.roomInfo;
            // When the manager's current room has no tryout UID and no room ID (both zero or
            // less), the room is looked up in the room list instead. Custom joins search by
            // joinInfo.roomID and official joins by joinInfo.officialID. For example, with roomID
            // 0 and tryout.UID 0 on a custom join, Find(joinInfo.roomID) supplies the room.
            if (roomInfo.tryout.UID <= 0 && roomInfo.roomID <= 0) {
                if (champMgr.isCustomJoin) {
                    roomInfo = champMgr.roomList.Find(champMgr.joinInfo.roomID);
                }
                else if (champMgr.isOfficialJoin) {
                    roomInfo = champMgr.roomList.FindOfficial(champMgr.joinInfo.officialID);
                }
            }

            setInfo.Reset();
            setInfo.roomInfo        = roomInfo;
            setInfo.teamInfo        = teamInfo;
            setInfo.userInfo        = userInfo;
            // The roster type comes from the resolved room, so the fallback lookup above must have
            // found a room before this line runs.
            setInfo.rosterType      = roomInfo.useRoster;
            // Another player's lineup opens read-only; only the local player's own lineup is
            // editable, and only then are swaps allowed.
            setInfo.isViewMode      = !userInfo.isUser;
            setInfo.isUserRoster    = userInfo.isUser;
            // Swap and reload callbacks are the scene's own methods, which send the position-swap
            // and lineup-swap requests below.
            setInfo.onSwapPlayer    = scene.OnSwapPlayer;
            setInfo.onSwapPosition  = scene.OnSwapPosition;
            setInfo.onReloadComplete= scene.OnReloadRoster;

            var lineupBox = ChampionshipLineupBoxUI.Open(setInfo);
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 로스터 좌표 변경
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_LINEUP_POSITION_SWAP(PlayerBase srcPlayer, PlayerBase dstPlayer) {
        // Swaps two players' positions on the field; the reply closes the lineup-change UI with
        // the outcome.
        GProtocol.OnSend_R_CHAMP_LINEUP_POSITION_SWAP(srcPlayer, dstPlayer);
    }
    void OnRecv_A_CHAMP_LINEUP_POSITION_SWAP(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_LINEUP_POSITION_SWAP(reader);
        if (result.isOK) {
            // Close gets true on success and false on failure, so the change UI learns whether the
            // swap took effect.
            LineupChangeUI.Close(true);
        }
        else {
            // On failure the change UI is closed first and the server message is shown afterwards.
            LineupChangeUI.Close(false);
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    //==============================================================================
    //==============================================================================
    // 로스터 변경
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_LINEUP_SWAP(PlayerBase srcPlayer, PlayerBase dstPlayer) {
        // Swaps two players between lineup and bench; the reply is handled the same way as a
        // position swap.
        GProtocol.OnSend_R_CHAMP_LINEUP_SWAP(srcPlayer, dstPlayer);
    }
    void OnRecv_A_CHAMP_LINEUP_SWAP(PacketRead reader) {
        // Same close-then-report pattern as the position swap.
        Result result = GProtocol.OnRecv_A_CHAMP_LINEUP_SWAP(reader);
        if (result.isOK) {
            LineupChangeUI.Close(true);
        }
        else {
            LineupChangeUI.Close(false);
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 오피셜 정보
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_OFFICIAL_INFO() {
        // Requests official championship info; the reply redraws the official lobby if it is open.
        GProtocol.OnSend_R_CHAMP_OFFICIAL_INFO();
    }
    
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_OFFICIAL_INFO(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_OFFICIAL_INFO(reader);
        if (result.isOK) {
            // Applies the parsed info only when the official lobby is the current sub-scene.
            if (null != officialLobbyScene) {
                officialLobbyScene.ApplyUI();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 토너먼트 결과
    //==============================================================================
    //==============================================================================  
    void OnRecv_E_CHAMP_TOURNAMENT_REWARD_EX(PacketRead reader) {
        // Starts null; every field used below is read from the reward the parse fills in.
        Net.TournamentReward reward = null;
        // The call returns no Result; the box is built from the reward it reads.
        GProtocol.OnRecv_E_CHAMP_TOURNAMENT_REWARD_EX(reader, out reward);

        var setInfo = ChampionshipCustomEndResultBoxUI.GetSetInfo();
        // The end-result box is filled only when its set-info exists. Winner and runner-up are
        // copied field by field into the box's own info objects.
        if (null != setInfo) {
            setInfo.champMode = reward.champMode;
            setInfo.roomID = reward.roomNo;
            setInfo.roomName = reward.roomName;
            setInfo.userRank = reward.userRanking;
            setInfo.rewardItem = reward.userReward;

            setInfo.winnerInfo.accountID = reward.winner.accountID;
            setInfo.winnerInfo.accountName = reward.winner.accountName;
            setInfo.winnerInfo.accountLevel = reward.winner.accountLV;
            setInfo.winnerInfo.rewardItem = reward.winnerReward;

            setInfo.secondInfo.accountID = reward.second.accountID;
            setInfo.secondInfo.accountName = reward.second.accountName;
            setInfo.secondInfo.accountLevel = reward.second.accountLV;
            setInfo.secondInfo.rewardItem = reward.secondReward;

            // Runs when the player dismisses the box: the champion-server link is dropped, the
            // lobby to return to is picked, the manager is reset, and the scene switches.
            setInfo.onClose = delegate () {
                if (Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER)) {
                    Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.CHAMPSERVER);
                }
                ChampionshipSubScene.Type subType = ChampionshipSubScene.Type.None;

                // The join flags are read before Reset runs, so the return target follows the join
                // state that was in effect when the box closed. With neither flag set the target
                // stays None.
                if (champMgr.isCustomJoin) {
                    subType = ChampionshipSubScene.Type.CustomLobby;
                }
                else if (champMgr.isOfficialJoin) {
                    subType = ChampionshipSubScene.Type.OfficialLobby;
                }

                Singleton<ChampionshipManager>.Inst.Reset();
                scene.ChangeSubScene(subType, true);
            };

            ChampionshipCustomEndResultBoxUI.Open(setInfo);
        }
    }

    /// <summary>
    /// 오피셜 대회 참가 요청
    /// </summary>
    public void OnSend_R_CHAMP_OFFICIAL_JOIN(int uID, int teamTID, Roster roster) {
        // Joins an official championship by its UID with the chosen team and roster.
        GProtocol.OnSend_R_CHAMP_OFFICIAL_JOIN(uID, teamTID, roster);
    }
    void OnRecv_A_CHAMP_OFFICIAL_JOIN(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_OFFICIAL_JOIN(reader);
        if (result.isOK) {
            // The confirmation opens first, then the official lobby refreshes if it is still the
            // current screen.
            MessageBoxUI.Open(MsgType.Ok, 951061);

            if (null != officialLobbyScene) {
                officialLobbyScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 오피셜 대회 입장
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_OFFICIAL_ENTER() {
        // Asks to enter the official championship; the reply reports its state and whether
        // matching is open.
        GProtocol.OnSend_R_CHAMP_OFFICIAL_ENTER();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_OFFICIAL_ENTER(PacketRead reader) {
        // Defaults used if the parse does not set them: state None and matching closed.
        Championship.ChampState officialState = Championship.ChampState.None;
        bool isOpenMatching = false;

        Result result = GProtocol.OnRecv_A_CHAMP_OFFICIAL_ENTER(reader, out officialState, out isOpenMatching);
        if (result.isOK) {
            switch (officialState) {
                // During tryouts or tryout rewards the next step is preliminary info, limited to
                // the count in the define table's OfficialPreListMax entry.
                case Championship.ChampState.Tryout:
                case Championship.ChampState.TryoutReward:
                    OnSend_R_CHAMP_PRELIMINARY_INFO(ChampionshipDefineTBL.GetData(ChampionshipDefineData.OfficialPreListMax));
                    break;
                // In tournament or reward state with matching closed, the player goes back to the
                // official lobby, and the break skips the connection logic.
                case Championship.ChampState.Tournament:
                case Championship.ChampState.Reward:
                    if (isOpenMatching == false) {
                        scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialLobby, true);
                        break;
                    }

                    // With matching open, a connected champion server leads to a champion info
                    // request, but only if the official room is showing. Without a connection the
                    // server config is requested. If connected but the room is not showing,
                    // nothing is sent.
                    if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER)) {
                        if (null != officialRoomScene) {
                            OnSend_R_CHAMP_INFO();
                        }
                    }
                    else {
                        OnSend_R_CHAMP_SERVER_CONFIG();
                    }
                    break;
                default:
                    {
                        // Any other state shows string-table message 951011, then goes back a
                        // scene once the user confirms.
                        MessageBoxUI.Open(MsgType.Ok, (_msgID) => {
                            AppScene.Back(true);
                        }, Manage.Utility.GetString(951011));
                    }
                    break;
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 지역대회 정보
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_PRELIMINARY_INFO(int count) {
        // count sets how many preliminary entries to request; the official-enter handler passes
        // the OfficialPreListMax value.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_INFO(count);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_INFO(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_INFO(reader);
        if (result.isOK) {
            // The official room's UI is activated before ApplyUI, so entering during tryouts first
            // shows the room here.
            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.SetActive(true);
                officialRoomScene.ApplyUI();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 오피셜 보상 정보
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_OFFICIAL_REWARD_INFO(int officialID) {
        // Requests the reward table for one official championship by ID.
        GProtocol.OnSend_R_CHAMP_OFFICIAL_REWARD_INFO(officialID);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_OFFICIAL_REWARD_INFO(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_OFFICIAL_REWARD_INFO(reader);
        if (result.isOK) {
            // The reward data is shown by refreshing the room UI, and only while the official room
            // is current.
            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 지역대회 게임 결과 보상 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_PRELIMINARY_RESULT() {
        // Requests the player's preliminary game result and reward.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_RESULT();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_RESULT(PacketRead reader) {
        Net.TryoutReward reward = null;

        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_RESULT(reader, out reward);
        if (result.isOK) {
            // The room refreshes first, and only when the reward says the player reached the
            // tournament.
            if (null != officialRoomScene && reward.isTournament) {
                officialRoomScene.subSceneUI.Refresh();
            }
            // The result box's static set-info is reset and filled from the reward: room name,
            // rank, rank points, win/draw/loss counts and reward item.
            var setInfo = ChampionshipPreliminaryResultBoxUI.setInfo;
            if (null != setInfo) {
                setInfo.Reset();
                setInfo.isTournament = reward.isTournament;
                setInfo.roomName = reward.roomName;
                setInfo.tryoutRank = reward.rank;
                setInfo.tryoutPoint = reward.rankPoint;
                setInfo.winCount = reward.winCount;
                setInfo.drawCount = reward.drawCount;
                setInfo.loseCount = reward.loseCount;
                setInfo.rewardItem = reward.rewardItem;

                // The OK action does something only for players who did not reach the tournament.
                // After a notice it resets the manager and returns to the official lobby.
                // Tournament qualifiers just close the box.
                setInfo.onOk = delegate () {
                    if (reward.isTournament == false) {
                        MessageBoxUI.Open(MsgType.Ok, id => {
                            champMgr.Reset();
                            scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialLobby, true);
                        }, "관전 시스템은 현재 개발 중입니다.\n오피셜 대회 로비 화면으로 이동합니다.");
                    }
                };
            }

            // Opened whether or not the set-info was filled above.
            ChampionshipPreliminaryResultBoxUI.Open(setInfo);
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    /// <summary>
    /// The event form of the preliminary result: the Result is not checked, and a null reward ends
    /// the handler early.
    /// </summary>
    void OnRecv_E_CHAMP_PRELIMINARY_RESULT(PacketRead reader) {
        Net.TryoutReward reward = null;

        Result result = GProtocol.OnRecv_E_CHAMP_PRELIMINARY_RESULT(reader, out reward);
        if(null == reward) { return ; }

        // Fills the same static set-info with the same fields as the answer handler above.
        var setInfo = ChampionshipPreliminaryResultBoxUI.setInfo;
        if (null != setInfo) {
            setInfo.Reset();
            setInfo.isTournament = reward.isTournament;
            setInfo.roomName = reward.roomName;
            setInfo.tryoutRank = reward.rank;
            setInfo.tryoutPoint = reward.rankPoint;
            setInfo.winCount = reward.winCount;
            setInfo.drawCount = reward.drawCount;
            setInfo.loseCount = reward.loseCount;
            setInfo.rewardItem = reward.rewardItem;

            // Unlike the answer handler, the manager is reset as soon as a non-qualifier presses
            // OK, before any notice. The notice and the move to the official lobby happen only if
            // the official room is still current.
            setInfo.onOk = delegate () {
                if (reward.isTournament == false) {
                        champMgr.Reset();

                        if (sceneMgr.currentScene == ChampionshipSubScene.Type.OfficialRoom) {
                            MessageBoxUI.Open(MsgType.Ok, id => {
                                scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialLobby, true);
                            }, "관전 시스템은 현재 개발 중입니다.\n오피셜 대회 로비 화면으로 이동합니다.");
                        }
                }
            };
        }

        // Opened even when the set-info was null.
        ChampionshipPreliminaryResultBoxUI.Open(setInfo);
    }
    /// <summary>
    /// Official tournament-start event: after the parse, a message box with inline text opens
    /// whatever the result.
    /// </summary>
    void OnRecv_E_CHAMP_OFFICIAL_TOURNAMENT_START(PacketRead reader) {
        Result result = GProtocol.OnRecv_E_CHAMP_OFFICIAL_TOURNAMENT_START(reader);
        MessageBoxUI.Open(MsgType.Ok, null, "본선진출하셨습니다. 추카추카ㅜ차쿠차쿠차ㅜ카ㅜ차쿠ㅏㅏ카ㅏ!ㅏ!~!~!~!@~!@~!#@!~!@#", "ㅂㄷ게ㅐㄹ햐ㅓㄷ개햐ㅏ덕ㅎ");
    }

    //==============================================================================
    //==============================================================================
    // 지역대회 톱랭시 리스트 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_TOP(int officialID, int count) {
        // Asks for the top entries of the preliminary ranking of one official championship, up to
        // count.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_TOP(officialID, count);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_TOP(PacketRead reader) {
        // The ranking is shown by refreshing the official room, if it is current.
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_TOP(reader);
        if (result.isOK) {
            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    /// <summary>
    /// Same as the top-ranking request, but for the ranking window around the local player.
    /// </summary>
    public void OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_MY(int officialID, int count) {
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_MY(officialID, count);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_MY(PacketRead reader) {
        // Handled like the top ranking: refresh the official room if it is current, report
        // failures.
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_MY(reader);
        if (result.isOK) {
            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 지역대회 매칭 큐 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_PRELIMINARY_Q_JOIN() {
        // Enters the preliminary matching queue; success opens the matchmaking UI.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_Q_JOIN();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_Q_JOIN(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_Q_JOIN(reader);
        if (result.isOK) {
            // The matchmaking UI takes the room name from the manager's current room, emblem TID
            // 0, and a cancel timer from the define table's OfficialPreMatchWaitTime.
            var setInfo = ChampionshipMatchMakingUI.GetSetInfo();

            setInfo.roomName = champMgr.roomInfo.roomName;
            setInfo.emblemTID = 0;
            setInfo.cancelTimer = ChampionshipDefineTBL.GetData(ChampionshipDefineData.OfficialPreMatchWaitTime);
            // Cancelling from the matchmaking UI, by button or by timer, sends the queue-cancel
            // request below.
            setInfo.onCancel = OnSend_R_CHAMP_PRELIMINARY_Q_CANCEL;

            // Shows the matchmaking UI with these settings; it is hidden again when the
            // match-enter event arrives.
            ChampionshipMatchMakingUI.Active(setInfo);
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    /// <summary>
    /// 지역대회 매칭 해제 요청
    /// </summary>
    public void OnSend_R_CHAMP_PRELIMINARY_Q_CANCEL()
    {
        // Leaves the preliminary queue; sent by the matchmaking UI's cancel action.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_Q_CANCEL();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_Q_CANCEL(PacketRead reader)
    {
        // Success is silent; only a failure produces a message box.
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_Q_CANCEL(reader);
        if (!result.isOK)
        { 
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_E_MATCH_MATCHING_PRELIMINARY(PacketRead reader) {
        // Routed here for the general E_MATCH_MATCHING type; the parsed value is read and nothing
        // else follows in this class.
        int value = 0;
        GProtocol.OnRecv_E_MATCH_MATCHING(reader, out value);

    }

    //==============================================================================
    //==============================================================================
    // 지역대회 다음 경기 진행 응답
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_PRELIMINARY_MATCH_CONTINUE() {
        // Asks to continue to the next preliminary match.
        GProtocol.OnSend_R_CHAMP_PRELIMINARY_MATCH_CONTINUE();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_MATCH_CONTINUE(PacketRead reader) {
        // Only failures are shown; a successful reply changes nothing here.
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_MATCH_CONTINUE(reader);
        if (!result.isOK) {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP(PacketRead reader) {
        // The parse writes into champMgr.matchMgr.gameReward, the reward object the result screens
        // read, instead of returning a new one.
        GProtocol.OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP(reader, champMgr.matchMgr.gameReward);

        // Whichever match-result screen is current, custom or official, is refreshed with the
        // newly parsed reward. Other screens pick it up later.
        if (sceneMgr.currentScene == ChampionshipSubScene.Type.CustomMatchResult) {
            (sceneMgr.currentObject as ChampionshipCustomMatchResultScene).Refresh();
        }

        if (sceneMgr.currentScene == ChampionshipSubScene.Type.OfficialMatchResult) {
            (sceneMgr.currentObject as ChampionshipOfficialMatchResultScene).Refresh();
        }
    }
    void OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY(PacketRead reader) {
        // Fills the shared gameReward, then at once asks for the preliminary match count. Its
        // reply refreshes the official match-result screen.
        GProtocol.OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY(reader, champMgr.matchMgr.gameReward);

        GProtocol.OnSend_R_CHAMP_PRELIMINARY_MATCH_COUNT();
    }

    //==============================================================================
    //==============================================================================
    // 지역대회 실제진행횟수 조회
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_PRELIMINARY_MATCH_COUNT(PacketRead reader)
    {
        // A failure here is ignored; no message box opens.
        Result result = GProtocol.OnRecv_A_CHAMP_PRELIMINARY_MATCH_COUNT(reader);
        if (result.isOK)
        {
            // Only the official match-result screen shows this count, so any other current screen
            // ends the handler.
            if (sceneMgr.currentScene != ChampionshipSubScene.Type.OfficialMatchResult)
            {
                return;
            }
            (sceneMgr.currentObject as ChampionshipOfficialMatchResultScene).Refresh();
        }
    }

    //==============================================================================
    //==============================================================================
    // 대회 참가 요청 응답
    //==============================================================================
    //==============================================================================
    public void OnSend_R_USER_JOIN_CHAMP(int champIndex) {
        // Joins the championship server session for the given championship index.
        GProtocol.OnSend_R_USER_JOIN_CHAMP(champIndex);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_USER_JOIN_CHAMP(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_USER_JOIN_CHAMP(reader);
        if (result.isOK) {

            // 타입에 따른 참가 씬 변경
            if (champMgr.isCustomJoin && customRoomScene == null) {
                // Custom join with no custom room showing: switch to the room, passing false. If
                // the room already shows, the else branch fetches fresh info instead.
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustompRoom, false);
            }
            else if (champMgr.isOfficialJoin && officialRoomScene == null) {
                // The same rule for official joins and the official room.
                scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialRoom, false);
            }
            else {
                // Reached when the matching room is already current, or when neither join flag is
                // set; champion info is then requested straight away.
                OnSend_R_CHAMP_INFO();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    void OnRecv_E_CHAMP_JOIN(PacketRead reader) {
        // Another participant's join event; the custom room redraws if it is current.
        Result result = GProtocol.OnRecv_E_CHAMP_JOIN(reader);
        if (result.isOK) {
            if (null != customRoomScene) {
                customRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    // 대회 정보 요청
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_INFO() {
        // Requests the current championship info; sent after joins, after tournament end, and from
        // the official-enter flow.
        GProtocol.OnSend_R_CHAMP_INFO();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_INFO(PacketRead reader) {
        Result result = GProtocol.OnRecv_A_CHAMP_INFO(reader);
        if (result.isOK) {

            // The join type picks which room applies the info. Each room is activated before it is
            // applied, and a room that is not current is skipped.
            if (champMgr.isCustomJoin) {
                if (null != customRoomScene) {
                    customRoomScene.subSceneUI.SetActive(true);
                    customRoomScene.subSceneUI.Apply();
                }
            }
            else if (champMgr.isOfficialJoin) {
                if (null != officialRoomScene) {
                    officialRoomScene.subSceneUI.SetActive(true);
                    officialRoomScene.ApplyUI();
                }
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_TOURNAMENT_START(PacketRead reader) {
        // On tournament start the cheat box closes and both room getters are tried; at most one is
        // non-null, since only one sub-scene is current.
        Result result = GProtocol.OnRecv_E_CHAMP_TOURNAMENT_START(reader);
        if (result.isOK) {
            ChampionshipCustomCheatBoxUI.Close();

            if (null != customRoomScene) {
                customRoomScene.subSceneUI.Refresh();
            }

            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }

        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_TOURNAMENT_UPDATE(PacketRead reader) {
        // Tournament updates are handled exactly like tournament start.
        Result result = GProtocol.OnRecv_E_CHAMP_TOURNAMENT_UPDATE(reader);
        if (result.isOK) {
            ChampionshipCustomCheatBoxUI.Close();
            if (null != customRoomScene) {
                customRoomScene.subSceneUI.Refresh();
            }

            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_TOURNAMENT_END(PacketRead reader) {
        // Failures are ignored. If the match-result screen is not showing, fresh champion info is
        // requested so the room can redraw.
        Result result = GProtocol.OnRecv_E_CHAMP_TOURNAMENT_END(reader);
        if (result.isOK) {
            if (null == champMatchResScene) {
                OnSend_R_CHAMP_INFO();
            }
        }
    }
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_TOURNAMENT_REWARD() {
        // Requests the final tournament reward; the answer opens the end-result box.
        GProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_TOURNAMENT_REWARD(PacketRead reader) {
        // Like the event-driven reward above, but the box is built only when the Result is OK.
        Net.TournamentReward reward = null;
        Result result = GProtocol.OnRecv_A_CHAMP_TOURNAMENT_REWARD(reader, out reward);
        if (result.isOK) {


            var setInfo = ChampionshipCustomEndResultBoxUI.GetSetInfo();
            if (null != setInfo) {
                setInfo.champMode = reward.champMode;
                setInfo.roomID = reward.roomNo;
                setInfo.roomName = reward.roomName;
                setInfo.userRank = reward.userRanking;
                setInfo.rewardItem = reward.userReward;

                setInfo.winnerInfo.accountID = reward.winner.accountID;
                setInfo.winnerInfo.accountName = reward.winner.accountName;
                setInfo.winnerInfo.accountLevel = reward.winner.accountLV;
                setInfo.winnerInfo.rewardItem = reward.winnerReward;

                setInfo.secondInfo.accountID = reward.second.accountID;
                setInfo.secondInfo.accountName = reward.second.accountName;
                setInfo.secondInfo.accountLevel = reward.second.accountLV;
                setInfo.secondInfo.rewardItem = reward.secondReward;

                // Same close action as the reward event: disconnect if connected, pick the lobby
                // from the join flags, reset the manager, switch scenes.
                setInfo.onClose = delegate() {
                    if(Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER))
                    {
                        Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.CHAMPSERVER);
                    }

                    // Starts as None; if neither join flag is set, the switch is made with None.
                    ChampionshipSubScene.Type subType =  ChampionshipSubScene.Type.None;

                    if (champMgr.isCustomJoin)
                    {
                        subType = ChampionshipSubScene.Type.CustomLobby;
                    }
                    else if(champMgr.isOfficialJoin)
                    {
                        subType = ChampionshipSubScene.Type.OfficialLobby;
                    }

                    Singleton<ChampionshipManager>.Inst.Reset();
                    scene.ChangeSubScene(subType, true);
                };

                ChampionshipCustomEndResultBoxUI.Open(setInfo);
            }
        }
    }
    /// <summary>
    /// 경기시작
    /// </summary>
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_MATCH_START(bool isReady) {
        // Sends the ready or start toggle; the reply echoes the ready state.
        GProtocol.OnSend_R_CHAMP_MATCH_START(isReady);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_MATCH_START(PacketRead reader) {
        bool isReady = false;

        Result result = GProtocol.OnRecv_A_CHAMP_MATCH_START(reader, out isReady);
        if (result.isOK) {
            // Success with isReady false redraws whichever room is current; success with isReady
            // true does nothing in this handler.
            if (isReady == false) {
                if (null != customRoomScene) {
                    customRoomScene.subSceneUI.Refresh();
                }

                if (null != officialRoomScene) {
                    officialRoomScene.subSceneUI.Refresh();
                }

                return ;
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_CHAMGE_READY_STATE(PacketRead reader) {
        // A participant's ready state changed; the current room, custom or official, redraws.
        Result result = GProtocol.OnRecv_E_CHAMP_CHAMGE_READY_STATE(reader);
        if (result.isOK) {
            if (null != customRoomScene) {
                customRoomScene.subSceneUI.Refresh();
            }

            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    public void OnSend_N_CHAMP_SCENE_OUT() {
        // A notification with no reply handled in this class; it goes through GProtocol alone.
        GProtocol.OnSend_N_CHAMP_SCENE_OUT();
    }

    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_MATCH_CONTINUE(bool isReady) {
        // Asks to continue to the next match with the given ready flag; the reply is only parsed.
        GProtocol.OnSend_R_CHAMP_MATCH_CONTINUE(isReady);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_MATCH_CONTINUE(PacketRead reader) {
        // Nothing besides the parse happens here, success or failure.
        GProtocol.OnRecv_A_CHAMP_MATCH_CONTINUE(reader);
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_E_MATCH_MATCHING_CHAMP(PacketRead reader) {
        // The champ-family matching event is only parsed; no UI changes here.
        GProtocol.OnRecv_E_MATCH_MATCHING_CHAMP(reader);
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_MATCH_RESULT(PacketRead reader) {
        // Failures are ignored. On success the schedule box is refreshed only if it is open, then
        // the current room redraws.
        Result result = GProtocol.OnRecv_E_CHAMP_MATCH_RESULT(reader);
        if (result.isOK) {
            if (ChampionshipCustomScheduleBoxUI.IsActive()) {
                ChampionshipCustomScheduleBoxUI.RefreshUI();
            }

            if (null != customRoomScene) {
                customRoomScene.subSceneUI.Refresh();
            }

            if (null != officialRoomScene) {
                officialRoomScene.subSceneUI.Refresh();
            }
        }
    }



    //==============================================================================
    //==============================================================================
    void OnRecv_A_USER_JOIN_CHAMPMATCH(PacketRead reader) {
        // Builds its Result straight from the reader, not through GProtocol. First it unlocks the
        // pending R_USER_JOIN request and hides the waiting UI, so both happen on failure too.
        Packet.Unlock(PROTOCOL_TYPE_AX.R_USER_JOIN);

        WaitingUI.Active(false);

        Result result = new Result(reader);

        // A failure is logged with the server code but shown to no one.
        if (result.isOK == false) {
            Debug.LogErrorFormat("Failed OnRecv_A_USER_JOIN : Return Code {0}", result.server);
        }
    }
    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_STARTTIME_REDUCTION()
    {
        // Asks to bring the start time forward.
        GProtocol.OnSend_R_CHAMP_STARTTIME_REDUCTION();
    }
    //==============================================================================
    //==============================================================================
    public void OnRecv_A_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
    {
        // Success is silent; the updated time arrives through the event handler below.
        Result result = GProtocol.OnRecv_A_CHAMP_STARTTIME_REDUCTION(reader);
        if (!result.isOK)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    /// <summary>
    /// 시작시간변경
    /// </summary>
    /// <param name="reader"></param>
    //==============================================================================
    //==============================================================================
    public void OnRecv_E_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
    {
        // The Result is not checked; after the parse the current room, custom or official, redraws
        // to show the new start time.
        GProtocol.OnRecv_E_CHAMP_STARTTIME_REDUCTION(reader);
        if (null != customRoomScene)
        {
            customRoomScene.subSceneUI.Refresh();
        }

        if (null != officialRoomScene)
        {
            officialRoomScene.subSceneUI.Refresh();
        }
    }

    //==============================================================================
    //==============================================================================
    public void OnSend_R_CHAMP_QUIT() {
        // Asks to leave the championship; the reply opens the exit summary box.
        GProtocol.OnSend_R_CHAMP_QUIT();
    }
    //==============================================================================
    //==============================================================================
    public void OnRecv_A_CHAMP_QUIT(PacketRead reader) {
        Net.ChampionshipQuit quit = null;

        // On success the cheat box closes and the champion-server link is dropped before the exit
        // box opens.
        Result result = GProtocol.OnRecv_A_CHAMP_QUIT(reader, out quit);
        if (result.isOK) {
            ChampionshipCustomCheatBoxUI.Close();

            // The return target is decided by which room is showing: custom room leads to the
            // custom lobby, official room to the official lobby, otherwise None.
            var subScene = ChampionshipSubScene.Type.None;
            if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER)) {
                netMgr.Disconnect(SERVER_TYPE.CHAMPSERVER);
            }

            if (null != customRoomScene) {
                // Like the cancel event, the custom room is flagged as expired when leaving it.
                customRoomScene.isExpireTime = true;
                subScene = ChampionshipSubScene.Type.CustomLobby;
            }

            if (null != officialRoomScene) {
                subScene = ChampionshipSubScene.Type.OfficialLobby;
            }

            var setInfo = ChampionshipExitBoxUI.GetSetInfo();
            if (null != setInfo) {
                setInfo.Reset();
                // The exit box shows the room name, the round reached, the player's match, the
                // opponent and the reward item from the quit data.
                setInfo.roomName = quit.roomName;
                setInfo.roundOf = quit.roundOf;
                setInfo.userMatch = quit.userMatch;
                setInfo.enemyInfo = quit.enemyInfo;
                setInfo.rewardItem = quit.rewardItem;

                // The switch to the lobby chosen above waits until the exit box is closed.
                setInfo.onCloseAction = delegate () {
                    scene.ChangeSubScene(subScene, true);
                };

                ChampionshipExitBoxUI.Open(setInfo);
            }
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    //==============================================================================
    //==============================================================================
    public void OnRecv_E_CHAMP_QUIT(PacketRead reader) {
        // Parsed only; no UI changes here.
        GProtocol.OnRecv_E_CHAMP_QUIT(reader);
    }

    //==============================================================================
    //==============================================================================
    void OnSend_R_CHAMP_INVITE(int FriendIndex) {
        // Sends an invite to one friend by index.
        GProtocol.OnSend_R_CHAMP_INVITE(FriendIndex);
    }
    //==============================================================================
    //==============================================================================
    void OnSend_A_CHAMP_INVITE(PacketRead reader) {
        int friendIndex = 0;

        // Parses the invite answer and gets the invited friend's index.
        Result result = GProtocol.OnSend_A_CHAMP_INVITE(reader, out friendIndex);
        if (result.isOK) {
            // The friend's name comes from the local friends list; if the friend is not found, an
            // empty string goes into format string 950590.
            FriendBase friend = Singleton<FriendsManager>.Inst.FindFriend(friendIndex);

            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950590, friend == null ? string.Empty : friend.accountName));
        }
        else {
            if (!result.isOK) {
                MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
            }
        }
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_E_CHAMP_INVITE_FAIL(PacketRead reader) {
        int accountIndex = 0;

        // Handled only when the Result fails; the parsed account index is not used here.
        Result result = GProtocol.OnRecv_E_CHAMP_INVITE_FAIL(reader, out accountIndex);
        if (!result.isOK) {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_A_CHAMP_TEST(PacketRead reader) {
        // On a failure, three known return codes each get their own inline message; any other code
        // shows the server's message.
        Result result = GProtocol.OnRecv_A_CHAMP_TEST(reader);
        if (result.isOK) {

        }
        else {


            switch ((int)result.returnCode) {
                case (int)Net.ReturnCode.S_CHAMP_STATUS_WRONG:
                    MessageBoxUI.Open(MsgType.Ok, null, "인원모집중인 대회만 시작 할 수 있음둥", Manage.Utility.GetString(900085));
                    break;
                case (int)Net.ReturnCode.S_CHAMP_BELOW_MINIMUM:
                    MessageBoxUI.Open(MsgType.Ok, null, "최소인원은 채워야 시작할 수 있겠죠 ^_^", Manage.Utility.GetString(900085));
                    break;
                case (int)Net.ReturnCode.S_CHAMP_MATCH_MISS_MATCH:
                    MessageBoxUI.Open(MsgType.Ok, null, "안녕하세요 토너먼트가 진행중일때만 토너먼트 라운드 진행이 가능한데 혹시 알고계셨나요?", Manage.Utility.GetString(900085));
                    break;
                default:
                    MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
                    break;
            }
        }
    }

    //==============================================================================
    //==============================================================================
    public void OnSend_N_MATCH_STATUS(Match.MatchStatus status)
    {
        // Sends the given match status; no reply is handled in this class.
        GProtocol.OnSend_N_MATCH_STATUS(status);
    }

    //==============================================================================
    //==============================================================================
    void OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(PacketRead reader) {
        // On success the matchmaking UI is hidden and the view switches to the CustomMatchStart
        // sub-scene. This happens for both custom and official joins.
        Result result = GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(reader);
        if (result.isOK) {
            ChampionshipMatchMakingUI.InActive();
            if (champMgr.isCustomJoin) {
                // Only custom joins clear the local ready flag, so the player starts the next
                // round not ready.
                champMgr.userInfo.isReady = false;
            }

            scene.ChangeSubScene(ChampionshipSubScene.Type.CustomMatchStart, true);
        }
        else {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
    //==============================================================================
    //==============================================================================
    void OnRecv_E_MATCH_GAME_RESULT_CHAMP(PacketRead reader) {
        // Parsed only; no UI changes in this handler.
        GProtocol.OnRecv_E_MATCH_GAME_RESULT_CHAMP(reader);
    }
}
