/*
 * Shows the bracket screen of a custom championship room. It reads roomInfo, memberList, schedule
 * and userInfo from the ChampionshipManager singleton, picks one of four pages (member list, round
 * bracket, final bracket, result) from the room's championship state, and sets the menu and game
 * buttons from the room state. Init must run first: it initializes every child page and routes
 * their user-detail callbacks through OnUserDetail. Apply and Refresh share the same flow and
 * differ only in whether the bracket pages get Apply or Refresh. The OnClick handlers do no work
 * of their own; each invokes a public Action that the owner assigns.
 */
using Lorrotix.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 대항전 대진표 화면 UI 입니다.
/// </summary>
public class ChampionshipCustomRoomSceneUI : UIBase
{
    #region ([SerializeField] private) 변수
    /// <summary>
    /// String unit whose slots 0 to 5 are filled once by InitString with table string IDs.
    /// </summary>
    [SerializeField] private Unit.UnitStringUI unit_Strings = null;

    /// <summary>
    /// Room summary panel that receives champMgr.roomInfo on every Apply and Refresh, whatever the
    /// championship state.
    /// </summary>
    [SerializeField] private ChampionshipCustomRoomUI ui_RoomInfo = null;
    [SerializeField] private ChampionshipCustomUserPageUI ui_UserPage = null;
    /// <summary>
    /// Round and final pages share one type; Apply chooses between them by the size of the current
    /// round in the schedule.
    /// </summary>
    [SerializeField] private ChampionshipRoomRoundPageUI ui_RoundPage = null;
    [SerializeField] private ChampionshipRoomRoundPageUI ui_FinalPage = null;
    /// <summary>
    /// Result page, shown only in the Reward championship state; it gets no user-detail callback in
    /// Init.
    /// </summary>
    [SerializeField] private ChampionshipRoomResultPageUI ui_ResultPage = null;

    /// <summary>
    /// Menu buttons that RefreshMenuButton enables or disables but never hides, except the cheat
    /// tool, which it hides.
    /// </summary>
    [SerializeField] private Button button_Lineup = null;
    [SerializeField] private Button button_Schedule = null;
    [SerializeField] private Button button_Reward = null;
    [SerializeField] private Button button_Rule = null;
    [SerializeField] private Button button_CheatTool = null;

    /// <summary>
    /// Visible only in the Recruit and StartWait room states, and clickable only in Recruit for the
    /// room manager once enough members have joined.
    /// </summary>
    [SerializeField] private UIButton button_ForceStart = null;

    /// <summary>
    /// In the play states, MatchStart and RoomExit are never shown together: one is shown exactly
    /// when the other is hidden.
    /// </summary>
    [SerializeField] private UIButton button_MatchStart = null;
    [SerializeField] private UILabel label_MatchStart = null;

    [SerializeField] private UIButton button_RoomExit = null;
    #endregion

    #region 변수
    private int curPageNo = 1;
    private int maxPageNo = 1;

    private int curUserIdx = 0;
    #endregion

    #region 프로퍼티
    /// <summary>
    /// Callbacks assigned by the owner; when one is null, the matching click does nothing.
    /// </summary>
    public Action onDetailRewardPopup { get; set; }
    public Action onLineupPopup { get; set; }
    public Action onSchedule { get; set; }
    public Action onUserInvite { get; set; }

    public Action onCheatTool { get; set; }

    /// <summary>
    /// Receives the account ID and division number that a child page reports when a user entry is
    /// selected.
    /// </summary>
    public Action<int, int> onUserDetail { get; set; }

    /// <summary>
    /// Receives the inverse of the user's current ready flag, so each click asks to toggle
    /// readiness.
    /// </summary>
    public Action<bool> onMatchStart { get; set; }
    public Action onRoomExit { get; set; }

    public Action onRuleView { get; set; }

    /// <summary>
    /// Invoked by OnClickForceStart; the button is enabled only for the room manager once the room
    /// meets its minimum member count.
    /// </summary>
    public Action onForceStart { get; set; }

    //-------------------------------------------------------------------------------------------------------------------

    private ChampionshipManager champMgr => Singleton<ChampionshipManager>.Inst;
    #endregion

