/*
 * Wraps one auction player slot with an empty-slot state. Apply shows the empty placeholder for a
 * null player and the inner slot otherwise. Init must run first so the inner slot's expire, click
 * and favorite events are relayed through this wrapper's public actions. When a bid expires, the
 * wrapper forwards the event and then hides itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyClubRecruitAuctionPlayerRegistSlotUI : UIBase
{
    [SerializeField] private MyClubRecruitAuctionPlayerSlotUI uiPlayerSlot;

    [SerializeField] private Button button_Empty;   // 등록 버튼 (플레이어 없으면 활성화)
    [SerializeField] private GameObject go_Empty;   // 없슴 공간

    public Action onClickEmptySlot;
    public Action<MyClub.AuctionPlayer> onExpireBid;
    public Action<MyClub.AuctionPlayer> onClickPlayer;
    public Action<MyClub.AuctionPlayer> onClickFavorite;

    /// <summary>
    /// Init points the inner slot's callbacks at this wrapper's private relays. Listeners assigned
    /// to the public actions afterwards still receive the events.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (uiPlayerSlot != null)
        {
            uiPlayerSlot.Init();

            uiPlayerSlot.onExpireBid = OnExpireBid;
            uiPlayerSlot.onClickPlayer = OnClickPlayer;
            uiPlayerSlot.onClickFavorite = OnClickFavorite;
        }
    }

    public void Apply(MyClub.AuctionPlayer player)
    {
        if (player == null)
        {
            SetActiveEmpty(true);
            return;
        }

        SetActiveEmpty(false);
        // Passes false so the inner slot's "mine" marker stays hidden in this wrapper.
        if (uiPlayerSlot != null)
            uiPlayerSlot.Apply(player, false);
    }

    // 경매 만료
    public void Adjust_Expire(MyClub.AuctionPlayer player) { uiPlayerSlot.Adjust_Expire(player); }

    // 즐겨찾기
    public void Adjust_Favorite(List<int> lstFavorites) { uiPlayerSlot.Adjust_Favorite(lstFavorites); }

    // 구매 가능 능력치 찾기 체크
    public void Adjust_Selected(MyClub.AuctionPlayer player) { uiPlayerSlot.Adjust_Selected(player); }

    /// <summary>
    /// Shows the placeholder and the inner slot in opposite states, so at most one of them is
    /// visible.
    /// </summary>
    private void SetActiveEmpty(bool isEmpty)
    {
        UIUtil.SetActive(go_Empty, isEmpty);
        UIUtil.SetActive(uiPlayerSlot, !isEmpty);
    }

    public void OnClickEmptySlot()
    {
        if (onClickEmptySlot != null)
            onClickEmptySlot();
    }

    /// <summary>
    /// Listeners are notified before this object is deactivated.
    /// </summary>
    private void OnExpireBid(MyClub.AuctionPlayer player)
    {
        if (onExpireBid != null)
            onExpireBid(player);

        // 경매 만료되면 UI 비활성화
        SetActive(false);
    }

    private void OnClickPlayer(MyClub.AuctionPlayer player)
    {
        if (onClickPlayer != null)
            onClickPlayer(player);
    }

    private void OnClickFavorite(MyClub.AuctionPlayer player)
    {
        if (onClickFavorite != null)
            onClickFavorite(player);
    }
}
