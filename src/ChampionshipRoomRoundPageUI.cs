/*
 * Shows the current round's matches of a championship room as a paged list with previous and next
 * buttons. Apply resets to page 1 and calls Refresh, which stores the room, user list and round,
 * then rebuilds the pooled items for the current page and updates the paging buttons and labels.
 * Button clicks clamp the new page number and rebuild from the stored data without fetching again.
 * Detail requests from items are forwarded through onUserDetail. Two nested serializable groups
 * compute their own page counts from manager data against their own slot arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;
using UnityObject = UnityEngine.Object;

//====================================================================================
//
// [유저 리스트 페이징] 챔피언십 경기장 {대기 & 대진표}
//
//====================================================================================
public class ChampionshipRoomRoundPageUI : UIBase
{
    //----------------------------------------------------------------------------
    [Serializable]
    public class WaitStateGroup
    {
        public GameObject gameObject;

        // 대기 인원 목록
        public ChampionshipCustomMemberItemUI[] ui_Members = null;

        //----------------------------------------------------------------------------
        private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

        /// <summary>
        /// Read from the manager on every access, not cached.
        /// </summary>
        public Championship.UserList userList { get { return champMgr.memberList; } }

        public int maxPageNo { get { return GetMaxPage(); } }     // 마지막 페이지 번호

        //----------------------------------------------------------------------------
        public void Refresh(int curPageNo, Action<int, int> onDetailCallback)
        {
        }

        //----------------------------------------------------------------------------
        private int GetMaxPage()
        {
            float userCount = (float)userList.Count;          // 전체 인원
            float itemCount = (float)(ui_Members.Length);   // 페이지당 아이템 수

            // No users gives one page; 10 users over 4 slots gives CeilToInt(2.5) = 3.
            return (0.0f < userCount) ? Mathf.CeilToInt(userCount / itemCount) : 1;
        }
    }

    //----------------------------------------------------------------------------
    [Serializable]
    public class TournamentGroup
    {
        public GameObject gameObject;

        // 대진표 목록 (1, 2, 4, 8, 16)
        public ChampionshipCustomRoundItemUI[] ui_Members = null;

        //----------------------------------------------------------------------------
        private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

        public int maxPageNo { get { return GetMaxPage(); } }     // 마지막 페이지 번호

        //----------------------------------------------------------------------------
        public void Refresh(int curPageNo, Action<int, int> onDetailCallback)
        {
        }

        //----------------------------------------------------------------------------
        private int GetMaxPage()
        {
            // Uses the room's current roundNo, not a round passed to the outer Apply or Refresh.
            Championship.Round roundInfo = champMgr.schedule.Find(champMgr.roomInfo.roundNo);
            
            float matchCount = (float)roundInfo.Count;    // 전체 매칭수
            float itemCount = (float)(ui_Members.Length); // 페이지당 아이템 수

            // 8 matches over 16 slots gives CeilToInt(0.5) = 1; zero matches also gives 1.
            return (0.0f < matchCount) ? Mathf.CeilToInt(matchCount / itemCount) : 1;
        }
    }


    #region Inspector
    [SerializeField]
    private Unit.UnitStringUI       unit_Strings    = null;     // <Common>
    [SerializeField]
    private UnitPoolUI              unit_PoolUI     = null;     // {대기 & 대진표} 페이징 [게임 목록]
    /// <summary>
    /// Matches per page; 0 or less leaves the list empty and maxPageNo at 1.
    /// </summary>
    [SerializeField]
    private int                     itemCount       = 0;        // 페이지당 아이템 수
    [SerializeField]
    private UIButton                button_PrevPage = null;     // (버튼) 이전 페이지
    [SerializeField]
    private UIButton                button_NextPage = null;     // (버튼) 다음 페이지
    [SerializeField]
    private UILabel                 label_PrevPage  = null;     // (라벨) 이전 페이지
    [SerializeField]
    private UILabel                 label_NextPage  = null;     // (라벨) 다음 페이지
    #endregion

    #region Variable - Game
    /// <summary>
    /// Kept for isJoinRoom, which each item receives.
    /// </summary>
    private Championship.RoomInfo   roomInfo        = null;
    private Championship.UserList   userList        = null;     // 유저 리스트 (전체 참가자)
    /// <summary>
    /// Source of both the page contents and the page count.
    /// </summary>
    private Championship.Round      roundInfo       = null;     // 매칭 리스트

    //----------------------------------------------------------------------------
    public Action<int, int>     onUserDetail        { get; set; }   // 유저 정보 조회
    /// <summary>
    /// Keeps its value across Refresh calls; only Apply resets it to 1.
    /// </summary>
    private int curPageNo                           { get; set; }                   // 현재 페이지 번호   
    private int maxPageNo 
    { 
        // 10 matches at 4 per page gives 3 pages; an empty round or a non-positive itemCount gives
        // 1. It dereferences roundInfo, so it needs a round to have been stored.
        get { return (0 >= roundInfo.Count || 0 >= itemCount) ? 1 : Mathf.CeilToInt((float)roundInfo.Count / (float)itemCount); }
    }                                                                               // 마지막 페이지 번호
    #endregion

    #region Unity - Event
    //----------------------------------------------------------------------------
    public override void Init()
    {
        base.Init();

        //- 문구 설정
        InitString();
    }
    #endregion

    #region Logic
    //----------------------------------------------------------------------------
    /// <summary>
    /// 정보 설정
    /// - 초기화
    /// </summary>
    public void Apply(Championship.RoomInfo roomInfo, Championship.UserList userList, Championship.Round round)
    {
        // Resetting before Refresh makes Apply always open on page 1, while a direct Refresh keeps
        // the current page.
        ResetData();
        Refresh(roomInfo, userList, round);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 정보 갱신
    /// </summary>
    public void Refresh(Championship.RoomInfo roomInfo,
                        Championship.UserList userList,
                        Championship.Round round)
    {
        // Fields are stored before the null check, so a later page click uses whatever was passed
        // here.
        this.roomInfo = roomInfo;
        this.userList = userList;
        this.roundInfo = round;

        // If anything is missing, the pool, buttons and labels keep what the last successful
        // refresh drew.
        if (null == userList || null == roomInfo || null == roundInfo)
            return;

        //- 초기 페이지 예외처리
        if (0 >= curPageNo)
            curPageNo = 1;

        //- 참가자 리스트
        RefreshList();

        //- 페이지 번호 갱신
        RefreshPageNo();
    }
    #endregion

    #region UI - Event
    //----------------------------------------------------------------------------
    /// <summary>
    /// UI (초기화) : 문구 설정
    /// </summary>
    private void InitString()
    {
        UnitStringUI.Set(unit_Strings, 0, 950613);
    }
    #endregion

    #region Data Setting
    //----------------------------------------------------------------------------
    /// <summary>
    /// 데이터 리셋
    /// </summary>
    private void ResetData()
    {
        //- 페이징 초기 페이지 번호
        curPageNo = 1;
    }
    #endregion

    #region UI - Refresh
    //----------------------------------------------------------------------------
    /// <summary>
    /// UI (갱신) : 대기 & 대진표 (게임)
    /// </summary>
    private void RefreshList()
    {
        if (null == unit_PoolUI)
            return;

        //- Pool에 담긴 아이템 전체 Clear
        unit_PoolUI.ClearItem();

        //- (예외처리)
        if (0 >= itemCount)
            return;

        // Page 3 with 4 per page starts at match 8; Max keeps the start from going negative if the
        // page number is 0.
        int startIndex = Mathf.Max(0, (curPageNo - 1) * itemCount);
        for (int i = 0; i < itemCount; ++i)
        {
            Championship.RoundMatch match = roundInfo.Get(startIndex + i);
            // The first missing match ends the whole rebuild, so a last page with 10 matches at 4
            // per page shows only matches 8 and 9.
            if (null == match)
                return;

            //- 아이템 추가
            ChampionshipCustomRoundItemUI item = unit_PoolUI.AddItem<ChampionshipCustomRoundItemUI>();
            if (null != item)
            {
                item.Apply(userList, match, roomInfo.isJoinRoom);
                // Even rows get the plain background and odd rows the alternate one.
                item.SetBackground((0 == i % 2) ? false : true);
                item.onDetailUser = OnUserDetailView;

                // The name id depends only on the round's match count: one id for 2 matches,
                // another for 1, and 0 for any other count.
                if (2 == roundInfo.Count)
                    item.SetGameName(950610);
                else if (1 == roundInfo.Count)
                    item.SetGameName(950611);
                else
                    item.SetGameName(0);
            }
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// UI (갱신) : 페이지 번호
    /// - 페이징 버튼 활성 및 비활성
    /// </summary>
    private void RefreshPageNo()
    {
        //- 버튼 갱신
        UIUtil.SetButtonEnabled(button_PrevPage, (1 < curPageNo));
        // Next is enabled only below the last page, so clicks at the edges never reach a clamped
        // no-op in normal use.
        UIUtil.SetButtonEnabled(button_NextPage, (curPageNo < maxPageNo));

        //- 양쪽 문구 갱신
        UIUtil.SetText(label_PrevPage, "{0}/{1}", curPageNo - 1, maxPageNo);
        // Labels are written even when a button is disabled, so page 1 of 3 shows "0/3" beside the
        // previous button.
        UIUtil.SetText(label_NextPage, "{0}/{1}", curPageNo + 1, maxPageNo);
    }
    #endregion

    #region Paging
    //----------------------------------------------------------------------------
    /// <summary>
    /// 페이지 이동
    /// </summary>
    private int GetPageNo(int addPageNo)
    {
        // Clamps to 1..maxPageNo: page 3 of 3 plus 1 stays 3.
        return Mathf.Clamp(curPageNo + addPageNo, 1, maxPageNo);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 페이지 변경 : 새 페이지 번호
    /// </summary>
    private void OnChangePage(int pageNo)
    {
        // Only the page changes; the list is rebuilt from the stored roundInfo and userList.
        curPageNo = pageNo;

        //- 정보 갱신
        RefreshList();

        //- 페이지 번호 갱신
        RefreshPageNo();
    }
    #endregion

    #region Callback - Logic
    //----------------------------------------------------------------------------
    /// <summary>
    /// [UI Callback] 유저 상세
    /// </summary>
    private void OnUserDetailView(int accountID, int accountDivision)
    {
        // Items call this, and it does nothing until a listener is assigned.
        if (null != onUserDetail) { onUserDetail(accountID, accountDivision); }
    }
    #endregion


    #region Callback - UI
    //----------------------------------------------------------------------------
    public void OnOKSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [버튼] 다음 페이지
    /// </summary>
    public void OnClickNextPage()
    {
        OnChangePage(GetPageNo(1));
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// [버튼] 이전 페이지
    /// </summary>
    public void OnClickPrevPage()
    {
        OnChangePage(GetPageNo(-1));
    }
    #endregion
}
