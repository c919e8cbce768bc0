/*
 * Runs the auction bid-list sub-scene. Enter activates the bid UI, wires its events to handlers in
 * this class, hides it, and requests the bid list from the server. The UI stays hidden until Apply
 * is called, which shows it and fills it. Refresh and Adjust_Interest update it in place. Most UI
 * events end in a protocol request: refresh, expiry, claiming a finished auction, favorites and
 * purchase history. Others open a player detail box or switch sub-scene. Exit clears and
 * deactivates the UI and drops the reference, after which Apply, Refresh and Adjust_Interest do
 * nothing.
 */
using System;
using UnityEngine;
using LitJson;
using MyClub;

public class MyClubAuctionBidScene : MyClubSubScene, IScene
{
    /// <summary>
    /// Adds no state of its own and passes every argument to the base sub-scene.
    /// </summary>
    public MyClubAuctionBidScene( MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene ) :
        base( root, type, bRootScene, bBackScene )
    {
    }

    public MyClubAuctionBidSceneUI subSceneUI { get; private set; } = null;

    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active( 930822, null, null );

        // This may return null. In that case no callbacks are wired, and the public methods below
        // skip the UI through their null checks.
        subSceneUI = sceneUI.ActiveSubSceneUI<MyClubAuctionBidSceneUI>( MyClubSceneUI.UIType.AuctionBid, true );
        if ( null != subSceneUI )
        {
            subSceneUI.Init();

            subSceneUI.onGoodsAction    = OnGoodsAction;            
            // An expired item re-requests the whole bid list instead of updating a single entry.
            subSceneUI.onGoodsExpire    = OnBidList;
            subSceneUI.onRefresh        = OnClickRefresh;
            subSceneUI.onClickRecord    = OnClickRecord;
            subSceneUI.onClickInterest  = OnClickInterest;
            subSceneUI.onCardLongPress  = OnCardLongPress;
            subSceneUI.onClickTab       = OnClickSceneChange;

            // The UI is hidden right after setup and is made visible only by Apply.
            UIUtil.SetActive( subSceneUI, false );
        }

        //목록요청
        sceneProtocol.OnSend_R_AUCTION_BID_LIST();
    }

    public override void Exit()
    {
        // The UI is cleared before the reference is dropped, so later Apply and Refresh calls are
        // no-ops.
        if ( null != subSceneUI ) subSceneUI.Clear();
        subSceneUI = null;

        sceneUI.InactiveSubSceneUI<MyClubAuctionBidSceneUI>( MyClubSceneUI.UIType.AuctionBid );

        base.Exit();
    }

    public override bool Back()
    {
        // Always returns to the main menu and reports the back action as handled.
        scene.ChangeSubScene( MyClubSubScene.Type.MainMenu, false );

        return true;
    }

    public bool OnBack()
    {
        scene.ChangeSubScene( MyClubSubScene.Type.MainMenu, false );

        return true;
    }

    /// <summary>
    /// Returns false, so no sub-scene or tab move is handled here.
    /// </summary>
    public bool OnMove( int subScene, int subTab )
    {
        return false;
    }

    public void Apply()
    {
        if ( null != subSceneUI )
        {
            subSceneUI.SetActive( true );
            subSceneUI.Apply();
        }
    }

    public void Refresh()
    {
        if ( null != subSceneUI )
        {
            subSceneUI.Refresh();
        }
    }

    public void Adjust_Interest()
    {
        if ( null != subSceneUI )
        {
            subSceneUI.Adjist_Interest();
        }
    }

    //---------------------------------------------------------------
    
    private void OnClickRefresh()
    {
        subSceneUI.OnActionTimer();
        sceneProtocol.OnSend_R_AUCTION_BID_LIST();
    }

    private void OnBidList( AuctionGoods goods )
    {
        sceneProtocol.OnSend_R_AUCTION_BID_LIST();
    }

    private void OnGoodsAction( AuctionGoods goods )
    {
        // Only finished auctions (Fail or Success) send a receive request with the trade number.
        // Ing and Wating items, and any other state, do nothing.
        switch( goods.sellState )
        {
            case SellState.Ing:
            case SellState.Wating:
                break;

            case SellState.Fail:
            case SellState.Success:
                {
                    sceneProtocol.OnSend_R_AUCTION_RECV_BIDDER( goods.tradeNo );
                }
                break;
        }
    }

    private void OnClickInterest( PlayerBase pBase )
    {
        // The first callback sends the favorite-remove request and the second the favorite-add
        // request, each with the card TID supplied by OnInterestCheck.
        Utility.OnInterestCheck( pBase,
                ( int cardTID ) =>
                {
                    sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE( cardTID );
                },
                ( int cardTID ) =>
                {
                    sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD( cardTID );
                } );
    }

    private void OnCardLongPress( PlayerBase pBase )
    {
        if ( null == pBase )
            return;

        // The shared setInfo is filled in to show someone else's player on the Stat view before
        // the box is opened.
        PlayerDetailBoxUI.SetInfo info = PlayerDetailBoxUI.setInfo;
        info.isMyPlayer = false;
        info.pBase = pBase;
        info.currType = PlayerDetailBoxUI.UIType.Stat;
        PlayerDetailBoxUI.Open(info);
    }

    private void OnClickSceneChange( MyClubSubScene.Type type )
    {
        scene.ChangeSubScene( type, false );
    }

    private void OnClickRecord()
    {//応札中リスト요청.(落札履歴確認.)
        // Asks the server for the purchase history list.
        sceneProtocol.OnSend_R_AUCTION_HISTORY_BUY();
    }
}
