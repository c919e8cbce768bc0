/*
 * A sub-scene for the player's own auction registrations. Enter resets the shared search info,
 * activates the registration UI hidden, wires its callbacks and requests the registration list
 * from the server. Refresh shows the UI and fills it from auctionMgr.regist. Clicking an empty
 * slot opens a card picker of registrable roster players and sends a registration request for the
 * chosen one. Clicking a registered player asks, by auction state, whether to reclaim the player,
 * collect gold or cancel. Favorite clicks send add or remove requests, and tab clicks switch
 * sub-scenes.
 */
using System.Collections.Generic;

public class MyClubRecruitAuctionRegistScene : MyClubSubScene, IScene
{
    public MyClubRecruitAuctionRegistSceneUI subSceneUI { get; private set; }
    public MyClubRecruitAuctionSetInfo setInfo { get; private set; }

    public MyClubRecruitAuctionRegistScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene)
                       : base(root, type, bRootScene, bBackScene)
    {
        // setInfo is created once per scene object and reused across Enter and Exit, and
        // Reset_Search clears its search state each time.
        if (setInfo == null)
            setInfo = new MyClubRecruitAuctionSetInfo();
    }

    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930485);   // 영입-&gt;경매장-&gt;경매장 등록

        setInfo.Reset_Search();

        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubRecruitAuctionRegistSceneUI>(MyClubSceneUI.UIType.RecruitAuctionRegist, true);
        if (subSceneUI != null)
        {
            subSceneUI.onClickEmptySlot = OnClickEmptySlot;
            subSceneUI.onExpireBid = OnExpireBid;
            subSceneUI.onClickPlayer = OnClickSlot;
            subSceneUI.onClickFavorite = OnClickFavorite;
            subSceneUI.onClickRegistCancel = OnClickRegistCancel;
            subSceneUI.onClickNextPage = OnClickNext;
            subSceneUI.onClickPrevPage = OnClickPrev;
            subSceneUI.onClickTab = OnClickTab;

            sceneProtocol.OnSend_R_AUCTION_REGIST_LIST();

            // The UI stays hidden until Refresh activates it.
            UIUtil.SetActive(subSceneUI, false);
        }
    }

    public override void Exit()
    {
        setInfo.Reset_Search();

        // Refresh and Refresh_Favorite dereference subSceneUI, so they depend on an Enter without
        // a later Exit.
        subSceneUI = null;
        sceneUI.InactiveSubSceneUI<MyClubRecruitAuctionRegistSceneUI>(MyClubSceneUI.UIType.RecruitAuctionRegist);

        base.Exit();
    }

    public override bool Back() { return false; }
    /// <summary>
    /// Back returns false, while OnBack loads the main menu scene and returns true.
    /// </summary>
    public bool OnBack()
    {
        AppScene.Load(SceneType.MainMenuScene, false);
        return true;
    }

    public bool OnMove(int subScene, int subTab) { return false; }

    public void Refresh()
    {
        UIUtil.SetActive(subSceneUI, true);
        subSceneUI.Apply(auctionMgr.regist.lst);
    }

    public void Refresh_Favorite()
    {
        subSceneUI.Refresh_Favorite(auctionMgr.favorite.lstCardTID);
    }

    private void OnClickEmptySlot()
    {
        // This local setInfo holds the card picker's settings and hides the scene's setInfo
        // property within this method.
        SmallCardListBoxUI.SetInfo setInfo = SmallCardListBoxUI.GetSetInfo();
        if (setInfo != null)
        {
            int maxRegistCount = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.AuctionRegistMax);
            int registCount = auctionMgr.regist.curCount;

            setInfo.Reset();
            setInfo.titleNo = 930405;  //경매장 등록
            setInfo.okNo = 930406;  //등록
            setInfo.errorTitleNo = 930408;      //오류
            setInfo.errorMsgNo = 930407;  //선수를 더 이상 등록할 수 없습니다.
            setInfo.countMsgNo = 930091;    // 경매장 등록 브론즈{0} 은메달 {1} 금메달 {2}
			setInfo.emptyMsgNo = 930497;    // 경매장 등록 가능한 브론즈{0} 은메달 {1} 금메달 {2} 없음
			setInfo.isSortDesc = true;
            setInfo.isSelMove = true;
            // With one selection allowed, the picker returns at most one player to
            // OnClickSlotPlayer.
            setInfo.selectCount = 1;
            setInfo.lstPlayerBase = MyClub.Utility.GetAuctionRegistable(MyClubManager.Inst.roster.GetInvenPlayers());
            setInfo.onOk = OnClickSlotPlayer;
        }

        SmallCardListBoxUI.Open(setInfo);
    }

    private void OnClickSlotPlayer(List<PlayerBase> selLst)
    {
        // An empty selection sends nothing. Otherwise only the first player's card TID and UID are
        // sent.
        if (selLst.Count < 1)
            return;

        sceneProtocol.OnSend_R_AUCTION_REGIST_INFO(selLst[0].cardTID, selLst[0].cardUID);
    }

    private void OnClickSlot(MyClub.AuctionPlayer player)
    {
        // 구매 가능한 선수로 능력치 찾기
        subSceneUI.Adjust();
    }

    private void OnExpireBid(MyClub.AuctionPlayer player)
    {
        
    }

    private void OnClickRegistCancel(MyClub.AuctionPlayer player)
    {
        if (player == null) return;

        // None does nothing. Fail and Success both send RECV_SELLER, with different prompts for
        // returning the player or taking gold. Ing sends REGIST_CANCEL. Every request is sent only
        // when Ok is pressed in the confirmation box.
        switch (player.type)
        {
            case MyClub.AuctionType.None:
                break;

            case MyClub.AuctionType.Fail:   // 경매 실패 등록 취소
                {
                    MessageBoxUI.Open(MsgType.OkCancel, msgID => {
                        if (msgID == MsgID.Ok)
                            sceneProtocol.OnSend_R_AUCTION_RECV_SELLER(player.tradeNo);
                        },
                        Manage.Utility.GetStringFormat(930448, player.pBase.name),  // {0} 선수가 낙찰되지 않았습니다.
                        Manage.Utility.GetString(930449)                            // 경매 등록을 해제하고 선수를 환급 받으시겠습니까?
                        );
                }
                break;

            case MyClub.AuctionType.Success:    // 낙찰
                {
                    MessageBoxUI.Open(MsgType.OkCancel, msgID => {
                          if (msgID == MsgID.Ok)
                              sceneProtocol.OnSend_R_AUCTION_RECV_SELLER(player.tradeNo);
                          },
                          Manage.Utility.GetStringFormat(930450, player.pBase.year, player.pBase.name),    // {0}의 {1} 선수가 낙찰되었습니다.
                          Manage.Utility.GetString(930451)                                                  // 낙찰금액을 골드로 수령하시겠습니까?
                          );
                }
                break;

            case MyClub.AuctionType.Ing:        // 경매 중
                {
                    MessageBoxUI.Open(MsgType.OkCancel, msgID => {
                        if (msgID == MsgID.Ok)
                            sceneProtocol.OnSend_R_AUCTION_REGIST_CANCEL(player.tradeNo);
                        },
                        Manage.Utility.GetString(930410),     // 경매 등록을 해제하시겠습니까?
                        Manage.Utility.GetString(930409)      // 경매에 등록 중인 선수가 명단에서 제외됩니다.
                        );
                }
                break;
        }
    }

    private void OnClickNext(int page)
    {

    }

    private void OnClickPrev(int page)
    {

    }

    private void OnClickFavorite(MyClub.AuctionPlayer player)
    {
        // OnFavoriteCheck gets a remove callback first and an add callback second. Each one sends
        // the matching favorite request with the card TID.
        MyClub.Utility.OnFavoriteCheck(player,
            cardTID =>
            {
                sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID);
            },
            cardTID =>
            {
                sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(cardTID);
            });
    }

    private void OnClickTab(Type type)
    {
        // Switches to the sub-scene of the clicked tab, passing false.
        scene.ChangeSubScene(type, false);
    }
}
