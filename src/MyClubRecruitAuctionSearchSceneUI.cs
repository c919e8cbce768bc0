/*
 * Drives the auction search screen, which switches between a panel of filter slots and a results
 * panel and passes every click on to the public delegates at the bottom. Init connects the nested
 * SearchUI slots and the result view's events to private handlers, and each handler raises the
 * matching public Action. Apply shows the search panel, resets the slots and sets up the tabs.
 * Adjust then picks a panel from setInfo.search.step: in Search it redraws the one slot at
 * setInfo.search.slotIdx, and in Result it fills the result view. Slot and result clicks reach the
 * public delegates only after Init has run, because Init is the only place that sets up these
 * callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MyClubRecruitAuctionSearchSceneUI : UIBase
{
    #region SerializeField

    /// <summary>
    /// Serializable group for the search panel. It holds the filter slots and the reset and search
    /// buttons, and passes each slot click up through its own onClickSlot.
    /// </summary>
    [System.Serializable]
    public class SearchUI
    {
        public MyClubRecruitAuctionSearchSlotUI[] slots;

        public Button button_Reset;
        public Button button_Search;

        public GameObject go_This;

        /// <summary>
        /// The outer Init sets this to OnClickSearchSlot, so a slot click reaches the scene's
        /// onClickSearchSlot as (slot index, filter type).
        /// </summary>
        public System.Action<int, MyClubRecruitAuctionSetInfo.SearchType>           onClickSlot;

        /// <summary>
        /// Every slot reports its clicks to this group's OnClickSlot, which null-checks onClickSlot
        /// before passing the click up.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < this.slots.Length; i++)
            {
                this.slots[i].onClickSlot = OnClickSlot;
            }

            UIUtil.SetButtonName(this.button_Reset, 930367);
            UIUtil.SetButtonName(this.button_Search, 930368);
        }

        /// <summary>
        /// Puts every slot back into its empty state and gives each slot its array position as its
        /// index, which the slot later reports on click. Both buttons start disabled because no
        /// filter has been chosen yet.
        /// </summary>
        public void Apply()
        {
            for (int i = 0; i < this.slots.Length; i++)
            {
                this.slots[i].Apply(i);
            }

            this.SetEnableButtons(false);
        }

        /// <summary>
        /// Only the slot at setInfo.search.slotIdx is redrawn. If the index is out of range, the
        /// method returns before the buttons are touched. For Price, Name, Team, Grade and
        /// Position, an empty value resets the slot to its empty title through Apply(idx). For
        /// example, price 0 takes the Apply path and price 500 takes the Adjust_OnDesc path. Year
        /// always shows its range.
        /// </summary>
        public void Adjust(MyClub.AuctionSearchInfo info, MyClubRecruitAuctionSetInfo setInfo)
        {
            if (this.slots.Length <= setInfo.search.slotIdx || 0 > setInfo.search.slotIdx)
            {
                return;
            }

            int idx = setInfo.search.slotIdx;

            switch(setInfo.search.slotType)
            {
                case MyClubRecruitAuctionSetInfo.SearchType.Year:
                    this.slots[idx].Adjust_OnDesc(info);
                    break;
                case MyClubRecruitAuctionSetInfo.SearchType.Price:
                    if (1 > info.price)
                    {
                        this.slots[idx].Apply(idx);
                    }
                    else
                    {
                        this.slots[idx].Adjust_OnDesc(info);
                    }
                        
                    break;
                case MyClubRecruitAuctionSetInfo.SearchType.Name:
                    if (string.IsNullOrEmpty(info.name))
                    {
                        this.slots[idx].Apply(idx);
                    }
                    else
                    {
                        this.slots[idx].Adjust_OnDesc(info);
                    }
                    break;
                case MyClubRecruitAuctionSetInfo.SearchType.Team:
                    if (1 > info.lstTeam.Count)
                    {
                        this.slots[idx].Apply(idx);
                    }
                    else
                    {
                        this.slots[idx].Adjust_Team(info);
                    }
                        
                    break;
                case MyClubRecruitAuctionSetInfo.SearchType.Grade:
                    if (1 > info.lstGrade.Count)
                    {
                        this.slots[idx].Apply(idx);
                    }
                    else
                    {
                        this.slots[idx].Adjust_Grade(info);
                    }
                        
                    break;
                case MyClubRecruitAuctionSetInfo.SearchType.Position:
                    if (1 > info.lstPosition.Count)
                    {
                        this.slots[idx].Apply(idx);
                    }
                    else
                    {
                        this.slots[idx].Adjust_Position(info);
                    }
                        
                    break;
            }

            // The button state comes from info.IsAbleReset(), which is worked out from the whole
            // search info and not only from the slot just redrawn.
            this.SetEnableButtons(info.IsAbleReset());
        }

        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(this.go_This, isActive);
        }

        #region Get

        /// <summary>
        /// A single flag drives both buttons, so reset and search are always enabled or disabled
        /// together. The ColorSetter state follows the enabled flag, and any button that is not
        /// assigned is skipped.
        /// </summary>
        private void SetEnableButtons(bool isSearch)
        {
            if (null != this.button_Reset)
            {
                UIUtil.SetButtonEnabled(this.button_Reset, isSearch);
                ColorSetterUtil.SetColorSetter(this.button_Reset, isSearch == false ? ColorSetter.State.Disable : ColorSetter.State.Enable);
            }

            if (null != this.button_Search)
            {
                UIUtil.SetButtonEnabled(this.button_Search, isSearch);
                ColorSetterUtil.SetColorSetter(this.button_Search, isSearch == false ? ColorSetter.State.Disable : ColorSetter.State.Enable);
            }
        }

        /// <summary>
        /// Passes the slot's index and type up to the scene, and does nothing if no listener is
        /// set.
        /// </summary>
        private void OnClickSlot(int idx, MyClubRecruitAuctionSetInfo.SearchType type)
        {
            if (null != this.onClickSlot)
            {
                this.onClickSlot(idx, type);
            }
        }

        #endregion //Get 
    }

    [SerializeField]
    private SearchUI                                uiSearch;
    [SerializeField]
    private MyClubRecruitAuctionSearchResultUI      uiResult;

    /// <summary>
    /// SetTabs reads indices 0, 1 and 2 of this array, so it needs at least three buttons.
    /// </summary>
    [SerializeField]
    private Button[]                                button_Tabs;
    [SerializeField]
    private Button                                  button_MoveBid;
    [SerializeField]
    private Button                                  button_MoveRegist;

    #endregion //SerializeField

    #region override func

    /// <summary>
    /// Each event of the result view is routed to a private handler here, and that handler raises
    /// the public delegate with the matching name.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null != this.uiSearch)
        {
            this.uiSearch.Init();
            this.uiSearch.onClickSlot = OnClickSearchSlot;
        }

        if (null != this.uiResult)
        {
            this.uiResult.Init();
            this.uiResult.onClickRecruit    = OnClickRecruit;
            this.uiResult.onClickNextPage   = OnClickNext;
            this.uiResult.onClickPrevPage   = OnClickPrev;
            this.uiResult.onClickSort       = OnClickSort;
            // The result view's player click goes to OnClickSlot, which raises onClickPlayer.
            this.uiResult.onClickPlayer     = OnClickSlot;
            this.uiResult.onClickFavorite   = OnClickFavorite;
            this.uiResult.onClickBack       = OnClickBack;
            this.uiResult.onLongPressPlayer = OnLongPressPlayer;
        }
    }

    /// <summary>
    /// The result view is cleared before base.Clear runs.
    /// </summary>
    public override void Clear()
    {
        if (null != this.uiResult)
        {
            this.uiResult.Clear();
        }

        base.Clear();
    }

    #endregion //override func

    #region Apply

    /// <summary>
    /// Order of steps: show the search panel, reset every slot to empty and disable its buttons,
    /// then highlight the tabs and connect them.
    /// </summary>
    public void Apply()
    {
        this.SetActiveSearch(true);
        this.SetSearch();
        this.SetTabs();
    }

    /// <summary>
    /// Passes a bid update for one trade number through to the result view.
    /// </summary>
    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        if (null != this.uiResult)
        {
            this.uiResult.Refresh_Bid(tradeNo, bidPrice);
        }
    }

    #endregion //Apply

    #region Adjust

    /// <summary>
    /// Search shows the filter panel and redraws the slot that was edited. Result hides that panel
    /// and fills the result view. Any other step leaves the screen as it is.
    /// </summary>
    public void Adjust(MyClub.AuctionSearchInfo info, MyClub.AuctionSearchResult result, MyClubRecruitAuctionSetInfo setInfo)
    {
        switch (setInfo.search.step)
        {
            case MyClubRecruitAuctionSetInfo.SearchStep.Search:
                this.SetActiveSearch(true);

                if (null != this.uiSearch)
                {
                    this.uiSearch.Adjust(info, setInfo);
                }
                break;
            case MyClubRecruitAuctionSetInfo.SearchStep.Result:
                this.SetActiveSearch(false);

                this.uiResult.Apply(result);
                break;
        }
    }

    /// <summary>
    /// Passes the selected player through to the result view.
    /// </summary>
    public void Adjust_Select(MyClub.AuctionPlayer player)
    {
        this.uiResult.Adjust_Select(player);
    }

    public void Adjust_Favorite(MyClub.AuctionPlayer player)
    {
        this.uiResult.Adjust_Favorite(player);
    }

    /// <summary>
    /// Passes a whole favorites list through to the result view, while the other overload takes a
    /// single player.
    /// </summary>
    public void Adjust_Favorite(List<int> lstFavorites)
    {
        this.uiResult.Adjust_Favorite(lstFavorites);
    }

    #endregion //Adjust

    #region Set

    /// <summary>
    /// Resets all filter slots to their empty titles and disables the reset and search buttons.
    /// </summary>
    private void SetSearch()
    {
        if (null != this.uiSearch)
        {
            this.uiSearch.Apply();
        }
    }

    private void SetSearchResult(MyClub.AuctionSearchResult result)
    {
        if (null != this.uiResult)
        {
            this.uiResult.Apply(result);
        }
    }

    /// <summary>
    /// Marks the auction search tab as current, then gives click handlers to three tabs and to the
    /// bid and register buttons. The register button's label is a formatted string that takes the
    /// current and maximum auction registration counts from MyClubManager as arguments.
    /// </summary>
    private void SetTabs()
    {
        if (null == this.button_Tabs)
        {
            return;
        }

        MyClub.Utility.SetTeamManageTabs(this.button_Tabs, MyClubSubScene.Type.RecruitAuctionSearch);

        UIUtil.SetButtonAction(this.button_Tabs[0], OnClickFA);
        UIUtil.SetButtonAction(this.button_Tabs[1], OnClickAuction);
        UIUtil.SetButtonAction(this.button_Tabs[2], OnClickTrade);

        UIUtil.SetButtonAction(this.button_MoveBid, OnClickAuctionBid);
        UIUtil.SetButtonAction(this.button_MoveRegist, OnClickAuctionRegist);

        UIUtil.SetButtonName(this.button_MoveBid, 930320);
        UIUtil.SetButtonName(this.button_MoveRegist, 
                             Manage.Utility.GetStringFormat(930321,
                                                            Singleton<MyClubManager>.Inst.auction.regist.curCount,
                                                            Singleton<MyClubManager>.Inst.auction.regist.maxCount));
    }

    /// <summary>
    /// The two panels are exclusive: when one is shown, the other is hidden.
    /// </summary>
    private void SetActiveSearch(bool isSearch)
    {
        if (null != this.uiSearch)
        {
            this.uiSearch.SetActive(isSearch);
        }

        UIUtil.SetActive(this.uiResult, !isSearch);
    }

    #endregion //Set

    #region Click

    /// <summary>
    /// Public and not connected in this file. It raises onClickSearchReset if a listener is set.
    /// </summary>
    public void OnClickSearchReset()
    {
        if (null != this.onClickSearchReset)
        {
            this.onClickSearchReset();
        }
    }

    /// <summary>
    /// Public and not connected in this file. It raises onClickSearch if a listener is set.
    /// </summary>
    public void OnClickSearch()
    {
        if (null != this.onClickSearch)
        {
            this.onClickSearch();
        }
    }

    /// <summary>
    /// Receives slot clicks passed up by SearchUI and raises onClickSearchSlot.
    /// </summary>
    private void OnClickSearchSlot(int idx, MyClubRecruitAuctionSetInfo.SearchType type)
    {
        if (null != this.onClickSearchSlot)
        {
            this.onClickSearchSlot(idx, type);
        }
    }
    #endregion //Click

    #region Event

    private void OnClickRecruit(MyClub.AuctionPlayer player)
    {
        if (null != this.onClickRecruit)
        {
            this.onClickRecruit(player);
        }
    }

    /// <summary>
    /// The page number comes from the result view unchanged.
    /// </summary>
    private void OnClickNext(int page)
    {
        if (null != this.onClickNextPage)
        {
            this.onClickNextPage(page);
        }
    }

    private void OnClickPrev(int page)
    {
        if (null != this.onClickPrevPage)
        {
            this.onClickPrevPage(page);
        }
    }

    private void OnClickSort(int sortType)
    {
        if (null != this.onClickSort)
        {
            this.onClickSort(sortType);
        }
    }

    private void OnClickFavorite(MyClub.AuctionPlayer player)
    {
        if (null != this.onClickFavorite)
        {
            this.onClickFavorite(player);
        }
    }

    private void OnClickSlot(MyClub.AuctionPlayer player)
    {
        if (null != this.onClickPlayer)
        {
            this.onClickPlayer(player);
        }
    }

    private void OnClickBack()
    {
        if (null != this.onClickBack)
        {
            this.onClickBack();
        }
    }

    private void OnLongPressPlayer(PlayerBase pBase)
    {
        if (null != this.onLongPressPlayer)
        {
            this.onLongPressPlayer(pBase);
        }
    }

    /// <summary>
    /// The FA, Auction and Trade tabs and the two move buttons all go through OnClickTab, each with
    /// its own sub-scene type.
    /// </summary>
    public void OnClickFA()
    {
        OnClickTab(MyClubSubScene.Type.RecruitFAPlayer);
    }

    public void OnClickAuction()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionLobby);
    }

    public void OnClickTrade()
    {
        OnClickTab(MyClubSubScene.Type.RecruitTrade);
    }

    public void OnClickAuctionBid()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionBid);
    }

    public void OnClickAuctionRegist()
    {
        OnClickTab(MyClubSubScene.Type.RecruitAuctionRegist);
    }

    /// <summary>
    /// The tab highlight is moved to the chosen type before the delegate runs, so it changes even
    /// when no listener is set.
    /// </summary>
    private void OnClickTab(MyClubSubScene.Type type)
    {
        MyClub.Utility.SetTeamManageTabs(this.button_Tabs, type);

        if (null != this.onClickTab)
        {
            this.onClickTab(type);
        }
    }

    #endregion //Event

    /// <summary>
    /// Every delegate below is null-checked before it is invoked, so a delegate with no listener
    /// just ignores the click.
    /// </summary>
    public System.Action onClickSearchReset;
    public System.Action onClickSearch;
    public System.Action<int, MyClubRecruitAuctionSetInfo.SearchType>                                             onClickSearchSlot;
    public System.Action<MyClub.AuctionPlayer>                                                                    onClickRecruit;          //영입 버튼.
    public System.Action<int>                                                                                     onClickNextPage;
    public System.Action<int>                                                                                     onClickPrevPage;
    public System.Action<int>                                                                                     onClickSort;
    public System.Action<MyClub.AuctionPlayer>                                                                    onClickPlayer;
    public System.Action<MyClub.AuctionPlayer>                                                                    onClickFavorite;
    public System.Action                                                                                          onClickBack;
    public System.Action<PlayerBase>                                                                              onLongPressPlayer;      //롱 프레스.
    public System.Action<MyClubSubScene.Type>                                                                     onClickTab;              //탭버튼.
}