    #region 기본함수
    /// <summary>
    /// 기본 초기화 함수 입니다.
    /// </summary>
    public override void Init()
    {
        // Base initialization runs before any child page is set up.
        base.Init();

        InitString();

        if (null != ui_RoomInfo)
        {
            ui_RoomInfo.Init();
        }

        if (null != ui_UserPage)
        {
            ui_UserPage.Init();
            // Binding the private OnUserDetail instead of the public property lets the owner
            // assign onUserDetail after Init, because the property is read at click time.
            ui_UserPage.onUserDetail = OnUserDetail;
        }

        if (null != ui_RoundPage)
        {
            ui_RoundPage.Init();
            ui_RoundPage.onUserDetail = OnUserDetail;
        }

        if (null != ui_FinalPage)
        {
            ui_FinalPage.Init();
            ui_FinalPage.onUserDetail = OnUserDetail;
        }

        if (null != ui_ResultPage)
        {
            // The result page is initialized but gets no detail callback, unlike the other three
            // pages.
            ui_ResultPage.Init();
        }
    }

    /// <summary>
    /// 데이터 적용 함수 입니다.
    /// </summary>
    public void Apply()
    {
        if (null != ui_RoomInfo)
        {
            // The summary panel is updated before the page switch, so it reflects the room in
            // every state.
            ui_RoomInfo.Apply(champMgr.roomInfo);
        }

        // champMgr.roomInfo is dereferenced here without a check, so it must be set before Apply
        // runs; states other than the three listed leave page visibility as it was.
        switch (champMgr.roomInfo.champState)
        {
            case Championship.ChampState.Wait:
                UIUtil.SetActive(ui_UserPage, true);
                UIUtil.SetActive(ui_RoundPage, false);
                UIUtil.SetActive(ui_FinalPage, false);
                UIUtil.SetActive(ui_ResultPage, false);

                if (null != ui_UserPage)
                {
                    ui_UserPage.Apply(champMgr.memberList);
                }
                break;
            case Championship.ChampState.Tournament:
                {
                    // Looks up the current round by roundNo; a round whose Count is 2 or less is
                    // drawn on the final page, so a Count of 8 uses the round page and a Count of
                    // 2 uses the final page.
                    var curRound = champMgr.schedule.Find(champMgr.roomInfo.roundNo);
                    bool final = curRound.Count <= 2 ? true : false;

                    UIUtil.SetActive(ui_UserPage, false);
                    UIUtil.SetActive(ui_ResultPage, false);

                    // Exactly one of the two bracket pages is active, chosen by the same flag that
                    // picks which one receives data.
                    UIUtil.SetActive(ui_FinalPage, final);
                    UIUtil.SetActive(ui_RoundPage, !final);

                    if (final)
                    {
                        // Apply is the first-time fill of the bracket page; Refresh below calls
                        // the page's Refresh with the same arguments.
                        ui_FinalPage.Apply(champMgr.roomInfo, champMgr.memberList, curRound);
                    }
                    else
                    {
                        ui_RoundPage.Apply(champMgr.roomInfo, champMgr.memberList, curRound);
                    }
                }
                break;
            case Championship.ChampState.Reward:
                UIUtil.SetActive(ui_UserPage, false);
                UIUtil.SetActive(ui_FinalPage, false);
                UIUtil.SetActive(ui_RoundPage, false);
                UIUtil.SetActive(ui_ResultPage, true);

                if (null != ui_ResultPage)
                {
                    ui_ResultPage.Apply(champMgr.roomInfo, champMgr.userInfo);
                }
                break;
        }

        // Popups are checked after the pages are set up and before the buttons are set.
        ShowPopups();

        RefreshMenuButton();
        RefreshGameButton();
    }

    /// <summary>
    /// 데이터 갱신 함수 입니다.
    /// </summary>
    public void Refresh()
    {
        // Same flow as Apply; only the bracket pages are updated with Refresh, while the user page
        // and result page still get Apply.
        if (null != ui_RoomInfo)
        {
            ui_RoomInfo.Apply(champMgr.roomInfo);
        }

        switch (champMgr.roomInfo.champState)
        {
            case Championship.ChampState.Wait:
                UIUtil.SetActive(ui_UserPage, true);
                UIUtil.SetActive(ui_RoundPage, false);
                UIUtil.SetActive(ui_FinalPage, false);
                UIUtil.SetActive(ui_ResultPage, false);

                if (null != ui_UserPage)
                {
                    ui_UserPage.Apply(champMgr.memberList);
                }
                break;
            case Championship.ChampState.Tournament:
                {
                    // Uses the same rule as Apply: Count of 2 or less selects the final page.
                    var curRound = champMgr.schedule.Find(champMgr.roomInfo.roundNo);
                    bool final = curRound.Count <= 2 ? true : false;

                    UIUtil.SetActive(ui_UserPage, false);
                    UIUtil.SetActive(ui_ResultPage, false);

                    UIUtil.SetActive(ui_FinalPage, final);
                    UIUtil.SetActive(ui_RoundPage, !final);

                    if (final)
                    {
                        ui_FinalPage.Refresh(champMgr.roomInfo, champMgr.memberList, curRound);
                    }
                    else
                    {
                        ui_RoundPage.Refresh(champMgr.roomInfo, champMgr.memberList, curRound);
                    }
                }
                break;
            case Championship.ChampState.Reward:
                UIUtil.SetActive(ui_UserPage, false);
                UIUtil.SetActive(ui_FinalPage, false);
                UIUtil.SetActive(ui_RoundPage, false);
                UIUtil.SetActive(ui_ResultPage, true);

                if (null != ui_ResultPage)
                {
                    ui_ResultPage.Apply(champMgr.roomInfo, champMgr.userInfo);
                }
                break;
        }

        // ShowPopups runs on each Refresh as well; its settings flags keep each message from
        // showing again once it has been shown.
        ShowPopups();

        RefreshMenuButton();
        RefreshGameButton();
    }

