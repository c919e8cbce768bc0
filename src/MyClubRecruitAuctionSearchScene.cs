/*
 * Runs the auction player-search sub-scene: it owns the search criteria (searchInfo) and the
 * screen's step state (setInfo), shows the search UI, and turns UI events into server requests
 * through sceneProtocol. Enter resets both, activates the UI and wires its callbacks before Apply;
 * Exit resets them and the manager's search state, then releases the UI. Criteria are edited in
 * popups whose callbacks write into searchInfo and redraw. Search, paging and sorting all send
 * R_AUCTION_SEARCH with the manager's stored list, page and sort together with searchInfo's price
 * range.
 */
using System;
using MyClub;

public class MyClubRecruitAuctionSearchScene : MyClubSubScene, IScene
{
    public MyClubRecruitAuctionSearchScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {
        // The setters are private, so these objects are created once per scene instance and reused
        // by every later Enter, which resets them.
        if (null == setInfo)   setInfo = new MyClubRecruitAuctionSetInfo();
        if (null == searchInfo) searchInfo = new AuctionSearchInfo();
    }

    public MyClubRecruitAuctionSearchSceneUI subSceneUI { get; private set; }
    public MyClubRecruitAuctionSetInfo       setInfo    { get; private set; }
    public AuctionSearchInfo                 searchInfo    { get; private set; }

    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930485); //'선수 검색'
        setInfo.Reset_Search();
        searchInfo.Reset();

        // The returned UI may be null, and every later use of subSceneUI is guarded against that
        // except OnClickPlayer.
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubRecruitAuctionSearchSceneUI>(MyClubSceneUI.UIType.RecruitAuctionSearch, true);

        if (null != subSceneUI)
        {
            subSceneUI.onClickSearchReset  = OnClickSearchReset;
            subSceneUI.onClickSearch       = OnClickSearch;
            subSceneUI.onClickSearchSlot   = OnClickSearchSlot;
            subSceneUI.onClickPlayer       = OnClickPlayer;
            subSceneUI.onClickRecruit      = OnClickRecruit;
            subSceneUI.onClickNextPage     = OnClickNext;
            subSceneUI.onClickPrevPage     = OnClickPrev;
            subSceneUI.onClickSort         = OnClickSort;
            subSceneUI.onClickFavorite     = OnClickFavorite;
            subSceneUI.onClickBack         = OnClickBack;
            subSceneUI.onLongPressPlayer   = OnLongPressPlayer;
            subSceneUI.onClickTab          = OnClickTab;

            // Apply runs only after every callback is assigned, so events raised while drawing
            // reach this scene.
            subSceneUI.Apply();
        }
    }

    public override void Exit()
    {
        setInfo.Reset_Search();
        auctionMgr.search.Reset();
        // The reference is cleared before the UI is deactivated, so Refresh calls arriving after
        // Exit do nothing.
        subSceneUI = null;

        sceneUI.InactiveSubSceneUI<MyClubRecruitAuctionSearchSceneUI>(MyClubSceneUI.UIType.RecruitAuctionSearch);

        base.Exit();
    }

    public override bool Back()
    {
        // Returning false here leaves back handling to OnBack, which loads the main menu.
        return false;
    }

    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    public void Refresh()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Adjust(searchInfo, auctionMgr.search, setInfo);
        }
    }

    /// <summary>
    /// 즐겨찾기 갱신
    /// </summary>
	public void Refresh_Favorite()
	{
        if (null != subSceneUI)
            subSceneUI.Adjust_Favorite(auctionMgr.favorite.lstCardTID);
    }

    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        if (null != subSceneUI)
            subSceneUI.Refresh_Bid(tradeNo, bidPrice);
    }

    public void Adjust_SearchInfo()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Adjust(searchInfo, auctionMgr.search, setInfo);
        }
    }

    //검색 정보 리셋
    private void OnClickSearchReset()
    {
        // The criteria are reset and the UI redrawn only when the user confirms with Ok.
        MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
        {
            if (msgID == MsgID.Ok)
            {
                searchInfo.Reset();
                if (null != subSceneUI) subSceneUI.Apply();
            }
        }
        , Manage.Utility.GetString(930371) //'선수 검색 조건 리셋'
        , Manage.Utility.GetString(930372) //'검색 설정 값을 초기화하시겠습니까?'
        , null
        , null
        , null
        );
    }

    //검색 요청
    private void OnClickSearch()
    {
        // OnSearch runs first so the manager's stored list, page and sort reflect the current
        // criteria before they are sent.
        auctionMgr.search.OnSearch(searchInfo);
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.search.lstSearch, auctionMgr.search.curPage, auctionMgr.search.sortType, searchInfo.minPrice, searchInfo.maxPrice);
    }

    private void OnClickSearchSlot(int idx, MyClubRecruitAuctionSetInfo.SearchType type)
    {
        // The chosen slot and type are recorded before the popup opens; each popup's callback
        // writes its value into searchInfo, then redraws through Adjust_SearchInfo.
        setInfo.search.SetSlot(idx, type);

        switch (type)
        {
            case MyClubRecruitAuctionSetInfo.SearchType.Year    : MyClubRecruitAuctionYearBoxUI.Open(searchInfo, (min, max) => { searchInfo.SetYear(min, max); Adjust_SearchInfo(); }); break;
            case MyClubRecruitAuctionSetInfo.SearchType.Team    : MyClubRecruitAuctionSelectBoxUI.Open(MyClubRecruitAuctionSelectBoxUI.Type.Team    , searchInfo, (searchType, lst) => { searchInfo.SetTeam(lst); Adjust_SearchInfo(); }); break;
            case MyClubRecruitAuctionSetInfo.SearchType.Grade   : MyClubRecruitAuctionSelectBoxUI.Open(MyClubRecruitAuctionSelectBoxUI.Type.Grade   , searchInfo, (searchType, lst) => { searchInfo.SetGrade(lst); Adjust_SearchInfo(); }); break;
            case MyClubRecruitAuctionSetInfo.SearchType.Position: MyClubRecruitAuctionSelectBoxUI.Open(MyClubRecruitAuctionSelectBoxUI.Type.Position, searchInfo, (searchType, lst) => { searchInfo.SetPosition(lst); Adjust_SearchInfo(); }); break;
            case MyClubRecruitAuctionSetInfo.SearchType.Price   : MyClubRecruitAuctionPriceBoxUI.Open(searchInfo, (price, isUp) => { searchInfo.SetPrice(price, isUp); Adjust_SearchInfo(); }); break; //가격
            case MyClubRecruitAuctionSetInfo.SearchType.Name    : MyClubRecruitAuctionNameBoxUI.Open(searchInfo, (name) => { searchInfo.SetName(name); Adjust_SearchInfo(); }); break; //이름
        }
    }

    private void OnClickPlayer(AuctionPlayer player)
    {
        // Selecting a player only updates the UI; no request is sent until recruit is pressed.
        subSceneUI.Adjust_Select(player);
    }

    //선수 정보 요청
    private void OnClickRecruit(AuctionPlayer player)
    {
        // Recruit asks the server for the listing's goods info by trade number and does not bid
        // here.
        sceneProtocol.OnSend_R_AUCTION_GOODS_INFO(player.tradeNo);
    }

    private void OnClickNext(int page)
    {
        // Next and previous send the requested page but keep the stored search list, sort and
        // price range; the manager's stored page is not changed here.
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.search.lstSearch, page, auctionMgr.search.sortType, searchInfo.minPrice, searchInfo.maxPrice);
    }

    private void OnClickPrev(int page)
    {
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.search.lstSearch, page, auctionMgr.search.sortType, searchInfo.minPrice, searchInfo.maxPrice);
    }

    private void OnClickSort(int sortType)
    {
        // A sort change keeps the manager's current page.
        sceneProtocol.OnSend_R_AUCTION_SEARCH(auctionMgr.search.lstSearch, auctionMgr.search.curPage, sortType, searchInfo.minPrice, searchInfo.maxPrice);
    }

    private void OnClickFavorite(AuctionPlayer player)
    {
        // The helper is given both a remove sender and an add sender for the card ID.
        MyClub.Utility.OnFavoriteCheck(player, (cardTID) => { sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID); }, (cardTID) => { sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(cardTID); });
    }

    /// <summary>
    /// 검색 결과 화면 리턴
    /// </summary>
    private void OnClickBack()
    {
        // Going back to the Search step and redrawing returns from the results view to the
        // criteria view.
        setInfo.search.SetStep(MyClubRecruitAuctionSetInfo.SearchStep.Search);
        Refresh();
    }

    /// <summary>
    /// 선수 롱클릭
    /// </summary>
    /// <param name="pBase"></param>
    private void OnLongPressPlayer(PlayerBase pBase)
    {
        // This local shadows the setInfo property; it is the detail box's shared static setting
        // object, which is overwritten for this read-only stat view.
        PlayerDetailBoxUI.SetInfo setInfo = PlayerDetailBoxUI.setInfo;
        setInfo.isMyPlayer = false;
        setInfo.pBase = pBase;
        setInfo.currType = PlayerDetailBoxUI.UIType.Stat;
        PlayerDetailBoxUI.Open( setInfo
                              );
    }

    /// <summary>
    /// 탭 클릭
    /// </summary>
    /// <param name="type"></param>
    private void OnClickTab(MyClubSubScene.Type type)
    {
        // The tab switch is made without a server request.
        scene.ChangeSubScene(type, isServerSend: false);
    }
}
