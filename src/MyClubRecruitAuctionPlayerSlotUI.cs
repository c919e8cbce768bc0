/*
 * Shows one auction listing: a spawned mini player card, bid price, buy-now price, remaining time,
 * and the success, mine, selected and favorite markers. Init creates the card once under the card
 * root and hooks its click and long-press. Apply stores the listing and fills every field. While a
 * listing is stored and not expired, Update refreshes the time text each frame. On the first frame
 * the timer reports expiry, it raises onExpireBid and hides the slot. isBidExpire is shared by
 * Init, Apply and Update; it stops the countdown and keeps the expiry event from firing twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Unit;


public class MyClubRecruitAuctionPlayerSlotUI : UIBase
{
    [SerializeField] private UnitStringUI stringUIs;
    [SerializeField] private GameObject go_CardRoot;

    [SerializeField] private Text text_BidTime;
    [SerializeField] private Text text_BidPrice;
    [SerializeField] private Text text_BuyPrice;
    [SerializeField] private Button button_Favorite;

    [SerializeField] private GameObject go_Selected;

    [SerializeField] private GameObject go_Success;
    [SerializeField] private GameObject go_Mine;

    private MyClub.AuctionPlayer info;
    private PlayerCard_Mini uiCard;
    /// <summary>
    /// Init sets this to true, so Update does nothing until Apply reads the listing's own timer.
    /// </summary>
    private bool isBidExpire;   // 현 입찰 시간 만료

    public Action<MyClub.AuctionPlayer> onExpireBid;
    public Action<MyClub.AuctionPlayer> onClickPlayer;
    public Action<MyClub.AuctionPlayer> onClickFavorite;
    public Action<PlayerBase> onLongPressPlayer;

    public override void Init()
    {
        base.Init();

        // The card is instantiated only when missing, so a repeated Init does not spawn another
        // card. It is parented under go_CardRoot with unit scale and zero local offset.
        if (uiCard == null)
        {
            uiCard = Instantiate(AppResc.playerCard_Normal);
            uiCard.transform.SetParent(go_CardRoot.transform);
            uiCard.transform.localScale = Vector3.one;
            uiCard.transform.localPosition = Vector3.zero;

        }
        if (uiCard != null)
        {
            uiCard.onClickCard.AddListener(OnClickPlayer);
            uiCard.onLongPress.AddListener(OnLongPressPlayer);
        }

        isBidExpire = true;
        SetStaticUIs();
    }

    public override void Clear() { base.Clear(); }

    private void SetStaticUIs()
    {
        UnitStringUI.Set(stringUIs, 0, 930392);     // 용병 검색-&gt;선수 영입-&gt;경매장
        UnitStringUI.Set(stringUIs, 1, 930393);     // 현재/즉시구매 표시 부분 타이틀
        UnitStringUI.Set(stringUIs, 2, 930394);     // 현재/즉시구매 표시 부분 타이틀
        UnitStringUI.Set(stringUIs, 3, 930445);     // 거래완료
		// The fifth string is a literal text rather than a string ID.
		UnitStringUI.Set(stringUIs, 4/* @MULTILANGUAGE:skip */, "MY");     
    }

    private void Update()
    {
        if (info == null) return;

        // Once isBidExpire turns true this block is skipped, so OnExpireBid fires at most once for
        // each Apply.
        if (isBidExpire == false)
        {
            // 시간 갱신
            SetBidTime();

            // 시간이 만료되면 OnExpireBid() 호출
            if (info.expireTimer.isExpire)
            {
                isBidExpire = true;
                OnExpireBid();
            }
        }
    }

    public void Apply(MyClub.AuctionPlayer info, bool isActiveMine = true)
    {
        if (info == null)
        {
            SetActive(false);
            return;
        }

        this.info = info;
        // Taking the flag from the timer means a listing that is already expired never starts the
        // countdown or raises onExpireBid from Update.
        isBidExpire = info.expireTimer.isExpire;

        SetPlayer();
        SetPrice();
        SetBidTime();
        SetAuctionType();
        SetActiveMine(isActiveMine);

        // Passing null clears the selection highlight on every Apply.
        Adjust_Selected(null);
        Adjust_Favorite(info.isFavorite);
    }

    public void Adjust_Selected(MyClub.AuctionPlayer player)
    {
        if (player == null)
        {
            UIUtil.SetActive(go_Selected, false);
            return;
        }

        if (info == null) return;

        // The match is by tradeNo, so the highlight follows the trade even when player is a
        // different object.
        UIUtil.SetActive(go_Selected, info.tradeNo == player.tradeNo);
    }

    public void Adjust_Favorite(List<int> lstFavorites)
    {
        if (info == null) return;

        // Starts from off, and the loop turns it on if any id equals this listing's cardTID.
        // Duplicate ids just set it on again, and an empty list leaves it off.
        Adjust_Favorite(false);
        for (int i = 0; i < lstFavorites.Count; i++)
        {
            if (lstFavorites[i] == info.cardTID)
            {
                Adjust_Favorite(true);
            }
        }
    }

    public void Adjust_Favorite(MyClub.AuctionPlayer player) { Adjust_Favorite(player.isFavorite); }
    public void Adjust_Favorite(bool isFavorite)
    {
        if (button_Favorite != null)
            ColorSetterUtil.SetColorSetter_Graphics(button_Favorite, isFavorite == true ? ColorSetter.State.Active : ColorSetter.State.Normal);
    }

    /// <summary>
    /// Hides the slot only when the expired trade has this slot's tradeNo.
    /// </summary>
    public void Adjust_Expire(MyClub.AuctionPlayer player)
    {
        if (info.tradeNo == player.tradeNo)
            SetActive(false);
    }

    public bool IsSameGoods(long tradeNo)
    {
        if (info == null) return false;
        return info.tradeNo == tradeNo;
    }

    public void Refresh_Bid(long bidPrice)
    {
        UIUtil.SetText(text_BidPrice, Manage.Utility.GetMoneyText(bidPrice));
    }

    private void SetPlayer()
    {
        if (uiCard != null && info.pBase != null)
            uiCard.SetPlayer(info.pBase);
    }
    private void SetPrice()
    {
        Refresh_Bid(info.bidPrice);
        UIUtil.SetText(text_BuyPrice, Manage.Utility.GetMoneyText(info.buyPrice));
    }

    private void SetBidTime()
    {
        if (info != null)
        {
            // Finished listings (Fail or Success) show a dash instead of a countdown.
            if (info.type == MyClub.AuctionType.Fail || info.type == MyClub.AuctionType.Success)
            {
                UIUtil.SetText(text_BidTime, "-");
            }
            else
            {
                UIUtil.SetText(text_BidTime, Manage.Utility.ToExpireTimerString_Colon(info.expireTimer));
            }
        }
    }

    private void SetAuctionType()
    {
        UIUtil.SetActive(go_Success, info != null && MyClub.AuctionType.Success == info.type);
    }

    private void SetActiveMine(bool isActive)
    {
        // The "mine" marker needs both the caller's flag and the listing's isMine.
        UIUtil.SetActive(go_Mine, isActive && info.isMine);
    }

    private void OnExpireBid()
    {
        if (onExpireBid != null)
            onExpireBid(info);

        // 경매 만료되면 UI 비활성화
        SetActive(false);
    }

    /// <summary>
    /// The card's PlayerBase argument is ignored, and the stored listing is reported instead.
    /// </summary>
    private void OnClickPlayer(PlayerBase pBase)
    {
        OnClickPlayer();
    }

    private void OnLongPressPlayer(PlayerBase pBase)
    {
        // Reports the stored listing's player rather than the argument from the card.
        if (onLongPressPlayer != null)
            onLongPressPlayer(info.pBase);
    }

    public void OnClickPlayer()
    {
        if (onClickPlayer != null)
            onClickPlayer(info);
    }

    public void OnClickFavorite()
    {
        if (onClickFavorite != null)
            onClickFavorite(info);
    }
}
