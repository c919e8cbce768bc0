/*
 * Shows the player's own auction listings in a fixed set of slots, with a registered count,
 * team-manage tabs and Return/Success buttons whose state follows the selected listing. Apply
 * takes the listing list, clears the selection, fills the slots, sets the count text and tabs,
 * then calls Adjust to sync slot highlighting and buttons. Slot events come back through private
 * handlers, which record the selection on a player click and forward to the public Action fields
 * that the owning scene assigns. Init must run before Apply so the slots and the pagination pool
 * are ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

public class MyClubRecruitAuctionRegistSceneUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI  stringUIs = default; //0 : 타이틀, 1 : 슬롯의 버튼(등록)
    [SerializeField] private MyClubRecruitAuctionPlayerRegistSlotUI[] uiSlots = default;
    [SerializeField] private Button         button_Next = default;
    [SerializeField] private Button         button_Prev = default;
    [SerializeField] private Button         button_Return = default;
    [SerializeField] private Button         button_Success = default;
    [SerializeField] private Text           text_Count = default;
    [SerializeField] private GameObjectPool goPool_Pagination = default;
    [SerializeField] private GameObject     go_PaginationGroup = default;
    [SerializeField] private Button[]       button_Tabs = default;
    [SerializeField] private Button         button_MoveBid = default;
    [SerializeField] private Button         button_MoveRegist = default;

    /// <summary>
    /// Pages are counted from 1; Init sets this to 1, and the next/previous handlers pass curPage
    /// plus or minus one to their listeners.
    /// </summary>
    private int curPage = 0;
    private int maxPlayersInPage
    {
        get { return 10; }
    }
    private int maxPage
    {
        get { return GetMaxPage(); }
    }
    /// <summary>
    /// Number of listings from the last Apply; it drives the count text and GetMaxPage.
    /// </summary>
    private int registCount;
    private List<Unit.UnitPaginationUI> lstPageItems = null;

    /// <summary>
    /// Listing the user last clicked; Apply resets it to null, and Adjust and OnClickRegistCancel
    /// read it.
    /// </summary>
    private AuctionPlayer selPlayer;

    public Action onClickEmptySlot = null;
    public Action<AuctionPlayer> onExpireBid = null;
    public Action<AuctionPlayer> onClickPlayer = null;
    public Action<AuctionPlayer> onClickFavorite = null;
    public Action<AuctionPlayer> onClickRegistCancel = null;
    public Action<int> onClickNextPage = null;
    public Action<int> onClickPrevPage = null;
    public Action<MyClubSubScene.Type> onClickTab = null;

    public override void Init()
    {
        base.Init();

        if (null != goPool_Pagination)
            goPool_Pagination.Init();

        if (null == lstPageItems)
            lstPageItems = new List<Unit.UnitPaginationUI>();

        for (int i = 0; i < uiSlots.Length; i++)
        {
            uiSlots[i].Init();
        }

        curPage = 1;
        SetStaticUIs();
    }

	public override void Clear()
	{
        if (null != goPool_Pagination)
            goPool_Pagination.Remove(go_PaginationGroup);

        base.Clear();
	}

    private void SetStaticUIs()
    {
		Unit.UnitStringUI.Set(stringUIs, 0, 930403); //선수 목록
        Unit.UnitStringUI.Set(stringUIs, 1, 930404); //반환
        UIUtil.SetButtonName(button_Return,  930404);
        UIUtil.SetButtonName(button_Success, 930447);
    }

    public void Apply(List<AuctionPlayer> lst)
    {
        // With the selection cleared, the Adjust call below only clears slot highlights and
        // returns before touching the action buttons.
        selPlayer = null;

        registCount = lst.Count;

        SetSlot(lst);
        SetText();
        SetTabs();
        Adjust();

        // Both action buttons start disabled after Apply; only a later Adjust with a selected
        // listing enables one of them.
        UIUtil.SetButtonEnabled(button_Return , false);
        UIUtil.SetButtonEnabled(button_Success, false);
    }

    public void Refresh_Favorite(List<int> lst)
	{
        for (int i = 0; i < uiSlots.Length; i++)
        {
            uiSlots[i].Adjust_Favorite(lst);
        }
	}

    /// <summary>
    /// 경매 승인 상태에 따른 버튼 텍스트 변경
    /// </summary>
    public void Adjust()
    {
        // Every slot gets the selection, even when it is null, so a highlight left from an earlier
        // selection is cleared.
        for (int i = 0; i < uiSlots.Length; i++)
        {
            uiSlots[i].Adjust_Selected(selPlayer);
        }

        if (null == selPlayer) return;

        // The listing's auction state decides which action button is enabled and which label
        // Return carries; a state not listed here leaves both buttons as they were.
        switch (selPlayer.type)
        {
            case AuctionType.None:
                {
                    UIUtil.SetButtonEnabled(button_Return , false);
                    UIUtil.SetButtonEnabled(button_Success, false);
                    UIUtil.SetButtonName(button_Return , 930404); //'반환'
                    UIUtil.SetButtonName(button_Success, 930447); //'성공'
                }
                break;

            // A failed listing enables only Return, which is relabelled with string 930446 instead
            // of 930404.
            case AuctionType.Fail:
                {
                    UIUtil.SetButtonEnabled(button_Return , true );
                    UIUtil.SetButtonEnabled(button_Success, false);
                    UIUtil.SetButtonName(button_Return , 930446); //'재신청'
                    UIUtil.SetButtonName(button_Success, 930447); //'성공'
                }
                break;

            // A successful listing enables only Success.
            case AuctionType.Success:
                {
                    UIUtil.SetButtonEnabled(button_Return , false);
                    UIUtil.SetButtonEnabled(button_Success, true );
                    UIUtil.SetButtonName(button_Return , 930404); //'반환'
                    UIUtil.SetButtonName(button_Success, 930447); //'성공'
                }
                break;

            // A listing still in auction enables only Return, keeping its default label.
            case AuctionType.Ing:
                {
                    UIUtil.SetButtonEnabled(button_Return , true );
                    UIUtil.SetButtonEnabled(button_Success, false);
                    UIUtil.SetButtonName(button_Return , 930404); //'반환'
                    UIUtil.SetButtonName(button_Success, 930447); //'성공'
                }
                break;
        }
    }

    private void SetSlot(List<AuctionPlayer> lst)
    {
        for (int i = 0; i < uiSlots.Length; i++)
        {
            // Slots past the end of the list become empty slots that report clicks; with 3
            // listings and 5 slots, slots 0 to 2 show listings and 3 to 4 are empty. Listings
            // beyond the slot count are not shown.
            if (lst.Count <= i)
            {
                uiSlots[i].onClickEmptySlot = OnClickEmptySlot;
                uiSlots[i].Apply(null);
            }
            else
            {
                // Filled slots forward bid expiry, favorite and player clicks through this class's
                // private handlers.
                uiSlots[i].onExpireBid     = OnExpireBid;
                uiSlots[i].onClickFavorite = OnClickFavorite;
                uiSlots[i].onClickPlayer = OnClickSlot;
                uiSlots[i].Apply(lst[i]);
            }
        }
    }

    private void SetText()
    {
        UIUtil.SetText(text_Count , Manage.Utility.GetStringFormat(930396, registCount)); //총 NNN명
    }

    private void SetTabs()
    {
        if (null == button_Tabs) return;
        
        // The tab for this sub-scene is highlighted before the tab actions are wired.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, MyClubSubScene.Type.RecruitAuctionRegist);
        
        // The tab array is assumed to hold at least three buttons once it is non-null.
        UIUtil.SetButtonAction(button_Tabs[0], OnClickFA);
        UIUtil.SetButtonAction(button_Tabs[1], OnClickAuction);
        UIUtil.SetButtonAction(button_Tabs[2], OnClickTrade);
        UIUtil.SetButtonAction(button_MoveBid, OnClickAuctionBid);
        UIUtil.SetButtonAction(button_MoveRegist, OnClickAuctionRegist);
        
        UIUtil.SetButtonName(button_MoveBid, 930320); //'입찰recall값'
        // The registration button shows the manager's current and maximum registration counts,
        // formatted into string 930321.
        UIUtil.SetButtonName(button_MoveRegist, Manage.Utility.GetStringFormat(930321, Singleton<MyClubManager>.Inst.auction.regist.curCount, Singleton<MyClubManager>.Inst.auction.regist.maxCount)); //'매물 등록recall값'
    }

    /// <summary>
    /// Integer division by the page size: 25 listings give 25 / 10 = 2, and 0 or 9 listings give 1,
    /// because any result below 1 is raised to 1.
    /// </summary>
    private int  GetMaxPage()
    {
        int temp = 0;
        if (0 < registCount)
            temp = (registCount / maxPlayersInPage);

        return temp > 0 ? temp : 1;
    }

    private void OnClickEmptySlot()
    {
        onClickEmptySlot?.Invoke();
    }

    /// <summary>
    /// Sends the stored selection, which is null if no listing has been clicked since the last
    /// Apply.
    /// </summary>
    public void OnClickRegistCancel()
    {
        onClickRegistCancel?.Invoke(selPlayer);
    }

    public void OnClickNext()
    {
        onClickNextPage?.Invoke(curPage + 1);
    }

    public void OnClickPrev()
    {
        onClickPrevPage?.Invoke(curPage - 1);
    }

    private void OnExpireBid(AuctionPlayer player)
    {
        onExpireBid?.Invoke(player);
    }

    private void OnClickSlot(AuctionPlayer player)
    {
        // The selection is stored before listeners run, so a listener that calls Adjust or
        // OnClickRegistCancel sees the clicked listing.
        selPlayer = player;
        onClickPlayer?.Invoke(player);
    }

    private void OnClickFavorite(AuctionPlayer player)
    {
        onClickFavorite?.Invoke(player);
    }

    /// <summary>
    /// FA선수 탭 클릭
    /// </summary>
    public void OnClickFA()
    {
        OnClickTab(MyClubSubScene.Type.RecruitFAPlayer);
    }

    /// <summary>
    /// 경매 탭 클릭
    /// </summary>
    public void OnClickAuction()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionLobby);
    }

    /// <summary>
    /// 트레이드 탭 클릭
    /// </summary>
    public void OnClickTrade()
    {
        OnClickTab(MyClubSubScene.Type.RecruitTrade);
    }

    /// <summary>
    /// 선수 입찰 탭 클릭
    /// </summary>
    public void OnClickAuctionBid()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionBid);
    }

    /// <summary>
    /// 선수 매물 등록 탭 클릭
    /// </summary>
    public void OnClickAuctionRegist()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionRegist);
    }

    /// <summary>
    /// 탭 클릭
    /// </summary>
    /// <param name="type"></param>
    private void OnClickTab(MyClubSubScene.Type type)
    {
        // Tab highlighting is updated here first, then the listener is told which sub-scene was
        // chosen.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, type);
        onClickTab?.Invoke(type);
    }
}
