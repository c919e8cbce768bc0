/*
 * Drives the versus lobby sub-scene. Enter picks the highlight or action versus info, resets the
 * queue state, wires the button callbacks, hides the lobby UI and requests lobby info. Execute
 * shows the UI once the packet cache flag set in Enter is seen. While the queue flag is on,
 * Execute also counts down a per-round timer. Each time the timer expires it advances the round
 * count and either cancels at the configured maximum or continues the queue for the active versus
 * type. The ready button either starts a placement match or opens the matchmaking UI and joins the
 * queue.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// MyClub.Versus 로비 씬
/// </summary>
public class MyClubVersusLobbyScene : MyClubSubScene, IScene
{
    /// <summary>
    /// 서브 씬 UI
    /// </summary>
    public MyClubVersusLobbySceneUI subSceneUI { get; private set; }

    /// <summary>
    /// 대항전 타입 정보
    /// </summary>
    public MyClub.VersusInfo versusInfo { get; private set; }

    /// <summary>
    /// 패킷 캐쉬
    /// </summary>
    public PacketCacheManager packetCacheMgr { get { return Singleton<PacketCacheManager>.Inst; } }

    /// <summary>
    /// 현재 남은 q 시간
    /// </summary>
    private float curQTime = 0;

    /// <summary>
    /// 돌발 q 시작 회차
    /// </summary>
    private float highlightQCount = 0;

    /// <summary>
    /// Gates the countdown in Execute; in this class only the highlight branch of OnClickReady
    /// turns it on, while the cancel callbacks and the max-round path turn it off.
    /// </summary>
    private bool isSendQ = false;
    /// <summary>
    /// Recomputed on every expired round in Execute; it decides whether a highlight join request is
    /// sent that round.
    /// </summary>
    private bool highlightQStart = false;

    /// <summary>
    /// Page remembered from OnClickRecord so that OnRecord can request that history page later.
    /// </summary>
    private int openPage = 0;

    /// <summary>
    /// 생성자
    /// </summary>
    public MyClubVersusLobbyScene(MyClubScene root, Type type, bool bRootScene, bool bBackScene = false)
       : base(root, type, bRootScene, bBackScene)
    {
    }

    /// <summary>
    /// 씬 진입
    /// </summary>
    public override void Enter()
    {
        base.Enter();

        // 현재 알림창이 대항전 초대 알림이라면 초대창 닫기.
        if (AlarmBoxUI.instance.alarmType == AlarmBox.AlarmType.Invite)
        {
            if (AlarmBoxUI.instance.isActive == true)
            {
                Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(0, 1);
            }
        }

        myClubMgr.placementMatch.Reset();

        // Only the VersusAction scene selects action; every other current scene falls back to
        // highlight.
        versusInfo = (sceneMgr.currentScene != MyClubSubScene.Type.VersusAction)
                     ? myClubMgr.versus.highlight : myClubMgr.versus.action;
        myClubMgr.versus.OnState(versusInfo.type);
        // These resets must follow the versusInfo assignment because ResetQStart switches on
        // versusInfo.type.
        versusInfo.ResetQCount();
        ResetQStart();
        SetSendQ(false);
        ResetQTime();

        MainTopUI.Active((versusInfo.isAction) ? 930269 : 930267); // 대항전 / 놀라운 순간

        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubVersusLobbySceneUI>(MyClubSceneUI.UIType.VersusLobby);
        if (null != subSceneUI)
        {
            subSceneUI.onClickRank = OnClickRank;
            subSceneUI.onClickReady = OnClickReady;
            subSceneUI.onClickRecord = OnClickRecord;
        }
        // The lobby UI stays hidden until Execute sees the lobby flag and calls Apply.
        UIUtil.SetActive(subSceneUI, false);
        sceneProtocol.OnSend_R_VERSUS_LOBBY_INFO((byte)versusInfo.type);

        packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_SCENE_VERSUS_LOBBY);
    }

    /// <summary>
    /// 업
    /// </summary>
    public override void Execute()
    {
        base.Execute();

        // The cache is reset before Apply, so the lobby is shown once for the flag set in Enter.
        if (packetCacheMgr.CheckFlag(PacketCacheManager.Flag.ON_ENTER_SCENE_VERSUS_LOBBY))
        {
            packetCacheMgr.Reset();
            Apply();
        }

        if(isSendQ == true)
        {
            // Frame-time countdown, so a round lasts the configured max search time in seconds
            // regardless of frame rate.
            curQTime -= Time.deltaTime;
            if(curQTime <= 0f)
            {
                // The round count is advanced first, so the max check and the searchSectionTID
                // lookup below use the new count.
                versusInfo.AddQCount(1);
                // 현재 시간 초기화
                ResetQTime();

                // 퀵매치 최대 회차에 도달하면 q 취소
                if (versusInfo.qCount >= MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_MATCH_SEARCH_MAX_SECTION))
                {
                    // When the configured maximum is reached, the queue stops, the count is
                    // cleared and a cancel is sent; the return skips the per-type handling.
                    SetSendQ(false);
                    versusInfo.ResetQCount();
                    sceneProtocol.OnSend_R_VERSUS_Q_CANCEL(versusInfo.type);
                    return;
                }
                else
                {
                    switch (versusInfo.type)
                    {
                        case MyClub.VersusType.Action:
                            // For action, every expired round below the maximum only asks to
                            // extend the queue.
                            sceneProtocol.OnSend_R_VERSUS_ACTION_Q_EXTEND();
                            break;
                        case MyClub.VersusType.Highlight:
                            // With a random start of 2, rounds 1 through 4 give false, true, true,
                            // true, and round 5 or later is forced back to false by the check
                            // below.
                            highlightQStart = highlightQCount <= versusInfo.qCount;
                            if (highlightQStart == true && 4 < versusInfo.qCount)
                            {
                                highlightQStart = false;
                            }
                            // 매칭중 UI에 매칭회차별 ui에 회차 표시를 위해 갱신
                            var vsGradeData = MyClubVersusGradePointTBL.GetData((int)versusInfo.type, versusInfo.curRank.grade);
                            if(vsGradeData != null)
                            {
                                var matchMakingUI = MainUI.GetUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI);
                                if (null != matchMakingUI)
                                {
                                    // The section entry is indexed by the current round, which the
                                    // max check above has kept below the configured maximum.
                                    matchMakingUI.Refresh(versusInfo, vsGradeData.searchSectionTID[versusInfo.qCount]);
                                }
                            }

                            if (highlightQStart == true)
                            {
                                // Sends 0 on the first qualifying round, where the count equals
                                // the start, and 1 on later ones. With a start of 2, round 2 sends
                                // 0 and rounds 3 and 4 send 1.
                                sceneProtocol.OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN((highlightQCount != versusInfo.qCount) ? (byte)1 : (byte)0);
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 씬 이탈
    /// </summary>
    public override void Exit()
    {
        // 선택한 대항전 인덱스 초기화
        versusInfo = null;
        if (null != subSceneUI) subSceneUI.Clear();
        sceneUI.InactiveSubSceneUI<MyClubVersusLobbySceneUI>(MyClubSceneUI.UIType.VersusLobby);
        base.Exit();
    }

    /// <summary>
    /// 백버튼을 통해 호출
    /// </summary>
    public override bool Back()
    {
        // The lobby returns to the main menu only when the scene stack is empty; otherwise it
        // reports that it did not handle the back press.
        if (1 > sceneMgr.stackCount)
        {
            scene.ChangeSubScene(Type.MainMenu);
            return true;
        }
        return false;
    }

    /// <summary>
    /// BackEvent 호출을 통해 호출
    /// </summary>
    public bool OnBack()
    {
        // Always reports the back event as handled.
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        // Always reports that the move was not handled.
        return false;
    }

    #region #### UI 이벤트 ####
    /// <summary>
    /// 데이터 표시
    /// </summary>
    public void Apply()
    {
        // 팝업 탭 표시
        UIUtil.SetActive(subSceneUI, true);

        if (null != subSceneUI)
        {
            // Pushes the current versus info into the sub-scene UI; if the UI could not be
            // activated, nothing is drawn.
            subSceneUI.Apply(versusInfo);
        }
    }

    /// <summary>
    /// 데이터 갱신
    /// </summary>
    public override void Adjust()
    {
    }

    /// <summary>
    /// 레디 버튼 클릭 이벤트
    /// </summary>
    /// <param name="type"></param>
    /// <param name="inning"></param>
    private void OnClickReady(int type, int inning, bool isContinue)
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        // Branches on the scene's own versusInfo.type, not on the type argument.
        switch (versusInfo.type)
        {
            case MyClub.VersusType.Action:
                if(isContinue == true)
                {
                    sceneProtocol.OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE();
                }
                else
                {
                    // Placement matches take priority over queueing until enough placement rounds
                    // have been played.
                    if (IsPlacemnetMatch(versusInfo))
                    {
                        OnEnterPlacementMatch(versusInfo);
                    }
                    else
                    {
                        // The cancel callback stops the countdown, restores the timer and tells
                        // the server to leave the queue.
                        MyClubVersusMatchMakingUI.Open(() =>
                        {
                            SetSendQ(false);
                            ResetQTime();
                            sceneProtocol.OnSend_R_VERSUS_Q_CANCEL(versusInfo.type);
                        }, versusInfo);

                        // Action joins immediately with the inning and current round count, and
                        // the countdown is not started here.
                        sceneProtocol.OnSend_R_VERSUS_ACTION_Q_JOIN((byte)inning, (byte)versusInfo.qCount);
                    }
                }
                break;
            case MyClub.VersusType.Highlight:
                if(isContinue == true)
                {
                    sceneProtocol.OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE();
                }
                else
                {
                    if (IsPlacemnetMatch(versusInfo))
                    {
                        OnEnterPlacementMatch(versusInfo);
                    }
                    else
                    {
                        // Picks a new random start round before each highlight search.
                        ResetQStart();
                        MyClubVersusMatchMakingUI.Open(() =>
                        {
                            SetSendQ(false);
                            ResetQTime();
                            sceneProtocol.OnSend_R_VERSUS_Q_CANCEL(versusInfo.type);
                        }, versusInfo);

                        // Highlight sends no join here; Execute sends the join once the countdown
                        // reaches the start round.
                        SetSendQ(true);              
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 랭킹 버튼 클릭 이벤트
    /// </summary>
    /// <param name="type"></param>
    private void OnClickRank(int type)
    {
        // Requests the first page of the individual ranking and flags the rank popup to open when
        // the response is cached.
        sceneProtocol.OnSend_R_VERSUS_USER_TOP_RANK((int)MyClub.Versus.RankType.Individual, type, 1);
        packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_POPUP_VERSUS_RANK);
    }

    /// <summary>
    /// 기록 버튼 클릭 이벤트
    /// </summary>
    /// <param name="page"></param>
    private void OnClickRecord(int page)
    {
        openPage = page;
        // Always fetches history page 1 plus totals; the requested page is kept for OnRecord.
        sceneProtocol.OnSend_R_VERSUS_RECORD_MATCH_HISTORY((byte)versusInfo.type, 1);
        sceneProtocol.OnSend_R_VERSUS_RECORD_TOTAL((byte)versusInfo.type);
    }

    /// <summary>
    /// 배치 시합 진입
    /// </summary>
    /// <param name="vsInfo"></param>
    private void OnEnterPlacementMatch(MyClub.VersusInfo vsInfo)
    {
        // Registers the scene's current versusInfo, and the sub-scene changes to match start only
        // after the box's callback fires.
        myClubMgr.placementMatch.SetPlacementMatch(versusInfo);

        MyClubVersusPlacementMatchBoxUI.Open(() =>
        {
            scene.ChangeSubScene(MyClubSubScene.Type.VersusMatchStart);
        });
    }

    /// <summary>
    /// 배치시합인지 체크
    /// </summary>
    /// <param name="vsInfo"></param>
    /// <returns></returns>
    private bool IsPlacemnetMatch(MyClub.VersusInfo vsInfo)
    {
        // With a configured max of 5, rounds 0 through 4 count as placement matches and round 5
        // onward queues normally.
        return myClubMgr.placementMatchRec.GetCurrRound(vsInfo.type) < MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT);
    }

    /// <summary>
    /// 기록 갱신
    /// </summary>
    public void OnRecord()
    {
        sceneProtocol.OnSend_R_VERSUS_RECORD_MATCH_HISTORY((byte)versusInfo.type, openPage);
    }

    /// <summary>
    /// 큐 시간 초기화
    /// </summary>
    public void ResetQTime()
    {
        // Restores the full per-round search time; it is called on entry, after each expired round
        // and on cancel.
        curQTime = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_MATCH_SEARCH_MAX_TIME);
    }

    /// <summary>
    /// 정규 돌발 q 시작 회차 초기화
    /// </summary>
    public void ResetQStart()
    {
        switch (versusInfo.type)
        {
            case MyClub.VersusType.Highlight:
                highlightQStart = false;
                // The integer overload of Random.Range excludes the upper bound, so the start
                // round is 1, 2 or 3.
                highlightQCount = Random.Range(1, 4);
                break;
            default:
                // Non-highlight types start with the flag already set, since only highlight uses a
                // delayed join.
                highlightQStart = true;
                break;
        }
    }

    /// <summary>
    /// 큐 요청 정보 설정
    /// </summary>
    /// <param name="isSend"></param>
    public void SetSendQ(bool isSend)
    {
        isSendQ = isSend;
    }
    #endregion
}
