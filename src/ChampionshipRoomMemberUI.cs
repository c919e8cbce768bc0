///--------------------------------------------------------------------------
/// 챔피언십 방 회원 틀
///--------------------------------------------------------------------------
using EventMode.Championship;
using System;
using UnityEngine;
using UnityEngine.UI;

// 챔피언십 방에 회원 정보
public class ChampionshipRoomMemberUI : UIBase {
    private enum UserType {
        None,
        Member,
        Viewer,
        Max,      // 최대값
    }

    [SerializeField] private Unit.UnitStringUI unit_Strings;
    [SerializeField] private ChampionshipRoomUserItemUI[] ui_UserItems;
    [SerializeField] private Text text_CurrType;
    [SerializeField] private Text text_PrevType;
    [SerializeField] private Text text_NextType;
    [SerializeField] private Text text_PrevPage;
    [SerializeField] private Text text_NextPage;
    [SerializeField] private Text text_MatchStart;
    [SerializeField] private Text text_MemberJoin;
    [SerializeField] private RectTransform rt_LayoutGroup;
    [SerializeField] private GameObject go_FeeTypeGroup;
    [SerializeField] private Image image_Gold;
    [SerializeField] private Image image_Cash;
    [SerializeField] private Button button_PrevType;
    [SerializeField] private Button button_NextType;
    [SerializeField] private Button button_PrevPage;
    [SerializeField] private Button button_NextPage;
    [SerializeField] private Button button_MemberJoin;
    [SerializeField] private Button button_ViewerJoin;
    [SerializeField] private Button button_MatchStart;

    public Action<int> onJoinMember { get; set; }
    public Action<int, int> onUserDetail { get; set; }
    public Action<bool> onMatchStart { get; set; }

    private UserList userList = null;
    private UserType curUserType = UserType.Member;
    private int curPageNo = 1;
    private int maxPageNo = 1;

    // 이벤트 모드 매니저
    private EventModeManager eventModeMgr {
        get { return Singleton<EventModeManager>.Inst; }
    }

    // 챔피언십 매니저
    private EventMode.ChampionshipManager champMgr {
        get { return eventModeMgr.champMgr; }
    }

    public override void Init() {
        base.Init();
        InitString();
    }

    public void Apply() {
        ResetData();
        Refresh();
    }

    public void Refresh() {
        RefreshData();
        RefreshList();
        RefreshUserType();
        RefreshPageNo();
        RefreshButton();
    }

