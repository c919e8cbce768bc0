/*
 * Connects the quick-match scene to the network layer. While the scene is live, it registers
 * itself as the receiver of network packets and turns each incoming packet into calls on the scene
 * UI and the shared QuickMatchManager. It also offers thin send methods that pass requests on to
 * GProtocol. Each packet is first parsed by the matching GProtocol method and then handled here:
 * failed A_ answers show the server's message in an OK box, while most E_ events refresh the
 * prepare UI. Packet types not listed here go on to GlobalProtocol, and the game number from
 * E_MATCH_MATCHING is stored in the manager's match data for the later user-join request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Manage;
using Net;
using com.ootii.Messages;

/// <summary>
/// The only state held here is the scene reference and the two cached global delegates. Match data
/// is read from and written to QuickMatchManager, which is shared through Singleton.
/// </summary>
public class QuickMatchSceneProtocol : IProtocol
{

    /// <summary>
    /// Created lazily in Destroy and then reused. Because the fields are static, every Destroy call
    /// in every instance registers these same two delegate objects instead of allocating new ones.
    /// </summary>
    private static NetworkCallBack.OnRecvMessage	s_OnRecvMessage;
    private static NetworkCallBack.OnRecvMessageAx  s_OnRecvMessageAx;

    /// <summary>
    /// Does nothing; all setup waits for Initialize, because the handlers need the scene it
    /// receives.
    /// </summary>
    public QuickMatchSceneProtocol()
	{

    }

    /// <summary>
    /// Set by Initialize and cleared by Destroy. sceneUI reads through this property, so handlers
    /// that use sceneUI depend on running between those two calls.
    /// </summary>
    private QuickMatchScene scene { get; set; }
    private QuickMatchSceneUI sceneUI { get { return scene.sceneUI; } }
    /// <summary>
    /// Both managers are looked up again through Singleton&lt;T&gt;.Inst each time they are used;
    /// no reference to them is kept.
    /// </summary>
    private QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }
    private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }


    /// <summary>
    /// Returns false without registering anything when obj is not a QuickMatchScene, since the
    /// as-cast then yields null.
    /// </summary>
    public bool Initialize(IScene obj)
    {
        scene = obj as QuickMatchScene;

        if (null == scene)
        {
            Debug.LogError("[PROTOCOL] QuickMatch scene object failed!");
            return false;
        }

        // Network CallBack 등록
        netMgr.RegistRecvCallback(OnRecvMessage);
        // Both callbacks are registered before the info request goes out, so this instance's
        // dispatchers are already in place when the A_QUICKMATCH_INFO answer is routed back.
        netMgr.RegistRecvCallback(OnRecvMessageAX);

        // 메시지 서버에 메시지 던짐
        OnSend_R_QUICKMATCH_INFO();

        return true;
    }


    /// <summary>
    /// Pairs with Initialize: it ends this instance's use of the scene and registers the
    /// GlobalProtocol receivers.
    /// </summary>
    public void Destroy()
    {
        // From this point on, sceneUI cannot be read, because it goes through scene.
        scene = null;

        // Network CallBack
        netMgr.RegistRecvCallback(s_OnRecvMessage ?? (s_OnRecvMessage = new NetworkCallBack.OnRecvMessage(GlobalProtocol.OnRecvMessage)));
        // The ?? only builds a delegate when the static field is still null. After the first
        // Destroy, the cached delegate is passed straight through.
        netMgr.RegistRecvCallback(s_OnRecvMessageAx ?? (s_OnRecvMessageAx = new NetworkCallBack.OnRecvMessageAx(GlobalProtocol.OnRecvMessageAx)));
    }


    #region QuickMatch_Main
    /// <summary>
    /// Dispatcher for PROTOCOL_TYPE packets. It logs every type, then hands the reader to exactly
    /// one handler, which lets GProtocol parse the packet before any UI work happens.
    /// </summary>
    public void OnRecvMessage(Net.PROTOCOL_TYPE type, PacketRead reader)
    {
        Debug.LogFormat("[ QuickMatch ] RECV Packet >> {0} !!", type.ToString());

        switch (type)
        {
        //관심팀 추가
        case Net.PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_ADD:
            OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(reader);
            break;

        //관심팀 제거
        case Net.PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_REMOVE:
            OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(reader);
            break;

        //랜덤대전 찾기
        case Net.PROTOCOL_TYPE.A_QUICKMATCH_RANDOM_Q_JOIN:
            OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(reader);
            break;

        //랜덤대전 취소
        case Net.PROTOCOL_TYPE.A_QUICKMATCH_RANDOM_Q_CANCEL:
            OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(reader);
            break;

        //랜덤대전 취소가 옴.
        case Net.PROTOCOL_TYPE.E_QUICKMATCH_RAMDOM_Q_CANCEL:
            OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(reader);
            break;

        //매칭 대기 시작했음을 알려옴.
        case Net.PROTOCOL_TYPE.E_MATCH_MATCHING:
            OnRecv_E_MATCH_MATCHING(reader);
            break;

        case Net.PROTOCOL_TYPE.A_QUICKMATCH_RECORD:
            OnRecv_A_QUICKMATCH_RECORD(reader);
            break;

        case Net.PROTOCOL_TYPE.A_QUICKMATCH_RECORD_PLAYER:
            OnRecv_A_QUICKMATCH_RECORD_PLAYER(reader);
            break;

        case Net.PROTOCOL_TYPE.A_QUICKMATCH_AI_MATCH_END:
            OnRecv_A_QUICKMATCH_AI_MATCH_END(reader);
            break;

        case Net.PROTOCOL_TYPE.A_QUICKMATCH_STATISTICS:
            OnRecv_A_QUICKMATCH_STATISTICS(reader);
            break;

        case Net.PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_QUICKMATCH:
            OnRecv_E_NETWORKMATCH_MATCH_END_QUICKMATCH(reader);
            break;

       case Net.PROTOCOL_TYPE.A_QUICKMATCH_INFO:
            OnRecv_A_QUICKMATCH_INFO(reader);
            break;

        // Any type without a case here is passed unchanged to GlobalProtocol.OnRecvMessage, so
        // packets meant for the global handlers are still processed while this scene owns the
        // callback.
        default:
            GlobalProtocol.OnRecvMessage(type, reader);
            break;
        }
    }

    /// <summary>
    /// Same pattern for PROTOCOL_TYPE_AX packets: user join, match status, game results, lineup
    /// exchange, and the matching-room events (E_) and answers (A_).
    /// </summary>
    public void OnRecvMessageAX(Net.PROTOCOL_TYPE_AX type, PacketRead reader)
    {
        Debug.LogFormat("[ QuickMatch ] RECV Packet >> {0} !!", type.ToString());

        switch (type)
        {
        //유저 접속을 요청함
        case Net.PROTOCOL_TYPE_AX.A_USER_JOIN:
            OnRecv_A_USER_JOIN(reader);
            break;

        //매칭 상태가 변화되었음을 알려옴
        case Net.PROTOCOL_TYPE_AX.E_MATCH_STATUS:
            OnRecv_E_MATCH_STATUS(reader);
            break;

        //매칭 경기 결과가 옴
        case Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT:
            OnRecv_E_MATCH_GAME_RESULT(reader);
            break;

        //라인업 정보가 옴.
        case Net.PROTOCOL_TYPE_AX.E_NETWORKMATCH_LOAD_USERLINEUP_DATA:
            OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);
            break;

        //라인업 정보 변경에 대한 결과.
        case Net.PROTOCOL_TYPE_AX.A_NETWORKMATCH_LOAD_USERLINEUP_DATA:
            OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);
            break;

        case Net.PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER:
            OnRecv_E_NETOWRKMATCH_MATCH_ENTER(reader);
            break;
            #region Friend Match

        //매칭방 준비 완료 변경을 요청에 대한 결과 전송
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_READY:
            OnRecv_E_MATCHROOM_READY(reader);
            break;


        //홈어웨이 변경을 알려옴
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_HOME_AWAY_CHANGE:
            OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(reader);
            break;


        //유저 추방
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_EXPEL:
            OnRecv_E_MATCHROOM_EXPEL(reader);
            break;


        //유저 라인업 변경을 알려옴
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_USER_CHANGE:
            OnRecv_E_MATCHROOM_USER_CHANGE(reader);
            break;


        //경기 정보 변경을 알려옴
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_GAME_CHANGE:
            OnRecv_E_MATCHROOM_GAME_CHANGE(reader);
            break;


        //매칭방 파괴를 알려옴
        case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_DESTROY:
            OnRecv_E_MATCHROOM_DESTROY(reader);
            break;


            #endregion


            #region Friend Match

        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_READY:
            OnRecv_A_MATCHROOM_READY(reader);
            break;


        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_HOME_AWAY_CHANGE:
            OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(reader);
            break;


        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_EXPEL:
            OnRecv_A_MATCHROOM_EXPEL(reader);
            break;


        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_USER_CHANGE:
            OnRecv_A_MATCHROOM_USER_CHANGE(reader);
            break;


        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_GAME_CHANGE:
            OnRecv_A_MATCHROOM_GAME_CHANGE(reader);
            break;



        case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_DESTROY:
            OnRecv_A_MATCHROOM_DESTROY(reader);
            break;
        #endregion


        // Unlisted AX types fall through to GlobalProtocol.OnRecvMessageAx, just as the non-AX
        // dispatcher does.
        default:
            GlobalProtocol.OnRecvMessageAx(type, reader);
            break;
        }
    }

    /// <summary>
    /// Sent once from Initialize, right after the callbacks are registered.
    /// </summary>
    public Result OnSend_R_QUICKMATCH_INFO()
    {
        return GProtocol.OnSend_R_QUICKMATCH_INFO();
    }
    /// <summary>
    /// The success branch does nothing here, so any use of the parsed data stays inside GProtocol.
    /// Only a failure reaches the UI, as an OK box with result.GetMessage() and string 900085, the
    /// same failure pattern the A_ handlers below repeat.
    /// </summary>
    private Result OnRecv_A_QUICKMATCH_INFO(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_INFO(reader);

        if (result.isOK)
        {

        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    #endregion // !QuickMatch_Main

    #region QuickMatch_FavoriteTeam

    //관심팀 추가 요청
    public Result OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(int teamTID)
    {
        return GProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(teamTID);
    }
    //result of 관심팀 추가
    private Result OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(reader);

        if (result.isOK)
        {
            sceneUI.ApplyBookmark();
        }
        else
        {
            sceneUI.ApplyBookmark();

            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }


        return result;
    }

    //관심팀 제거 요청
    public Result OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(int teamTID)
    {
        return GProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(teamTID);
    }

    //result of 관심팀 제거
    private Result OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(reader);

        if (result.isOK)
        {
            sceneUI.ApplyBookmark();
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    #endregion // !QuickMatch_FavoriteTeam

    #region QuickMatch_Mode_Versus

    //랜덤 대전 보내기
    public Result OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(int teamTID, int playTypeSettingTID, int uniformTID, List<PlayerBase> lstData, int pitcherOrder)
    {
        return GProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(teamTID, playTypeSettingTID, uniformTID, lstData, pitcherOrder);
    }

    //result of 랜덤 대전 보내기
    private Result OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(reader);

        if (result.isOK)
        {
            // noop
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }

    //매치 취소
    public Result OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL()
    {
        return GProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL();
    }

    //result of 매치 취소
    private Result OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(reader);

        if (result.isOK)
        {
            // 링라인업 설정된 버튼 활성화
            sceneUI.RefreshPrepareUI();

            // 매칭이 취소 되었습니다. 메시지 출력
            MessageBoxUI.Open(MsgType.Ok, 920098);

            //상점버튼 입력을 풀어줌
            if (null != MainTopUI.instance)
            {
                MainTopUI.instance.BlockSceneChange(false);
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }

    //내가 매칭대기를 취소함. 즉 매칭된 UI 위치에서의 매칭 취소가 아님. 
    private void OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(PacketRead reader)
    {
        GProtocol.OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(reader);

        // The callback runs only after the box closes, so sceneUI is read at that later moment.
        // Any answer other than Ok leaves the UI as it is. Ok rejoins through the same
        // OnClickVersusRandom path the prepare UI uses, then refreshes the prepare buttons.
        MessageBoxUI.Open(MsgType.OkCancel, (MsgID msgID) =>
        {
            if (msgID != MsgID.Ok)
                return;

            //빠른경기 다시 진행함

            sceneUI.quickMatchPrepareUI.OnClickVersusRandom();
            //링라인업 관련 버튼 활성화
            sceneUI.RefreshPrepareUI();
        },
            Utility.GetString(920099),
            string.Empty,
            Utility.GetString(920071),
            Utility.GetString(920072),
            null
        );
    }

    //매칭이 등록되어, 서버에서 볼때 선공이 되는 쪽이 우선 서버에 준비되어있는 매칭 번호를 알려옴.
    private void OnRecv_E_MATCH_MATCHING(PacketRead reader)
    {
        // The game number is kept in matchDataMgr.setInfo so that OnSend_R_USER_JOIN can send it
        // later. A join sent before this event arrives carries whatever number was stored there
        // before.
        int gameNo;
        GProtocol.OnRecv_E_MATCH_MATCHING(reader, out gameNo);
        
        quickMatchMgr.matchDataMgr.setInfo.gameNo = gameNo;
    }



    /// <summary>
    /// Takes the game number from shared match data rather than as an argument; see
    /// OnRecv_E_MATCH_MATCHING.
    /// </summary>
    public Result OnSend_R_USER_JOIN(string deviceID)
    {
        return GProtocol.OnSend_R_USER_JOIN(deviceID, quickMatchMgr.matchDataMgr.setInfo.gameNo);
    }
    private Result OnRecv_A_USER_JOIN(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_USER_JOIN(reader);

        // Only failures act here; a successful join returns its result with no UI change.
        if (!result.isOK)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }


    //빠른,대전 경기에서 상대방 정보의 갱신사항을 알려옴.. 매칭이 완료되면 서버에서 해당 메시지가 옴
    public void OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
    {
        GProtocol.OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);

        OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(quickMatchMgr.MyTeamTID, quickMatchMgr.MyTeamTID != 0 ? quickMatchMgr.myTeam.starter : 0,
            quickMatchMgr.MyTeamTID != 0 ? quickMatchMgr.myTeam.uniformTID : 0, quickMatchMgr.MyTeamTID != 0 ? quickMatchMgr.myTeam.roster.GetMainRosterPlayers() : new List<PlayerBase>());
    }

    //  유저 라인업 서버중계용.... 유저가 변경시 서버로 보냄..
    public                         Result OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(int teamListTID, int pitcherOrder, int uniformTID, List<PlayerBase> lstData)
    {
        return GProtocol.OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(teamListTID, pitcherOrder, uniformTID, lstData);
    }
    //유저 라인업 정보를 변경했음에 대한 결과가 옴.
    public Result OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
    {
        return GProtocol.OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);
    }


    //매칭이 완료되면 서버에서 이 메시지를 보내줌.
    public void OnRecv_E_NETOWRKMATCH_MATCH_ENTER(PacketRead reader)
    {
        GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER(reader);

        // The scene manager is read from AppScene.scene, not this instance's scene field. The
        // handler returns without changing state or UI when that manager is null.
        var sceneMgr = (AppScene.scene as QuickMatchScene).sceneMgr;
        if (null == sceneMgr)
            return;

        //상대팀 변경을 위한 UI변경
        if (Singleton<AppScene>.Inst.subSceneType == (int)QuickMatchSubSceneType.Friend)
            quickMatchMgr.state = QuickMatch.State.Friend_ChangeLineup;
        else
            quickMatchMgr.state = QuickMatch.State.Random_ChangeLineup;

        // The Prepare UI is activated first and OnMatchingRandom runs after it; both calls happen
        // for friend and random matches alike.
        sceneUI.ActiveUI(QuickMatchSceneUI.UIType.Prepare);
        sceneUI.OnMatchingRandom();
    }

    #endregion // !QuickMatch_Mode_Versus

    #region QuickMatch_Mode_FriendMatch

    //경기 조건 변경..
    public Result OnSend_R_MATCHROOM_GAME_CHANGE(byte GameTypeInning, int StadiumUID, int WeatherUID, int TimeUID)
    {
        return GProtocol.OnSend_R_MATCHROOM_GAME_CHANGE(GameTypeInning, StadiumUID, WeatherUID, TimeUID);
    }
    //경기 조건이 변경되었음 알려옴
    private Result OnRecv_A_MATCHROOM_GAME_CHANGE(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_GAME_CHANGE(reader);

        if (result.isOK)
        {
            // noop
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_GAME_CHANGE(PacketRead reader)
    {
        int timeUID, stadiumUID, weatherUID;
        int inning;
        // The four values come back as out parameters in the same inning, stadium, weather, time
        // order that RefreshMatchRoomInfo takes.
        GProtocol.OnRecv_E_MATCHROOM_GAME_CHANGE(reader, out inning, out stadiumUID, out weatherUID, out timeUID);

        // The manager is updated before the two UI calls, so ApplySetting and RefreshPrepareUI run
        // only after the new room values are stored.
        quickMatchMgr.RefreshMatchRoomInfo(inning, stadiumUID, weatherUID, timeUID);

        sceneUI.quickMatchPrepareUI.ApplySetting();
        sceneUI.RefreshPrepareUI();

    }

    //유저 라인업 변경...
    public Result OnSend_R_MATCHROOM_USER_CHANGE(int TeamListTID, int UniformTID, List<PlayerBase> lstData, int starter)
    {
        return GProtocol.OnSend_R_MATCHROOM_USER_CHANGE(TeamListTID, UniformTID, lstData, starter);
    }
    private Result OnRecv_A_MATCHROOM_USER_CHANGE(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_USER_CHANGE(reader);

        if (result.isOK)
        {
            // noop
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_USER_CHANGE(PacketRead reader)
    {
        // After GProtocol parses the lineup change, the prepare UI is redrawn.
        GProtocol.OnRecv_E_MATCHROOM_USER_CHANGE(reader);
        sceneUI.RefreshPrepareUI();
    }
    //홈어웨이 변경
    public Result OnSend_R_MATCHROOM_HOME_AWAY_CHANGE()
    {
        return GProtocol.OnSend_R_MATCHROOM_HOME_AWAY_CHANGE();
    }
    private Result OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(reader);

        if (result.isOK)
        {
            // noop
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader) 
    {
        // Home/away swaps are parsed and then shown by the same prepare UI refresh as lineup
        // changes.
        GProtocol.OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(reader);
        sceneUI.RefreshPrepareUI();
    }

    //준비 변경
    public Result OnSend_R_MATCHROOM_READY(byte isReady)
    {
        return GProtocol.OnSend_R_MATCHROOM_READY(isReady);
    }
    private Result OnRecv_A_MATCHROOM_READY(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_READY(reader);

        if (result.isOK)
        {
          
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_READY(PacketRead reader)
    {
        bool isReady;
        GProtocol.OnRecv_E_MATCHROOM_READY(reader, out isReady);

        // After the event is parsed, ApplyReady takes no arguments.
        sceneUI.ApplyReady();
    }

    //유저 추방        
    public Result OnSend_R_MATCHROOM_EXPEL()
    {
        return GProtocol.OnSend_R_MATCHROOM_EXPEL();
    }
    private Result OnRecv_A_MATCHROOM_EXPEL(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_EXPEL(reader);

        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_EXPEL(PacketRead reader)
    {
        // Parsing by GProtocol is the only reaction; no UI call follows in this handler.
        GProtocol.OnRecv_E_MATCHROOM_EXPEL(reader);
    }

    //방 폭파
    public Result OnSend_R_MATCHROOM_DESTROY()
    {
        return GProtocol.OnSend_R_MATCHROOM_DESTROY();
    }
    private Result OnRecv_A_MATCHROOM_DESTROY(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_MATCHROOM_DESTROY(reader);

        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }

        return result;
    }
    private void OnRecv_E_MATCHROOM_DESTROY(PacketRead reader)
    {
        // Handles the server closing the match room, in a fixed order: parse, refresh the prepare
        // UI and mode, show message 920098, unblock scene changes, then drop the ASERVER
        // connection.
        GProtocol.OnRecv_E_MATCHROOM_DESTROY(reader);

        sceneUI.RefreshPrepareUI();
        sceneUI.quickMatchPrepareUI.ApplyMode();

        MessageBoxUI.Open(MsgType.Ok, null, Utility.GetString(920098), null, null, null, null);
        //상점버튼 입력을 풀어줌
        MainTopUI.instance.BlockSceneChange(false);

        //에이션트서버 연결 끊어버림
        netMgr.Disconnect(SERVER_TYPE.ASERVER);
    }
    #endregion // !QuickMatch_Mode_FriendMatch

    #region QuickMatch_GameResult
    public Result OnSend_N_MATCH_STATUS(Match.MatchStatus status)
    {
        // Forwards the status value unchanged to GProtocol.
        return GProtocol.OnSend_N_MATCH_STATUS(status);
    }
    private void OnRecv_E_MATCH_STATUS(PacketRead reader)
    {
        // Parsing by GProtocol is all that happens for a status event here.
        GProtocol.OnRecv_E_MATCH_STATUS(reader);
    }
    private void OnRecv_E_MATCH_GAME_RESULT(PacketRead reader)
    {
        GProtocol.OnRecv_E_MATCH_GAME_RESULT(reader);

        sceneUI.OnResult();

        // The quick-match status returns to None only after the result has been handed to the UI.
        quickMatchMgr.SetStatus(QuickMatchScene.Status.None);
    }

    private void OnRecv_E_NETWORKMATCH_MATCH_END_QUICKMATCH(PacketRead reader)
    {
        // The manager's gameReward object is passed to the parser before sceneUI.OnReward runs.
        GProtocol.OnRecv_E_NETWORKMATCH_MATCH_END_QUICKMATCH(reader, quickMatchMgr.matchDataMgr.gameReward);
        sceneUI.OnReward();
    }


    public Result OnSend_R_QUICKMATCH_RECORD(byte GameType, int Page)
    {
        // GameType is a byte and Page an int; both go to GProtocol as given.
        return GProtocol.OnSend_R_QUICKMATCH_RECORD(GameType, Page);
    }
    private Result OnRecv_A_QUICKMATCH_RECORD(PacketRead reader)
    {
        QuickMatch.Mode mode;
        // On success the record UI is activated through scene.sceneUI and the method returns
        // early; the parsed mode is not used further here.
        var result = GProtocol.OnRecv_A_QUICKMATCH_RECORD(reader, out mode);

        if (result.isOK)
        {
            UIUtil.SetActive(scene.sceneUI.recordUI, true);
            return result;
        }

        MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        return result;
    }
    public Result OnSend_R_QUICKMATCH_RECORD_PLAYER()
    {
        return GProtocol.OnSend_R_QUICKMATCH_RECORD_PLAYER();
    }
    private Result OnRecv_A_QUICKMATCH_RECORD_PLAYER(PacketRead reader)
    {
        var result = GProtocol.OnRecv_A_QUICKMATCH_RECORD_PLAYER(reader);

        if (result.isOK)
        {
            // On success the UI applies the player records and returns; otherwise the usual
            // failure box opens.
            sceneUI.OnApplyRecord();
            return result;
        }

        MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        return result;
    }
    #endregion // !QuickMatch_GameResult

    #region QuickMatch_AI
    /// <summary>
    /// An N_ notification: unlike the R_ requests, this method returns no Result.
    /// </summary>
    public void OnSend_N_QUICKMATCH_AI_MATCH_START()
    {
        GProtocol.OnSend_N_QUICKMATCH_AI_MATCH_START();
    }
    public Result OnSend_R_QUICKMATCH_AI_MATCH_END()
    {
        return GProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
    }
    private Result OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader)
    {

        return Result.Failed;
    }
    #endregion // !QuickMatch_AI

    #region QuickMatch_Statistics
    /// <summary>
    /// Returns nothing, so callers cannot see whether the request was sent.
    /// </summary>
    public void OnSend_R_QUICKMATCH_STATISTICS()
    {
        GProtocol.OnSend_R_QUICKMATCH_STATISTICS();
    }
    public void OnRecv_A_QUICKMATCH_STATISTICS(PacketRead reader)
    {
        DateTime nextTime;
        // The parse goes through GProtocol's OnSend_A_QUICKMATCH_STATISTICS method. Its result is
        // used only to show the failure box, since this handler returns void.
        var result = GProtocol.OnSend_A_QUICKMATCH_STATISTICS(reader, out nextTime);

        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Utility.GetString(900085), null, null, null);
        }
    }
    #endregion
}
