/*
 * Popup for bidding on or buying out one auction listing, driven entirely by an
 * Auction.Bid.SetInfo. Open finds or creates the box, Apply copies the listing into the texts and
 * picks the bid or buy-out group, and Refresh keeps the price input and button states in step with
 * setInfo. Editing the price writes straight back into setInfo. Bid and Buy-out read their values,
 * close the box through Shuts, which fires onClose, and only then call the caller's callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The auction bid box for one listing: the card, the server's min/max/avg price, and either a
/// bid input (bid listing) or the buy-out price. Bid sends (tradeNo, price) through
/// setInfo.onBid, buy-out through setInfo.onBuyout.
/// </summary>
public class AuctionBidBoxUI : UIBase
{
	[SerializeField] private PopupFrameUI	uiFrame;
	[SerializeField] private GameObject		go_CardRoot;
	[SerializeField] private Text			text_Name;
	[SerializeField] private Text			text_MinPrice;
	[SerializeField] private Text			text_MaxPrice;
	[SerializeField] private Text			text_AvgPrice;
	[SerializeField] private Text			text_StartPrice;
	[SerializeField] private InputField		input_Price;
	[SerializeField] private GameObject		go_BidGroup;
	[SerializeField] private GameObject		go_BuyoutGroup;
	[SerializeField] private Button			button_Bid;
	[SerializeField] private Button			button_Buyout;
	[SerializeField] private Button			button_Cancel;

	private PlayerCard_Mini uiCard;
	/// <summary>
	/// Starts as an empty set info, so handlers reached before the first Apply read a non-null
	/// object.
	/// </summary>
	private Auction.Bid.SetInfo setInfo = new Auction.Bid.SetInfo();

	/// <summary>
	/// The open box's own set info when it exists, else null (the caller then makes one).
	/// </summary>
	public static Auction.Bid.SetInfo GetSetInfo()
	{
		AuctionBidBoxUI ui = MainUI.GetUI<AuctionBidBoxUI>(UI.AuctionBidBoxUI);
		return (null != ui) ? ui.setInfo : null;
	}

	public static AuctionBidBoxUI Open(Auction.Bid.SetInfo setInfo)
	{
		if (null == setInfo)
			return null;

		AuctionBidBoxUI ui = MainUI.ActiveUI<AuctionBidBoxUI>(UI.AuctionBidBoxUI,
			new UIResc("MyClub", "MyClubRecruit/Auction", "AuctionBidBoxUI"), 920);
		if (null != ui)
		{
			ui.Apply(setInfo);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		AuctionBidBoxUI ui = MainUI.GetUI<AuctionBidBoxUI>(UI.AuctionBidBoxUI);
		if (null != ui)
			ui.Shuts();
	}

	public override void Init()
	{
		base.Init();

		// The card is made once, on the first Init, and reused for every listing the box shows
		// afterwards.
		if (null == uiCard && null != go_CardRoot)
		{
			uiCard = Instantiate(AppResc.playerCard_Normal);
			if (null != uiCard)
			{
				uiCard.transform.SetParent(go_CardRoot.transform);
				uiCard.transform.localScale = Vector3.one;
				uiCard.transform.localPosition = Vector3.zero;
			}
		}

		if (null != input_Price)
			input_Price.onEndEdit.AddListener(OnEndEditPrice);

		UIUtil.SetButtonAction(button_Bid, OnClickBid);
		UIUtil.SetButtonAction(button_Buyout, OnClickBuyout);
		UIUtil.SetButtonAction(button_Cancel, OnClickCancel);
	}

	/// <summary>
	/// Every way out (cancel, bid, confirmed buy-out) ends here, so onClose runs exactly once per
	/// close and always before the bid or buy-out callback.
	/// </summary>
	public override bool Shuts()
	{
		SetActive(false);
		if (null != setInfo && null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}

	public void Apply(Auction.Bid.SetInfo setInfo)
	{
		// The caller's object is kept, not copied, so price edits made in the box show up in the
		// caller's set info too.
		this.setInfo = setInfo;

		if (null != uiFrame)
			uiFrame.SetTitle(Manage.Utility.GetString(930822));

		if (null != uiCard)
			uiCard.SetPlayer(setInfo.playerBase);

		UIUtil.SetText(text_Name, null == setInfo.playerBase ? string.Empty : setInfo.playerBase.name);
		UIUtil.SetText(text_MinPrice, Manage.Utility.GetMoneyText(setInfo.minPrice));
		UIUtil.SetText(text_MaxPrice, Manage.Utility.GetMoneyText(setInfo.maxPrice));
		UIUtil.SetText(text_AvgPrice, Manage.Utility.GetMoneyText(setInfo.avgPrice));
		UIUtil.SetText(text_StartPrice, Manage.Utility.GetMoneyText(setInfo.defaultPrice));

		bool bBid = SellType.Bid == setInfo.sellType;
		if (null != go_BidGroup)
			go_BidGroup.SetActive(bBid);
		if (null != go_BuyoutGroup)
			go_BuyoutGroup.SetActive(!bBid);

		Refresh();
	}

	private void Refresh()
	{
		if (null != input_Price)
			input_Price.SetTextWithoutNotify(setInfo.inputPrice.ToString());

		// The bid button needs both a callback and isAbleBid; the price itself is not checked
		// here.
		UIUtil.SetButtonEnabled(button_Bid, null != setInfo.onBid && setInfo.isAbleBid);
		UIUtil.SetButtonEnabled(button_Buyout, null != setInfo.onBuyout && SellType.BuyOut == setInfo.sellType);
	}

	private void OnEndEditPrice(string value)
	{
		long price;
		// Text that is not a whole number, such as an empty field, becomes a price of 0.
		setInfo.inputPrice = long.TryParse(value, out price) ? price : 0;
		Refresh();
	}

	private void OnClickBid()
	{
		if (null == setInfo.onBid || !setInfo.isAbleBid)
			return;

		// Callback and values are read before Shuts, so the send uses what the box showed even
		// though onClose has already run.
		Action<long, long> onBid = setInfo.onBid;
		long tradeNo = setInfo.tradeNum;
		long price = setInfo.inputPrice;

		Shuts();
		onBid(tradeNo, price);
	}

	private void OnClickBuyout()
	{
		if (null == setInfo.onBuyout || SellType.BuyOut != setInfo.sellType)
			return;

		Action<long, long> onBuyout = setInfo.onBuyout;
		long tradeNo = setInfo.tradeNum;
		// A buy-out always sends the listing's defaultPrice, never the typed price.
		long price = setInfo.defaultPrice;

		// A buy-out is a purchase: confirm first.
		MessageBoxUI.Open(MsgType.OkCancel, (msgID) => {
			// Only OK closes the box and buys; any other answer leaves the box open as it was.
			if (MsgID.Ok == msgID)
			{
				Shuts();
				onBuyout(tradeNo, price);
			}
		}, Manage.Utility.GetMoneyText(price));
	}

	private void OnClickCancel()
	{
		Shuts();
	}
}