    // 문자열 초기화 (고정 문자열)
    private void InitString() {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950044); // "팀"
    }

    // 데이터 초기화
    private void ResetData() {
        userList = null;
        curUserType = UserType.Member;
        curPageNo = 1;
        maxPageNo = 1;
    }

    // 챔피언십 유저 갱신
    private void RefreshData() {
        // Only Member and Viewer pick a list. For any other type, userList keeps whatever it held
        // before.
        if( curUserType == UserType.Member ) {
            userList = champMgr.memberList;
        }
        else if( curUserType == UserType.Viewer ) {
            userList = champMgr.viewerList;
        }

        float userCount = userList.Count;
        float uiItemCount = ( float )ui_UserItems.Length;
        // Page count rounds up: 11 users in 5 item slots gives 3 pages. An empty list still counts
        // as 1 page, so the pager reads 1/1 rather than 1/0.
        maxPageNo = ( 0.0f < userCount ) ? Mathf.CeilToInt( userCount / uiItemCount ) : 1;
    }

    // 챔피언십 유저 리스트 표시
    private void RefreshList() {
        int dataCount = ui_UserItems.Length;
        // Page 2 with 5 slots starts at index 5 and fills slots from indices 5..9.
        int firstIdx = ( curPageNo - 1 ) * dataCount;

        for( int i = 0 ; i < dataCount ; ++i ) {
            EventMode.Championship.User userData = userList.Get( firstIdx + i );        // 챔피언십 유저
            // When Get returns null for a slot, the item's Apply hides it. That is how a short
            // last page shows fewer rows.
            ui_UserItems[i].Apply( userData );
            // The handler is reassigned on every refresh, so a slot always reports the user it
            // currently shows.
            ui_UserItems[i].onDetail = OnUserDetailView;
        }
    }

    // 갱신-유저 타입 (팀/구경꾼)
    private void RefreshUserType() {
        UserType nextPrevType = GetUserType( -1 );
        UserType nextNextType = GetUserType( 1 );
        // None and Max are only bounds. A neighbour equal to either means there is no type in that
        // direction, so the button is disabled.
        UIUtil.SetButtonEnabled( button_PrevType, ( ( ( int )nextPrevType > ( int )UserType.None ) ? true : false ) );
        UIUtil.SetButtonEnabled( button_NextType, ( ( ( int )nextNextType < ( int )UserType.Max ) ? true : false ) );

        UIUtil.SetText( text_PrevType, GetTypeName( nextPrevType ) );
        UIUtil.SetText( text_NextType, GetTypeName( nextNextType ) );
        UIUtil.SetText( text_CurrType, GetTypeName( curUserType ) );
    }

    private void RefreshPageNo() {
        UIUtil.SetButtonEnabled( button_PrevPage, ( 1 < curPageNo ) );
        UIUtil.SetButtonEnabled( button_NextPage, ( curPageNo < maxPageNo ) );

        // Each label shows the page its button would open, already clamped. On page 1 of 3, prev
        // shows 1/3 and next shows 2/3.
        UIUtil.SetText( text_PrevPage, "{0}/{1}", GetPageNo( -1 ), maxPageNo );
        UIUtil.SetText( text_NextPage, "{0}/{1}", GetPageNo( 1 ), maxPageNo );
    }

    // 갱신-하단 버튼(방입장, 경기시작 등)
    private void RefreshButton() {
        bool isJoinRoom = champMgr.isJoinRoom;                      // 참가중인 방이니?
        bool isPlaying = champMgr.roomInfo.isPlaying;               // 경기중이니?
        bool isViewer = ( champMgr.userInfo != null && champMgr.userInfo.isViewer );       // 관전자니?(본인)

        // This button is shown only on the viewer list and is disabled once the player is in a
        // room.
        UIUtil.SetActive( button_ViewerJoin, ( curUserType == UserType.Viewer ) );      // 선수 타입이 뷰어일 때만 버튼 보임
        UIUtil.SetButtonEnabled( button_ViewerJoin, ( !champMgr.isJoinRoom ) );         // 참가중인 방이면 버튼 비활성

        if( isPlaying == false ) {  // 경기가 끝난 방
            UIUtil.SetActive( button_MemberJoin, ( ( isJoinRoom == false ) && ( curUserType == UserType.Member ) ) );       // 방 참가

            // 입장 금액이 있는 경우 참가비 표시, 없는 경우 "무료로 참가하실 수 있습니다"
            int joinFee = champMgr.roomInfo.joinFee;                    // 참가비
            MoneyType joinFeeType = champMgr.roomInfo.joinFeeType;        // 참가비 타입
            if( joinFee <= 0 ) {        // 참가비가 없는 경우(무료)
                UIUtil.SetText( text_MemberJoin, 950115 );    // 무료로 참가하실 수 있습니다.
                UIUtil.SetActive( go_FeeTypeGroup, false );
            }
            else {           // 유료
                UIUtil.SetText( text_MemberJoin, 950031, Manage.Utility.GetNumberString( joinFee ) ); // 참가비
                UIUtil.SetActive( go_FeeTypeGroup, true );
                UIUtil.SetActive( image_Gold, joinFeeType == MoneyType.Gold );
                UIUtil.SetActive( image_Cash, joinFeeType == MoneyType.Cash );
            }

            // A player already in the room can still press join if they are there as a viewer.
            UIUtil.SetButtonEnabled( button_MemberJoin, ( ( !isJoinRoom ) || ( isViewer == true ) ) ); // 관전자라면 버튼표시
            // The fee label and icon group may have just been toggled, so the layout is rebuilt
            // now to size it in this frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate( rt_LayoutGroup );

            UIUtil.SetActive( button_MatchStart, false );
        }
        else if( isJoinRoom == false ) {    // 경기 진행중이며 참여하고 있지 않은 경우 
            UIUtil.SetActive( button_MemberJoin, false );
            UIUtil.SetActive( button_MatchStart, false );
        }
        else { // 경기 진행중이며 참여한 경우
            UIUtil.SetActive( button_MemberJoin, false );
            UIUtil.SetActive( button_MatchStart, ( isJoinRoom && !isViewer ) ); // 관전자면 숨기기

            int curRoundOf;
            // 1. 이라운드가 지나간 라운드면 다음라운드를 대기합니다. 
            if( champMgr.userInfo.roundNo < champMgr.curRoundNo ) {
                // 다음라운드-of를 가져옴
                curRoundOf = EventMode.Utility.GetRoundof( champMgr.userInfo.roundNo + 1, champMgr.roomInfo.totalRound );
                UIUtil.SetText( text_MatchStart, 950079, EventMode.Utility.GetChampionshipRoundOfName( curRoundOf ) ); // {0} 경기 대기중

                UIUtil.SetButtonEnabled( button_MatchStart, false );
            }
            else {
                int roomCurRoundNo = champMgr.curRoundNo;                               // 방의 현재 라운드
                int userRoundNo = champMgr.userInfo.roundNo;                                // 유저의 현재 라운드
                int userSeedNo = ( champMgr.userInfo == null ) ? 0 : champMgr.userInfo.seedNo;     // 시드 넘버
                // A missing userInfo searches with seed 0.
                RoundMatch roundMatch = champMgr.schedule.FindUserMatch( userSeedNo, roomCurRoundNo );

                // 2. 방의 라운드가 유저의 라운드보다 작거나, 유저의 매치 정보가 현재 라운드에는 없을수가 있다.(부전승 처리)
                if( ( userRoundNo < roomCurRoundNo ) ||
                    ( roundMatch == null ) ) {    // 부전승 입니다.
                    UIUtil.SetText( text_MatchStart, 950067, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) );
                    UIUtil.SetButtonEnabled( button_MatchStart, false );
                }
                else {
                    switch( roundMatch.matchState ) {
                        case MatchState.Wait:    // 경기 대기중
                            // Play states not listed here leave the label and button as an earlier
                            // refresh left them.
                            switch( roundMatch.playState ) {
                                case PlayState.ReadyPlay: // 룰렛 -> 준비
                                    // 3. 경기 대기중 상태라면 룰렛이든 스크랫치든 상태는 준비로 보여주어야 한다.(방장의 선택에 따라 다른 룰을 보여준다.)
                                    if( champMgr.userInfo.isReady == true ) {
                                        UIUtil.SetText( text_MatchStart, 950107 );  // 준비 완료
                                    }
                                    else {
                                        UIUtil.SetText( text_MatchStart, 950069, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) ); // 팀 참가
                                    }
                                    UIUtil.SetButtonEnabled( button_MatchStart, ( !champMgr.userInfo.isReady ) );
                                    break;
                                case PlayState.SinglePlay: // 스크래치
                                    // 4. 경기 대기중 상태면서 혼자플레이 상태라면 팀참가 대신 팀 시작으로 보여준다.
                                    UIUtil.SetText( text_MatchStart, 950032, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) ); // 팀 시작
                                    UIUtil.SetButtonEnabled( button_MatchStart, true );
                                    break;
                                case PlayState.BlockPlay: // BYE -> 부전승
                                           // 5. 경기 대기중 상태면서 부전승 상태라면 부전승으로 보여준다.
                                    UIUtil.SetText( text_MatchStart, 950067, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) );
                                    UIUtil.SetButtonEnabled( button_MatchStart, false );
                                    break;
                            }
                            break;
                        case MatchState.Playing:     // 경기 진행중
                                                        // 6. 경기 진행중일때는 팀시작으로 보여주어야 한다.
                            UIUtil.SetText( text_MatchStart, 950033, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) );

                            UIUtil.SetButtonEnabled( button_MatchStart, true );
                            break;
                        case MatchState.End:         // 경기 종료
                            // In this branch roundNo is at least curRoundNo, so this holds only
                            // when they are equal. The match is over but the player has not moved
                            // on, so they wait for the next round.
                            if( champMgr.userInfo.roundNo <= champMgr.curRoundNo ) {
                                // 7. 경기 종료이지만 추가 경기가 없을시는 강제 부전승을 보여준다. (다음 라운드 기다림)
                                // 다음라운드-of를 가져옴
                                curRoundOf = EventMode.Utility.GetRoundof( champMgr.userInfo.roundNo + 1, champMgr.roomInfo.totalRound );
                                UIUtil.SetText( text_MatchStart, 950079, EventMode.Utility.GetChampionshipRoundOfName( curRoundOf ) ); // {0} 경기 대기중

                                UIUtil.SetButtonEnabled( button_MatchStart, false );
                            }
                            else {
                                // 8. 해당 라운드에 경기 자체가 존재는 하지만 다음 라운드로 진출한 경우 승리를 표시해줌
                                UIUtil.SetText( text_MatchStart, 950045, EventMode.Utility.GetChampionshipRoundOfName( champMgr.curRoundOf ) ); // {0} 승리
                                UIUtil.SetButtonEnabled( button_MatchStart, false );
                            }
                            break;
                    }
                }
            }
        }
    }

    // 타입별 이름 가져오기
    private int GetTypeName( UserType type ) {
        switch( type ) {
            case UserType.Member:
                return 950029;
            case UserType.Viewer:
                return 950030;
        }

        // The None and Max bounds have no name and return 0.
        return 0;
    }

    // 유저 타입 가져오기
    private UserType GetUserType( int addValue ) {
        // The result can be None or Max. Callers treat those as "no neighbour".
        int idx = Mathf.Clamp( ( int )curUserType + addValue, ( int )UserType.None, ( int )UserType.Max );
        return ( UserType )idx;
    }

    // 페이지 가져오기
    private int GetPageNo( int addpageNo) {
        // The result is kept within 1..maxPageNo, so paging past either end stays on the edge
        // page.
        return Mathf.Clamp( curPageNo + addpageNo, 1, maxPageNo );
    }

    // 유저 타입 변경
    private void OnChangeUserType( UserType userType ) {
        // 뷰어의 경우 아직 알수 없음. 준비중. 혹시몰라 여기에 메시지 박스 보이기.
		if(userType == UserType.Viewer) {
			// The viewer list cannot be reached from here. The type stays as it was and only the
			// message box opens.
			MessageBoxUI.Open( MsgType.Ok, 950105 );  // 준비중입니다.
			return;
		}

        // The reset comes first so a type switch always starts on page 1 with a freshly counted
        // page total.
        ResetData();
        curUserType = userType;
        Refresh();
    }

    // 페이지 변경
    private void OnChangePage( int pageNo ) {
        curPageNo = pageNo;
        // The cached userList and maxPageNo are reused. Only the list, pager and buttons are
        // redrawn.
        RefreshList();

        RefreshPageNo();
        RefreshButton();
    }

    // 선수 상세보기
    private void OnUserDetailView( int accountID, int accountDivision ) {
        if( onUserDetail != null ) {
            onUserDetail( accountID, accountDivision );
        }
    }
    #region Event
    // 유저 타입 - 다음
    public void OnClickNextType() {
        OnChangeUserType( GetUserType( 1 ) );
    }

    // 유저 타입 - 이전
    public void OnClickPrevType() {
        OnChangeUserType( GetUserType( -1 ) );
    }

    // 페이지 - 다음
    public void OnClickNextPage() {
        OnChangePage( GetPageNo( 1 ) );
    }

    // 페이지 - 이전
    public void OnClickPrevPage() {
        OnChangePage( GetPageNo( -1 ) );
    }

    // 팀 시작 버튼
    public void OnClickMatchStart() {
        if( onMatchStart != null ) {
            // This sends the opposite of the current ready flag, so the same button both readies
            // and un-readies.
            onMatchStart( !champMgr.userInfo.isReady );   // 준비 메시지 보냄
        }
    }

    // 팀 참가 버튼
    public void OnClickJoinMember() {
        if( onJoinMember == null ) {
            return;
        }

        onJoinMember( champMgr.roomInfo.roomID );
    }

    public void OnClickJoinViewer() {

    }
    #endregion
}
