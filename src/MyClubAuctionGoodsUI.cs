/*
 * Renders one auction goods row and reports clicks, long presses and expiry back through its
 * Action fields. Apply stores the goods and fills every text. Update then keeps the remaining time
 * current each frame and raises onGoodsExpire once, when the timer runs out. A null goods hides
 * the row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// One goods row of an auction page: the card, its prices, the time left and how it ended.
/// </summary>
public class MyClubAuctionGoodsUI : UIBase
{
    public enum Type
    {
        Recruit,
        Interest,
        Bid,
        Regist,
        HotIssue,
    }

    [SerializeField] private Text       text_Name;
    [SerializeField] private Text       text_StartPrice;
    [SerializeField] private Text       text_HighPrice;
    [SerializeField] private Text       text_BidCount;
    [SerializeField] private Text       text_RemainTime;
    [SerializeField] private Text       text_State;
    [SerializeField] private Button     button_Interest;

    public Action<AuctionGoods>     onGoodsAction;
    public Action<AuctionGoods>     onGoodsExpire;
    public Action<PlayerBase>       onClickInterest;
    public Action<PlayerBase>       onCardLongPress;

    public AuctionGoods goods { get; private set; }
    public Type type { get; private set; }

    /// <summary>
    /// Set once expiry has been handled, so Update stops refreshing the row and the event is not
    /// raised again until the next Apply.
    /// </summary>
    private bool isExpire;

    private void Update()
    {
        // Nothing runs without goods or after expiry, so a hidden or finished row costs one check
        // per frame.
        if (null == goods || isExpire)
            return;

        SetRemainTime();
        // Example: a row applied with 5 seconds left raises onGoodsExpire on the first frame after
        // its timer expires, and never again.
        if (goods.remainTimer.isExpire)
        {
            isExpire = true;
            if (null != onGoodsExpire)
                onGoodsExpire(goods);
        }
    }

    public void Apply(AuctionGoods goods, Type type)
    {
        this.goods = goods;
        this.type = type;

        if (null == goods)
        {
            SetActive(false);
            return;
        }

        SetActive(true);
        // Goods that have already expired at Apply start with isExpire true, so they never raise
        // onGoodsExpire.
        isExpire = goods.remainTimer.isExpire;

        // Goods without a pBase show an empty name.
        UIUtil.SetText(text_Name, null == goods.pBase ? string.Empty : goods.pBase.name);
        UIUtil.SetText(text_StartPrice, Manage.Utility.GetMoneyText(goods.startPrice));
        UIUtil.SetText(text_HighPrice, Manage.Utility.GetMoneyText(goods.highPrice));
        UIUtil.SetText(text_BidCount, goods.bidCount.ToString());
        SetRemainTime();
        SetState();
        Adjust_Interest();
    }

    public void Adjust_Interest()
    {
        if (null == goods || null == goods.pBase)
            return;

        // The button is coloured Active for a card on the interest list and Normal otherwise; rows
        // without goods or a card keep their current colour.
        ColorSetterUtil.SetColorSetter(button_Interest, MyClub.Utility.IsInterest(goods.pBase.cardTID) ? ColorSetter.State.Active : ColorSetter.State.Normal);
    }

    private void SetRemainTime()
    {
        UIUtil.SetText(text_RemainTime, Manage.Utility.ToExpireTimerString_Colon(goods.remainTimer));
    }

    private void SetState()
    {
        // An ongoing sale clears the label, and any state other than the three listed gets the
        // default text.
        switch (goods.sellState)
        {
            case SellState.Ing: UIUtil.SetText(text_State, string.Empty); break;
            case SellState.Success: UIUtil.SetText(text_State, 930403); break;
            case SellState.Fail: UIUtil.SetText(text_State, 930404); break;
            default: UIUtil.SetText(text_State, 930409); break;
        }
    }

    public void OnClickGoods()
    {
        if (null != onGoodsAction)
            onGoodsAction(goods);
    }

    public void OnClickInterest()
    {
        // Both card callbacks require goods to be set, and both pass its pBase, which may be null.
        if (null != onClickInterest && null != goods)
            onClickInterest(goods.pBase);
    }

    public void OnLongPressCard()
    {
        if (null != onCardLongPress && null != goods)
            onCardLongPress(goods.pBase);
    }
}