    /// <summary>
    /// 기본 문자열 설정 함수 입니다.
    /// </summary>
    private void InitString()
    {
        // Each call binds a slot index of unit_Strings to a string-table ID; the trailing comments
        // name the slot's role.
        Unit.UnitStringUI.Set(unit_Strings, 0, 950035);//대진표 화면 제목
        Unit.UnitStringUI.Set(unit_Strings, 1, 950036);//1~16강/8강/4강 타이틀 형식
        Unit.UnitStringUI.Set(unit_Strings, 2, 950037);//결승전 타이틀
        Unit.UnitStringUI.Set(unit_Strings, 3, 950081);//이번
        Unit.UnitStringUI.Set(unit_Strings, 4, 950134);//지난
        Unit.UnitStringUI.Set(unit_Strings, 5, 950609);//팀 구성
    }

    /// <summary>
    /// Lineup needs a custom-room join; Schedule and Reward also need the room to be playing; Rule
    /// is always enabled.
    /// </summary>
    private void RefreshMenuButton()
    {
        bool memberBtn = champMgr.isCustomJoin;
        bool play = champMgr.roomInfo.isPlaying;

        UIUtil.SetButtonEnabled(button_Lineup, memberBtn);
        UIUtil.SetButtonEnabled(button_Schedule, memberBtn && play);
        UIUtil.SetButtonEnabled(button_Reward, memberBtn && play);
        UIUtil.SetButtonEnabled(button_Rule, true);

        // The cheat tool button is hidden on every refresh, whatever the user or room state.
        UIUtil.SetActive(button_CheatTool, false);
    }

