/*
 * Builds the favorites screen. On the left, uiList lists the favorite card kinds; on the right,
 * uiResult shows auction search results. Events from both children are passed to public Action
 * fields, each guarded so an unassigned delegate is ignored. selCardTID remembers the chosen card
 * kind and enables the delete button. ApplyList rebuilds everything from an AuctionFavorite and
 * clears the results. ApplyPlayers only refills the results and the count once a search answer has
 * been stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyClubRecruitAuctionFavoriteSceneUI : UIBase
{
    [SerializeField] Unit.UnitStringUI stringUIs = null;
    [SerializeField] MyClubRecruitAuctionPlayerKindListUI uiList = null;
    [SerializeField] MyClubRecruitAuctionSearchResultUI uiResult = null;
    [SerializeField] Text text_Count = null;
    [SerializeField] Button button_FavoriteDel = null;

    [SerializeField] Button[] button_Tabs = null;
    [SerializeField] Button button_MoveBid = null;
    [SerializeField] Button button_MoveRegist = null;

    /// <summary>
    /// A value of 0 means no card kind is selected; any positive value enables the delete button.
    /// It is reset by Init and ApplyList and set by OnClickListSlot.
    /// </summary>
    int selCardTID;
    
    public System.Action<int> onClickListSlot;
    public System.Action<MyClub.AuctionPlayer> onClickRecruit;
    public System.Action<int> onClickNextPage;
    public System.Action<int> onClickPrevPage;
    public System.Action<int> onClickSort;
    public System.Action<MyClub.AuctionPlayer> onClickPlayer;
    public System.Action<MyClub.AuctionPlayer> onClickFavorite;
    public System.Action<int> onClickFavoriteDel;
    public System.Action<PlayerBase> onLongPressPlayer;
    public System.Action<MyClubSubScene.Type> onClickTab;

    #region implement UIBase
    public override void Init()
    {
        base.Init();

        if (null != uiList)
        {
            uiList.Init();
            uiList.onClickSlot = OnClickListSlot;
        }
        if (null != uiResult)
        {
            uiResult.Init();
            uiResult.onClickRecruit = OnClickRecruit;
            uiResult.onClickNextPage = OnClickNext;
            uiResult.onClickPrevPage = OnClickPrev;
            uiResult.onClickSort = OnClickSort;
            uiResult.onClickPlayer = OnClickSlot;
            uiResult.onClickFavorite = OnClickFavorite;
            uiResult.onLongPressPlayer = OnLongPressPlayer;
        }

        // Init starts with no selection, so the delete button stays disabled until a kind is
        // picked.
        selCardTID = 0;
        SetStaticUIs();
    }
    #endregion

    void SetStaticUIs()
    {
        Unit.UnitStringUI.Set(stringUIs, 0, 930427);
        Unit.UnitStringUI.Set(stringUIs, 1, 930423); //즐겨찾기 삭제
    }

    public void ApplyList(MyClub.AuctionFavorite favorite)
    {
        // The selection is reset before the list is rebuilt so that a choice from the previous
        // list is not kept; a slot click during the rebuild sets it again.
        selCardTID = 0;

        uiList.Apply(favorite.lstCardTID);
        // Passing null empties the result panel until a search answer arrives through
        // ApplyPlayers.
        uiResult.Apply(null);

        // Shows current over maximum; for example, 3 and 20 give "3/20".
        SetCount(favorite.curCount, favorite.maxCount);

        // This runs after uiList.Apply, so a selection made during the rebuild is reflected in the
        // delete button.
        SetButtonEnable();
        // The tabs are set only here, not in ApplyPlayers.
        SetTabs();
    }

    public void ApplyPlayers(MyClub.AuctionFavorite favorite)
    {
        // Unlike ApplyList, this keeps selCardTID and leaves the kind list untouched.
        uiResult.Apply(favorite.searchInfo);
        SetCount(favorite.curCount, favorite.maxCount);

        SetButtonEnable();
    }

    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        if (null != uiResult)
        {
            uiResult.Refresh_Bid(tradeNo, bidPrice);
        }
    }

    public void Adjust(MyClub.AuctionPlayer player)
    {
        uiResult.Adjust_Select(player);
        SetButtonEnable();
    }

    void SetCount(int cur, int max)
    {
        UIUtil.SetText(text_Count, string.Format("{0}/{1}", cur, max));
    }

    void SetButtonEnable()
    {
        // The button is enabled only when selCardTID is positive; 0 or a negative value disables
        // it.
        UIUtil.SetButtonEnabled(button_FavoriteDel, 0 < selCardTID);
    }

    void SetTabs()
    {
        // With no tab array, the move buttons are also skipped. Otherwise the array must hold at
        // least three buttons.
        if (null == button_Tabs)
        {
            return;
        }

        MyClub.Utility.SetTeamManageTabs(button_Tabs, MyClubSubScene.Type.RecruitAuctionFavorite);
        UIUtil.SetButtonAction(button_Tabs[0], OnClickFA);
        UIUtil.SetButtonAction(button_Tabs[1], OnClickAuction);
        UIUtil.SetButtonAction(button_Tabs[2], OnClickTrade);

        UIUtil.SetButtonAction(button_MoveBid, OnClickAuctionBid);
        UIUtil.SetButtonAction(button_MoveRegist, OnClickAuctionRegist);
        UIUtil.SetButtonName(button_MoveBid, 930320); //입찰 확인
        // The label is formatted from the registration counts held at the moment SetTabs runs, and
        // it is refreshed only on the next ApplyList.
        UIUtil.SetButtonName(button_MoveRegist, Manage.Utility.GetStringFormat(930321, MyClubManager.Inst.auction.regist.curCount, MyClubManager.Inst.auction.regist.maxCount)); //판매하기
    }

    void OnClickListSlot(int cardTID)
    {
        // The id is stored before forwarding. The delete button itself is recomputed later, by
        // ApplyPlayers or Adjust.
        selCardTID = cardTID;
        if (null != onClickListSlot)
        {
            onClickListSlot(cardTID);
        }
    }

    void OnClickRecruit(MyClub.AuctionPlayer player)
    {
        if (null != onClickRecruit)
        {
            onClickRecruit(player);
        }
    }

    void OnClickNext(int page)
    {
        if (null != onClickNextPage)
        {
            onClickNextPage(page);
        }
    }
    void OnClickPrev(int page)
    {
        if (null != onClickPrevPage)
        {
            onClickPrevPage(page);
        }
    }

    void OnClickSort(int sortType)
    {
        if (null != onClickSort)
        {
            onClickSort(sortType);
        }
    }

    void OnClickFavorite(MyClub.AuctionPlayer player)
    {
        if (null != onClickFavorite)
        {
            onClickFavorite(player);
        }
    }

    void OnClickSlot(MyClub.AuctionPlayer player)
    {
        if (null != onClickPlayer)
        {
            onClickPlayer(player);
        }
    }

    void OnLongPressPlayer(PlayerBase pBase)
    {
        if (null != onLongPressPlayer)
        {
            onLongPressPlayer(pBase);
        }
    }

    public void OnClickFavoriteDel()
    {
        if (null != onClickFavoriteDel)
        {
            // Sends the stored selection, which is 0 when nothing has been picked.
            onClickFavoriteDel(selCardTID);
        }
    }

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

    void OnClickTab(MyClubSubScene.Type type)
    {
        // The highlight moves to the clicked tab before the subscene is told to change; this also
        // runs for the bid and register buttons.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, type);
        if (null != onClickTab)
        {
            onClickTab(type);
        }
    }
}
