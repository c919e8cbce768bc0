/*
 * Shows the bid page of the auction UI. It reads the bid manager's list, splits it into pages
 * through the base class, and fills the goods slots in Bid mode. It also shows an empty marker
 * whenever the current page holds no items. Apply additionally sets up refresh and tabs, while
 * Refresh only re-pages the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using MyClub;

public class MyClubAuctionBidSceneUI : MyClubAuctionPageUI
{
    [SerializeField] private GameObject go_Empty;
    [SerializeField] private Text       text_Empty;

    /// <summary>
    /// Resolved through the singleton on every access, so paging always reads the manager's current
    /// list.
    /// </summary>
    private AuctionBid bidMgr { get { return Singleton<MyClubManager>.Inst.auctionMgr.bid; } }


    public override void Init()
    {
        base.Init();

        UIUtil.SetText( text_Empty, 930778 );
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override void Apply()
    {
        base.Apply();
        
        //uiActionTimer는 생성시셋팅(상속)

        SetPage( bidMgr.lst, bidMgr.lst.Count );
        SetGoodsList( setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Bid );

        SetRefresh();
        SetTab();

        // For example, an empty bid list gives a current page with Count 0, which shows the empty
        // marker.
        UIUtil.SetActive( go_Empty, setInfo.lstCurrPage.Count < 1 );
    }

    public override void Refresh()
    {
        base.Refresh();

        SetPage( bidMgr.lst, bidMgr.lst.Count );
        SetGoodsList( setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Bid );

        UIUtil.SetActive( go_Empty, setInfo.lstCurrPage.Count < 1 );
    }

    public override void SetTab()
    {
        base.SetTab();

        if ( null != uiTab )
        {
            uiTab.Apply( Utility.GetSubSceneTypeList( MyClubSubScene.Type.AuctionBid ), MyClubSubScene.Type.AuctionBid );
        }
    }

    public void OnClickPrev()
    {
        // true pages backward; OnClickNext passes false to page forward.
        Refreh_Page( true, bidMgr.lst, MyClubAuctionGoodsUI.Type.Bid );
    }

    public void OnClickNext()
    {
        Refreh_Page( false, bidMgr.lst, MyClubAuctionGoodsUI.Type.Bid );
    }

}