    /// <summary>
    /// Chooses the visibility, enabled state and label of the ForceStart, MatchStart and RoomExit
    /// buttons from the room state and the user's match in the current round.
    /// </summary>
    private void RefreshGameButton()
    {
        var room = champMgr.roomInfo;
        var user = champMgr.userInfo;

        // curMatch is null when the user's seed has no match in the current round; the play states
        // treat that as an exit case.
        var curMatch = champMgr.schedule.FindUserMatch(user.seedNo, room.roundNo);

        bool isJoin = room.isJoinRoom;
        bool isManager = room.IsManager(Singleton<UserInfo>.Inst.accountID);
        // For example, with minMemberCount 4 and memberCount 3 this is false, so ForceStart stays
        // disabled even for the manager.
        bool isMemberCheck = room.minMemberCount <= room.memberCount;

        // The current round's display name is passed as a format argument to each MatchStart label
        // below.
        string champRoundName = Championship.Utility.GetChampionshipRoundOfName(room.roundOf);

        switch (room.roomState)
        {
            case Championship.RoomState.Recruit:
                UIUtil.SetActive(button_ForceStart, true);
                UIUtil.SetActive(button_MatchStart, false);
                UIUtil.SetActive(button_RoomExit, false);

                UIUtil.SetButtonEnabled(button_ForceStart, isManager && isMemberCheck);
                break;
            case Championship.RoomState.StartWait:
                UIUtil.SetActive(button_ForceStart, true);
                UIUtil.SetActive(button_MatchStart, false);
                UIUtil.SetActive(button_RoomExit, false);

                UIUtil.SetButtonEnabled(button_ForceStart, false);
                break;
            case Championship.RoomState.PlayReady:
                {
                    // Exit when there is no match, or when the match is over and another seed won.
                    // With winSeedNo 5 and user seedNo 3 RoomExit is shown; with winSeedNo 3
                    // MatchStart stays, labelled for the End state.
                    bool exit = false;

                    if (null != curMatch)
                    {
                        exit = (curMatch.isMatchEnd && curMatch.winSeedNo != user.seedNo) ? true : false;
                    }
                    else
                    {
                        exit = true;
                    }

                    UIUtil.SetActive(button_ForceStart, false);
                    UIUtil.SetActive(button_MatchStart, !exit);
                    UIUtil.SetActive(button_RoomExit, exit);

                    // curMatch cannot be null here, since a null match always sets exit.
                    if (!exit)
                    {
                        bool enable = false;

                        // If matchState matches none of the cases, the label gets string ID 0 and
                        // the button stays disabled.
                        int stringIdx = 0;
                        switch (curMatch.matchState)
                        {
                            case Championship.MatchState.Wait:
                                // While waiting, the button can be pressed only by a user who is
                                // not ready yet, and the label shows which of the two waiting
                                // texts applies.
                                enable = !user.isReady;
                                stringIdx = user.isReady ? 950107 : 950069;
                                break;
                            case Championship.MatchState.Playing:
                                enable = true;
                                stringIdx = 950033;
                                break;
                            case Championship.MatchState.End:
                                enable = false;
                                stringIdx = 950045;
                                break;
                        }

                        UIUtil.SetButtonEnabled(button_MatchStart, enable);
                        UIUtil.SetText(label_MatchStart, stringIdx, champRoundName);
                    }
                }
                break;
            case Championship.RoomState.PlaySingle:
                {
                    bool exit = false;

                    if (null != curMatch)
                    {
                        exit = (curMatch.isMatchEnd && curMatch.winSeedNo != user.seedNo) ? true : false;
                    }
                    else
                    {
                        exit = true;
                    }

                    UIUtil.SetActive(button_ForceStart, false);
                    UIUtil.SetActive(button_MatchStart, !exit);
                    UIUtil.SetActive(button_RoomExit, exit);

                    if (!exit)
                    {
                        // In single play the button stays enabled until the match ends, whatever
                        // the match state.
                        UIUtil.SetButtonEnabled(button_MatchStart, !curMatch.isMatchEnd);

                        int stringIdx = 0;
                        switch (curMatch.matchState)
                        {
                            case Championship.MatchState.Wait:
                                stringIdx = 950032;
                                break;
                            case Championship.MatchState.Playing:
                                stringIdx = 950033;
                                break;
                            case Championship.MatchState.End:
                                stringIdx = 950045;
                                break;
                        }
                        UIUtil.SetText(label_MatchStart, stringIdx, champRoundName);
                    }
                }
                break;
            case Championship.RoomState.PlayBlock:
                {
                    bool exit = false;

                    if (null != curMatch)
                    {
                        exit = (curMatch.isMatchEnd && curMatch.winSeedNo != user.seedNo) ? true : false;
                    }
                    else
                    {
                        exit = true;
                    }

                    UIUtil.SetActive(button_ForceStart, false);
                    UIUtil.SetActive(button_MatchStart, !exit);
                    UIUtil.SetActive(button_RoomExit, exit);

                    if (!exit)
                    {
                        // In block play the button is enabled only while the match is Playing, so
                        // the Wait and End labels show on a disabled button.
                        UIUtil.SetButtonEnabled(button_MatchStart, curMatch.matchState == Championship.MatchState.Playing);

                        int stringIdx = 0;
                        switch (curMatch.matchState)
                        {
                            case Championship.MatchState.Wait:
                                stringIdx = 950067;
                                break;
                            case Championship.MatchState.Playing:
                                stringIdx = 950033;
                                break;
                            case Championship.MatchState.End:
                                stringIdx = 950045;
                                break;
                        }
                        UIUtil.SetText(label_MatchStart, stringIdx, champRoundName);
                    }
                }
                break;
            // In the Reward state MatchStart is always shown and enabled, with a literal label
            // rather than a string-table ID.
            case Championship.RoomState.Reward:
                UIUtil.SetActive(button_ForceStart, false);
                UIUtil.SetActive(button_MatchStart, true);
                UIUtil.SetActive(button_RoomExit, false);

                UIUtil.SetButtonEnabled(button_MatchStart, true);
                UIUtil.SetText(label_MatchStart, "결과 확인");
                break;
            // Any other room state hides all three buttons.
            default:
                UIUtil.SetActive(button_ForceStart, false);
                UIUtil.SetActive(button_MatchStart, false);
                UIUtil.SetActive(button_RoomExit, false);
                break;
        }
    }
    #endregion

