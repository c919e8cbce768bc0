/*
 * Shows auction players as slots in a scroll view and passes their events upward. Init must run
 * first, since it creates the slot list. Apply clears the view and adds one slot per player, each
 * wired so its expire, favourite, click and long-press events go to this list's public actions.
 * The bid, selection, favourite and expiry updates are each passed to every current slot, which
 * decides for itself whether they apply to it.
 */
using System;
using System.Collections.Generic;
using Unit;
using UnityEngine;
using UnityEngine.Assertions;

public class MyClubRecruitAuctionPlayerListUI : UIBase
{
    [SerializeField] UnitScrollRectUI  uiScrollRect   = null;

    /// <summary>
    /// Holds the slots added to the scroll view, in order; created in Init and used without a null
    /// check by the other methods.
    /// </summary>
    List<MyClubRecruitAuctionPlayerSlotUI >   lstItem = null;

    public Action<MyClub.AuctionPlayer>    onExpireBid;
    public Action<MyClub.AuctionPlayer>    onClickPlayer;
    public Action<MyClub.AuctionPlayer>    onClickFavorite;
    public Action<PlayerBase>             onLongPressPlayer;


    #region create
    public override void Init()
    {
        base.Init();

        uiScrollRect.Init();

        // Calling Init again keeps the same list and empties it.
        if( null == lstItem ){ lstItem = new List<MyClubRecruitAuctionPlayerSlotUI>(); }
        lstItem.Clear();
    }
    #endregion

    #region callback
    #endregion

    #region public
    public void ClearList()
    {
        // The scroll view items and lstItem are emptied together so the list matches what is
        // shown.
        if( null != uiScrollRect ){ uiScrollRect.RemoveAll(); }
        lstItem.Clear();
    }

    public void Apply(List<MyClub.AuctionPlayer> lst)
    {
        ClearList();
        SetList(lst);
    }

    /// <summary>
    /// 入札された情報を反映する
    /// </summary>
    public void Refresh_Bid(long tradeNo, long bidPrice)
    {
        // Every slot whose goods match tradeNo is updated, not only the first.
        for( int i = 0; i < lstItem.Count; ++i ){
            if (lstItem[i].IsSameGoods(tradeNo)) {
                lstItem[i].Refresh_Bid(bidPrice);
            }
        }
    }

    /// <summary>
    /// 入札した人はOn
    /// </summary>
    public void Adjust_Selected(MyClub.AuctionPlayer player)
    {
        for(int i = 0; i < lstItem.Count; ++i ){
            lstItem[i].Adjust_Selected(player);
        }
    }

    /// <summary>
    /// お気に入りの反応をする
    /// </summary>
    public void Adjust_Favorite(List<int> lstFavorites)
    {
        for(int i = 0; i < lstItem.Count; ++i ){
            lstItem[i].Adjust_Favorite(lstFavorites);
        }
    }
    /// <summary>
    /// お気に入り
    /// </summary>
    public void Adjust_Favorite(MyClub.AuctionPlayer player)
    {
        for(int i = 0; i < lstItem.Count; ++i ){
            lstItem[i].Adjust_Favorite(player);
        }
    }
    /// <summary>
    /// 入札期限切れの処理
    /// </summary>
    public void Adjust_Expire(MyClub.AuctionPlayer player)
    {
        for( int i = 0; i < lstItem.Count; ++i ){
            lstItem[i].Adjust_Expire(player);
        }
    }

    #endregion

    #region private
    void SetList(List<MyClub.AuctionPlayer> lst)
    {
        if( null != lst ){
            for( int i = 0; i < lst.Count; ++i ){
                AddItem( lst[i] );
            }
        }
    }
    void AddItem(MyClub.AuctionPlayer player)
    {
        // If the scroll view returns no slot, that player is skipped and not added to lstItem, so
        // lstItem may hold fewer slots than the input list.
        var mysSlot = uiScrollRect.AddItem<MyClubRecruitAuctionPlayerSlotUI>();
        if( null != mysSlot ){
            mysSlot.Init();
            mysSlot.Apply(player, true);
            // Each slot's events go through private handlers that read this list's action when the
            // event fires, so subscribers set after Apply still receive them.
            mysSlot.onExpireBid         = (a)=>OnExpireBid(a);
            mysSlot.onClickFavorite     = (a)=>OnClickFavorite(a);
            mysSlot.onClickPlayer       = (a)=>OnClickSlot(a);
            mysSlot.onLongPressPlayer   = (a)=>OnLongPressPlayer(a);
            lstItem.Add(mysSlot);
        }
    }
    #endregion

    #region コールバック
    void OnLongPressPlayer(PlayerBase pBase)
    {
        // With no subscriber the event is dropped.
        if( null != onLongPressPlayer ){ onLongPressPlayer(pBase); }
    }
    /// <summary>
    /// 入札期限切れ
    /// </summary>
    /// <param name="player"></param>
    void OnExpireBid(MyClub.AuctionPlayer player)
    {
        if( null != onExpireBid ){ onExpireBid(player); }
    }
    void OnClickSlot(MyClub.AuctionPlayer player)
    {
        if( null != onClickPlayer ){ onClickPlayer(player); }
    }
    void OnClickFavorite(MyClub.AuctionPlayer player)
    {
        if( null != onClickFavorite ){ onClickFavorite(player); }
    }
    #endregion

    #region webrequest
    #endregion
}
