/*
 * Displays one page of auction search results: a player list, a sort dropdown, page markers,
 * next/previous buttons and a recruit button. Apply clears the selection and pooled page markers,
 * then either hides the result controls for a null result or fills the list, sort options, count,
 * paging buttons and markers from the AuctionSearchResult. Row clicks, favorites, long presses,
 * sort changes and paging are forwarded through public Action fields, and the selection comes back
 * in through Adjust_Select. Init must run first, since it creates lstPageItems and wires the
 * list's callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

public class MyClubRecruitAuctionSearchResultUI : UIBase
{
    [SerializeField] private MyClubRecruitAuctionPlayerListUI uiList = default;
    [SerializeField] private DropdownEx     dropDown_Sort = default;
    [SerializeField] private Button         button_Next = default;
    [SerializeField] private Button         button_Prev = default;
    [SerializeField] private Button         button_Recruit = default;
    [SerializeField] private Text           text_Title = default;
    [SerializeField] private Text           text_Count = default;
    [SerializeField] private GameObjectPool goPool_Pagination = default;
    [SerializeField] private GameObject     go_PaginationGroup = default;
    [SerializeField] private Unit.UnitStringUI stringUIs = default;
    [SerializeField] private GameObject go_Empty = default;

    private AuctionPlayer           selPlayer;
    /// <summary>
    /// Last applied result, null until Apply receives a non-null one; the paging handlers read its
    /// current page.
    /// </summary>
    private AuctionSearchResult     result;
    /// <summary>
    /// Page markers taken from the pool by SetPagination, one for each result page.
    /// </summary>
    private List<Unit.UnitPaginationUI> lstPageItems;

    public Action<AuctionPlayer> onClickRecruit = null;

    public Action<int>           onClickNextPage = null;
    public Action<int>           onClickPrevPage = null;
    public Action<int>           onClickSort     = null;

    public Action<AuctionPlayer> onClickPlayer   = null;
    public Action<AuctionPlayer> onClickFavorite = null;
    public Action                onClickBack     = null;
    public Action<PlayerBase>    onLongPressPlayer = null;


    public override void Init()
    {
        base.Init();

        UIUtil.SetText(text_Title, 930395); //'검색 결과'
        if (null != stringUIs)
        {
            Unit.UnitStringUI.Set(stringUIs, 0, 930486);
            Unit.UnitStringUI.Set(stringUIs, 1, 930487);
        }

        if (null != uiList)
        {
            uiList.Init();
            uiList.onExpireBid = OnExpireBid;
            uiList.onClickPlayer = OnClickSlot;
            uiList.onClickFavorite = OnClickFavorite;
            uiList.onLongPressPlayer = OnLongPressPlayer;
        }

        if (null != goPool_Pagination)
            goPool_Pagination.Init();

        if (null == lstPageItems)
            lstPageItems = new List<Unit.UnitPaginationUI>();

        if (null != dropDown_Sort)
        {
            // Listeners are removed first so calling Init again does not attach a second sort
            // handler.
            dropDown_Sort.onValueChanged.RemoveAllListeners();
            dropDown_Sort.onValueChanged.AddListener(OnDropdownChanged);
        }

        UIUtil.SetButtonName(button_Recruit, 930428);
    }

    public override void Clear()
    {
        if (null != goPool_Pagination)
            goPool_Pagination.Remove(go_PaginationGroup);

        base.Clear();
    }

    private void ClearPool()
    {
        if(null != uiList)
        {
            uiList.ClearList();
        }

        if (null != goPool_Pagination)
            goPool_Pagination.Remove(go_PaginationGroup);
    }

    private void Reset()
    {
        result = null;
        selPlayer = null;
        // Needs Init to have created the list; otherwise this throws.
        lstPageItems.Clear();
    }

    public void Apply(AuctionSearchResult result)
    {
        Reset();
        // Old list rows and page markers go back to the pool before new ones are added, so the
        // marker count matches the new result's page count.
        ClearPool();

        if (null == result)
        {
            NullSetting(true);
            return;
        }

        this.result = result;

        // NullSetting(false) hides go_Empty, and SetList then shows it again when the result is
        // empty, so the order of these two calls matters.
        NullSetting(false);
        SetList();
        SetSort();
        SetCount();
        // The call with true sets the Next button and the call with false sets Prev.
        SetEnableNextPrev(true );
        SetEnableNextPrev(false);
        SetEnableRecruit();
        SetPagination();
        Adjust_Pagination();
    }

    private void SetCount()
    {
        UIUtil.SetText(text_Count, Manage.Utility.GetStringFormat(930396, result.resCount)); //총 NNN명
    }

    private void SetList()
    {
        SetActiveResultEmpty(result.isEmpty);

        if (null != uiList)
            uiList.Apply(result.lstCurPage);
    }

    private void SetSort()
    {
        if (null == dropDown_Sort) return;
        dropDown_Sort.ClearOptions();

        List<string> lst = new List<string>();
        // Six sort options come from consecutive string IDs starting at 930397, so an option's
        // index is the sort type sent back through onClickSort.
        for (int i = 0; i < 6; i++)
        {
            lst.Add(Manage.Utility.GetString(930397 + i)); //가격 낮은 순, 가격 순,오버롤높은 순, 오버롤 높은 순 ...
        }
        dropDown_Sort.AddOptions(lst);

        dropDown_Sort.value = result == null ? 0 : result.sortType;
    }

    private void SetEnableNextPrev(bool isNext)
    {
        UIUtil.SetButtonEnabled(!isNext ? button_Prev : button_Next, IsAbleNextPrev(isNext));
    }

    private void SetEnableRecruit()
    {
        // The label depends on whether the selected listing is the user's own; the button is
        // enabled only while something is selected.
        UIUtil.SetButtonName(button_Recruit, null == selPlayer || !selPlayer.isMine ? Manage.Utility.GetString(930428) : Manage.Utility.GetString(930489));
        UIUtil.SetButtonEnabled(button_Recruit, null != selPlayer);
    }

    private void SetPagination()
    {
        // Markers are added only when both the pool and the group object exist, so the list may
        // hold fewer markers than there are pages.
        for (int i = 0; i < result.maxPage; i++)
        {
            if (null != goPool_Pagination && null != go_PaginationGroup)
            {
                Unit.UnitPaginationUI ui = goPool_Pagination.AddChild<Unit.UnitPaginationUI>(go_PaginationGroup);
                if (null != ui)
                {
                    ui.SetSelect(false);
                    lstPageItems.Add(ui);
                }
            }
        }
    }

    private void Adjust_Pagination()
    {
        for (int i = 0; i < lstPageItems.Count; i++)
        {
            lstPageItems[i].SetSelect(false);

            // curPageIdx is compared with the zero-based marker index, and only that marker is
            // marked selected.
            if (result.curPageIdx == i)
            {
                lstPageItems[i].SetSelect(true);
            }
        }
    }

    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        if (null != uiList)
            uiList.Refresh_Bid(tradeNo, bidPrice);
    }

    public void Adjust_Select(AuctionPlayer player)
    {
        // The selection is stored before SetEnableRecruit so the button label and enabled state
        // reflect it.
        selPlayer = player;
        SetEnableRecruit();
        uiList.Adjust_Selected(player);
    }

    public void Adjust_Favorite(List<int> lstFavorites)
    {
        uiList.Adjust_Favorite(lstFavorites);
    }

    public void Adjust_Favorite(AuctionPlayer player)
    {
        uiList.Adjust_Favorite(player);
    }

    public void OnClickRecruit()
    {
        onClickRecruit?.Invoke(selPlayer);
    }

    public void OnClickNext()
    {
        onClickNextPage?.Invoke(result.curPage + 1);
    }

    public void OnClickPrev()
    {
        onClickPrevPage?.Invoke(result.curPage - 1);
    }

    public void OnClickBack()
    {
        onClickBack?.Invoke();
    }

    private void OnDropdownChanged(int idx)
    {
        onClickSort?.Invoke(idx);
    }

    private void OnLongPressPlayer(PlayerBase pBase)
    {
        onLongPressPlayer?.Invoke(pBase);
    }

    private void OnExpireBid(AuctionPlayer player)
    {
        // Bid expiry is handled here by updating the list and is not forwarded to listeners.
        uiList.Adjust_Expire(player);
    }

    private void OnClickSlot(AuctionPlayer player)
    {
        onClickPlayer?.Invoke(player);
    }

    private void OnClickFavorite(AuctionPlayer player)
    {
        onClickFavorite?.Invoke(player);
    }

    /// <summary>
    /// With maxPage 3 and curPage 3, Next is false and Prev is true; with curPage 1, Prev is false.
    /// With no result, both are false.
    /// </summary>
    private bool IsAbleNextPrev(bool isNext)
    {
        if (result == null) return false;
        if (isNext)
        {
            if (result.maxPage <= result.curPage) return false;
            return true;
        }
        else
        {
            if (result.curPage <= 1) return false;
            return true;
        }
    }

    private void NullSetting(bool isNull)
    {
        // A null result hides every result control and shows only the empty placeholder.
        UIUtil.SetActive(button_Next  , !isNull);
        UIUtil.SetActive(button_Prev  , !isNull);
        UIUtil.SetActive(button_Recruit , !isNull);
        UIUtil.SetActive(text_Count   , !isNull);
        UIUtil.SetActive(go_PaginationGroup, !isNull);
        UIUtil.SetActive(dropDown_Sort, !isNull);
        UIUtil.SetActive(go_Empty     ,  isNull);
    }

    private void SetActiveResultEmpty(bool isEmpty)
    {
        UIUtil.SetActive(go_Empty, isEmpty);
        // The list and the empty placeholder are shown one at a time.
        UIUtil.SetActive(uiList,  !isEmpty);
    }
}