    #region 팝업 관련
    /// <summary>
    /// 팝업 노출 처리 함수 입니다.
    /// </summary>
    private void ShowPopups()
    {
        // Popups are shown only to users who joined the custom room.
        if (!champMgr.isCustomJoin)
        {
            return;
        }

        // The round-update flag is cleared before the message opens, so the announcement shows
        // once each time the flag is set.
        if (GameSetting.isChampRoundUpdate)
        {
            GameSetting.UpdateSetting(SettingType.ChampRoundUpdate, false);
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950113, Championship.Utility.GetChampionshipRoundOfName(champMgr.roomInfo.roundOf)));
        }
        else
        {
            // The unearned-win notice is checked only while the room is in round 1 or earlier.
            if (champMgr.roomInfo.roundNo > 1)
            {
                return;
            }

            Championship.RoundMatch match = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, 1);
            if (null == match)
            {
                return;
            }

            // Shown when the user's round-1 match is already over, the notice has not been shown
            // before, and no member holds the opponent's seed (botSeedNo); the flag is set first
            // so it shows only once.
            if (match.isMatchEnd && false == GameSetting.isChampUnearnedWin &&
                null == champMgr.memberList.FindBySeedNo(match.botSeedNo))
            {
                GameSetting.UpdateSetting(SettingType.ChampUnearnedWin, true);

                int curRoundOf = champMgr.roomInfo.roundOf;
                // The next round's size comes from round number 2 and the total round count.
                int nextRoundOf = Championship.Utility.GetRoundof(2, champMgr.roomInfo.totalRoundNo);
                var nextTime = champMgr.roomInfo.remainTimer.expireTime;
                int stringIdx = 0;

                bool skip = false;
                if (champMgr.isCustomJoin)
                {
                    // skip is true when the defined interval value is 0 or less, which selects the
                    // first message ID below.
                    skip = 0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.ChampionshipIntervalTimeSkip) ? false : true;
                }
                else if (champMgr.isOfficialJoin)
                {
                    skip = 0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.IntervalTimeSkipOfficial) ? false : true;
                }

                stringIdx = skip ? 950102 : 950615;

                // The message gets the current and next round names, then the hour and minute of
                // the room timer's expiry.
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(stringIdx
                    , Championship.Utility.GetChampionshipRoundOfName(curRoundOf)
                    , Championship.Utility.GetChampionshipRoundOfName(nextRoundOf)
                    , nextTime.Hour, nextTime.Minute));
            }
        }
    }

    #endregion

    #region Notify 함수

    /// <summary>
    /// 유저 상세 보기 버튼을 눌렀을 때 발생하는 이벤트
    /// </summary>
    /// <param name="accountID">유저 어카운트 ID</param>
    /// <param name="divisionNo">유저 디비전 번호</param>
    private void OnUserDetail(int accountID, int divisionNo)
    {
        // Forwards child-page selections to the owner; nothing happens when onUserDetail is
        // unassigned.
        if (onUserDetail != null)
        {
            onUserDetail(accountID, divisionNo);
        }
    }
    #endregion

    #region Event 함수
    /// <summary>
    /// 확인 버튼 클릭 사운드 입니다.
    /// </summary>
    public void OnOKSound()
    {
        // Plays the UI confirm sound; no callback is involved.
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    /// <summary>
    /// 라인업 버튼 클릭시 호출
    /// </summary>
    public void OnClickLineup()
    {
        if (onLineupPopup != null)
        {
            onLineupPopup();
        }
    }

    /// <summary>
    /// 상세보기 클릭 이벤트
    /// </summary>
    public void OnClickDetailReward()
    {
        if (onDetailRewardPopup != null)
        {
            onDetailRewardPopup();
        }
    }

    /// <summary>
    /// 일정 클릭 이벤트
    /// </summary>
    public void OnClickSchedule()
    {
        if (onSchedule != null)
        {
            onSchedule();
        }
    }

    /// <summary>
    /// 플레이어 초대하기 버튼 클릭
    /// </summary>
    public void OnClickUserInvite()
    {
        if (onUserInvite != null)
        {
            onUserInvite();
        }
    }

    /// <summary>
    /// 규칙 도움말 클릭시 호출
    /// </summary>
    public void OnClickRule()
    {
        if (null != onRuleView)
        {
            onRuleView();
        }
    }

    public void OnClickForceStart()
    {
        if (null != onForceStart)
        {
            onForceStart();
        }
    }

    public void OnClickMatchStart()
    {
        if (null != onMatchStart)
        {
            // The argument is the opposite of userInfo.isReady, so a ready user sends false and a
            // user who is not ready sends true.
            onMatchStart(!champMgr.userInfo.isReady);
        }
    }

    public void OnClickRoomExit()
    {
        if (null != onRoomExit)
        {
            onRoomExit();
        }
    }

    public void OnClickCheatTool()
    {
        if (null != onCheatTool)
        {
            onCheatTool();
        }
    }
    #endregion
}
