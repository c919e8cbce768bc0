/*
 * Runs the favorites screen of the club auction. On Enter it activates its UI, wires each UI
 * callback to a handler here, and fills the UI from auctionMgr.favorite. The handlers either send
 * auction requests through sceneProtocol or open popups. Apply rebuilds the card-kind list,
 * Refresh redraws the result players from the same favorite data, and Refresh_Bid passes bid
 * updates on. Exit clears the search part of setInfo before releasing the UI.
 */
using System.Collections.Generic;
using MyClub;

public class MyClubRecruitAuctionFavoriteScene : MyClubSubScene, IScene
{
    public MyClubRecruitAuctionFavoriteScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {
        // setInfo is made once for each scene instance and kept across Enter and Exit; Exit resets
        // only its search state.
        if (null == setInfo)
        {
            setInfo = new MyClubRecruitAuctionSetInfo();
        }
    }

    #region property
    public MyClubRecruitAuctionFavoriteSceneUI subSceneUI { get; private set; }
    public MyClubRecruitAuctionSetInfo setInfo { get; private set; }
    #endregion

    #region implement IScene
    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930485, null, null);
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubRecruitAuctionFavoriteSceneUI>(MyClubSceneUI.UIType.RecruitAuctionFavorite, true);
        if (null != subSceneUI)
        {
            // The callbacks are wired before Apply, so any slot selection made while the list is
            // being built already reaches these handlers.
            subSceneUI.onClickRecruit = OnClickRecruit;
            subSceneUI.onClickListSlot = OnClickListSlot;
            subSceneUI.onClickNextPage = OnClickNext;
            subSceneUI.onClickPrevPage = OnClickPrev;
            subSceneUI.onClickPlayer = OnClickPlayer;
            subSceneUI.onClickFavorite = OnClickFavorite;
            subSceneUI.onClickFavoriteDel = OnClickFavoriteDel;
            subSceneUI.onLongPressPlayer = OnLongPressPlayer;
            subSceneUI.onClickTab = OnClickTab;

            // Apply and Refresh use subSceneUI directly, so call them only after Enter has
            // activated the UI; Refresh_Bid alone checks for null.
            Apply();
        }
    }

    public override void Exit()
    {
        // The search state is reset here so that the next visit starts without the previous
        // search.
        setInfo.Reset_Search();

        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<MyClubRecruitAuctionFavoriteSceneUI>(MyClubSceneUI.UIType.RecruitAuctionFavorite);
        base.Exit();
    }
    public override bool Back()
    {
        return false;
    }

    public bool OnBack()
    {
        // Back leaves the whole club scene for the main menu instead of going to another subscene.
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    public void Apply()
    {
        subSceneUI.ApplyList(auctionMgr.favorite);
    }

    public void Refresh()
    {
        subSceneUI.ApplyPlayers(auctionMgr.favorite);
    }

    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        if (null != subSceneUI)
        {
            subSceneUI.Refresh_Bid(tradeNo, bidPrice);
        }
    }
    #endregion

    /// <summary>
    /// Searches for one card kind only. If searchInfo exists, its list is reused. Either way,
    /// page 1 is asked for.
    /// </summary>
    void OnClickListSlot(int cardTID)
    {
        if (null != auctionMgr.favorite.searchInfo)
        {
            // Reusing the searchInfo list matters because next and previous page requests send
            // this same list, so paging then stays within the chosen card kind.
            auctionMgr.favorite.searchInfo.lstSearch.Clear();
            auctionMgr.favorite.searchInfo.lstSearch.Add(cardTID);
            sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.favorite.searchInfo.lstSearch, 1);
        }
        else
        {
            // When no search has happened yet, a new one-element list is sent instead.
            List<int> lstSearch = new List<int>();
            lstSearch.Add(cardTID);
            sceneProtocol.OnSend_R_AUCTION_SEARCH(lstSearch, 1);
        }
    }

    void OnClickRecruit(AuctionPlayer player)
    {
        // The request is keyed only by the player's trade number.
        sceneProtocol.OnSend_R_AUCTION_GOODS_INFO(player.tradeNo);
    }

    void OnClickPlayer(AuctionPlayer player)
    {
        // Only the local selection changes here; no request is sent.
        subSceneUI.Adjust(player);
    }

    void OnClickNext(int page)
    {
        // Requires auctionMgr.favorite.searchInfo to be non-null. The page number comes from the
        // result UI.
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.favorite.searchInfo.lstSearch, page);
    }
    void OnClickPrev(int page)
    {
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.favorite.searchInfo.lstSearch, page);
    }

    void OnClickFavorite(AuctionPlayer player)
    {
        // A remove callback is passed first and an add callback second;
        // MyClub.Utility.OnFavoriteCheck decides which one runs for this player.
        MyClub.Utility.OnFavoriteCheck(player, (int cardTID) =>
        {
            sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID);
        }, (int cardTID) =>
        {
            sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(cardTID);
        });
    }

    void OnClickFavoriteDel(int cardTID)
    {
        // The card is built only to read its name for the confirmation text; an unknown cardTID
        // returns without showing a prompt.
        PlayerBase pBase = PlayerFactory.BuildNewCard(cardTID);
        if (null == pBase)
        {
            return;
        }
        MessageBoxUI.Open(MsgType.OkCancel, msgID => {
            if (msgID == MsgID.Ok)
            {
                // The remove request is sent only on Ok; Cancel does nothing.
                sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID);
            }
        }, Manage.Utility.GetStringFormat(930424, pBase.name), Manage.Utility.GetString(930423));
    }

    void OnLongPressPlayer(PlayerBase pBase)
    {
        // The fields are set on PlayerDetailBoxUI.setInfo before Open: the detail box shows
        // another club's player and opens on the stat view.
        PlayerDetailBoxUI.SetInfo info = PlayerDetailBoxUI.setInfo;
        info.isMyPlayer = false;
        info.pBase = pBase;
        info.currType = PlayerDetailBoxUI.UIType.Stat;
        PlayerDetailBoxUI.Open(info);
    }

    void OnClickTab(MyClubSubScene.Type type)
    {
        // Tab changes are handed to the root scene, which switches the active subscene.
        scene.ChangeSubScene(type);
    }
}
