using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;

//====================================================================================
//
// [유저 리스트 페이징] 챔피언십 대진표
//
//====================================================================================
public class ChampionshipCustomUserPageUI : UIBase
{
    #region Inspector
    [SerializeField]
    private Unit.UnitStringUI   unit_Strings    = null;     // <Common>
    [SerializeField]
    private UnitPoolUI          unit_PoolUI     = null;     // 전체 참가자
    [SerializeField]
    private int                 itemCount       = 0;        // 페이지당 아이템 수
    [SerializeField]
    private UIButton            button_PrevPage = null;     // (버튼) 이전 페이지
    [SerializeField]
    private UIButton            button_NextPage = null;     // (버튼) 다음 페이지
    [SerializeField]
    private UILabel             label_PrevPage  = null;     // (라벨) 이전 페이지
    [SerializeField]
    private UILabel             label_NextPage  = null;     // (라벨) 다음 페이지
    #endregion

    #region Variable - Game
    private Championship.UserList userList = null;          // 유저 리스트 (전체 참가자)

    //----------------------------------------------------------------------------
    public Action<int, int>     onUserDetail { get; set; }  // 유저 정보 조회

    public Action<UnitPoolUI>   onAddItems { get; set; }    // 아이템 추가 시, 콜백

    private int curPageNo { get; set; }                     // 현재 페이지 번호   
    private int maxPageNo 
    { 
        // Falls back to 1 when the list is empty or itemCount is unset, so paging always has at
        // least one page. Example: 45 users at 10 per page gives CeilToInt(4.5) = 5 pages.
        get { return (0 >= userList.Count || 0 >= itemCount) ? 1 : Mathf.CeilToInt((float)userList.Count / (float)itemCount); }
    }                                                       // 마지막 페이지 번호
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
    public void Apply(Championship.UserList userList)
    {
        // The page is reset to 1 before the null check, so a null list still leaves curPageNo at 1
        // for the next Apply.
        ResetData();

        this.userList = userList;

        // With a null list nothing is redrawn, and the previous pool items stay on screen.
        if (null == userList)
            return;

        Refresh();
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 정보 갱신
    /// </summary>
    public void Refresh()
    {
        //- 유저 리스트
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
        UnitStringUI.Set(unit_Strings, 0, 950029);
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
    /// UI (갱신) : 유저 리스트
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

        // Page numbers are 1-based, so page 3 at 10 per page starts at index 20.
        int startIndex = (curPageNo - 1) * itemCount;
        // Always fills itemCount slots, even past the end of the list; the item receives whatever
        // userList.Get returns for an out-of-range index.
        for (int i = 0; i < itemCount; ++i)
        {
            //- {배경 서브홀} 웹디자인 변경으로 인한 예외처리 (1 <-> 0 = 1) % 2
            int subHoleIndex = (int)((float)i * (float)0.5f);
            //-
            Championship.User user = userList.Get(startIndex + i);

            // Reuses the pooled item at slot i when one exists and only adds a new one otherwise.
            ChampionshipCustomMemberItemUI item = unit_PoolUI.FindItem<ChampionshipCustomMemberItemUI>(i);
            if (null == item)
                item = unit_PoolUI.AddItem<ChampionshipCustomMemberItemUI>();

            if (null != item)
            {
                item.Apply(user);
                // Background alternates every two rows, not every row: i = 0,1 give 0 (plain), i =
                // 2,3 give 1 (shaded), and so on.
                item.SetBackground((0 == subHoleIndex % 2) ? false : true);
                // Reassigned on every refresh, so a reused item holds one handler rather than
                // stacking them.
                item.onDetailUser = OnUserDetailView;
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
        // maxPageNo reads userList.Count, so this needs userList set; Apply returns before
        // reaching here when it is null.
        UIUtil.SetButtonEnabled(button_NextPage, (curPageNo < maxPageNo));

        //- 양쪽 문구 갱신
        UIUtil.SetText(label_PrevPage, "{0}/{1}", curPageNo - 1, maxPageNo);
        // These labels show the neighbouring page numbers; on the first page the previous label
        // reads 0/max, and on the last page the next label reads max+1/max.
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
        // Clamped to 1..maxPageNo, so pressing past either end redraws the same page.
        return Mathf.Clamp(curPageNo + addPageNo, 1, maxPageNo);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 페이지 변경 : 새 페이지 번호
    /// </summary>
    private void OnChangePage(int pageNo)
    {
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
        // Forwards the id and division that the row item reports; nothing happens when no listener
        // is set.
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
