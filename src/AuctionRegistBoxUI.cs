/*
 * Popup for putting one club card up for auction, driven by an Auction.Regist.SetInfo. Apply fills
 * in defaults (base price, minimum clamp, first listing time) and the fixed texts, and every edit
 * or button press writes into setInfo and calls Refresh, which recomputes the commission and the
 * amount received from the current sell price and enables Regist only for a valid price.
 * ClampPrice keeps both prices at or above the server minimum. Regist reads its values, closes
 * through Shuts (firing onClose) and then calls onRegist.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The auction sell (regist) box: the card, the server's min/max/avg price, the bid and buy-out
/// price inputs, the listing time (with its commission) and the sell type. Regist sends
/// (cardUID, price, timeTID, sellType) through setInfo.onRegist.
/// </summary>
public class AuctionRegistBoxUI : UIBase
{
	[SerializeField] private PopupFrameUI	uiFrame;
	[SerializeField] private GameObject		go_CardRoot;
	[SerializeField] private Text			text_Name;
	[SerializeField] private Text			text_MinPrice;
	[SerializeField] private Text			text_MaxPrice;
	[SerializeField] private Text			text_AvgPrice;
	[SerializeField] private InputField		input_Price;
	[SerializeField] private InputField		input_Instant;
	[SerializeField] private Text			text_Commission;
	[SerializeField] private Text			text_Receive;
	/// <summary>
	/// One button per listing time; button i selects commission TID i + 1.
	/// </summary>
	[SerializeField] private Button[]		button_Times;
	/// <summary>
	/// [0] bid, [1] buy-out.
	/// </summary>
	[SerializeField] private Button[]		button_SellTypes;
	[SerializeField] private Button			button_Regist;
	[SerializeField] private Button			button_Cancel;

	private PlayerCard_Mini uiCard;
	private Auction.Regist.SetInfo setInfo = new Auction.Regist.SetInfo();

	/// <summary>
	/// The open box's own set info when it exists, else null (the caller then makes one).
	/// </summary>
	public static Auction.Regist.SetInfo GetSetInfo()
	{
		AuctionRegistBoxUI ui = MainUI.GetUI<AuctionRegistBoxUI>(UI.AuctionRegistBoxUI);
		return (null != ui) ? ui.setInfo : null;
	}

	public static AuctionRegistBoxUI Open(Auction.Regist.SetInfo setInfo)
	{
		if (null == setInfo)
			return null;

		AuctionRegistBoxUI ui = MainUI.ActiveUI<AuctionRegistBoxUI>(UI.AuctionRegistBoxUI,
			new UIResc("MyClub", "MyClubRecruit/Auction", "AuctionRegistBoxUI"), 920);
		if (null != ui)
		{
			ui.Apply(setInfo);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		AuctionRegistBoxUI ui = MainUI.GetUI<AuctionRegistBoxUI>(UI.AuctionRegistBoxUI);
		if (null != ui)
			ui.Shuts();
	}

	public override void Init()
	{
		base.Init();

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
		if (null != input_Instant)
			input_Instant.onEndEdit.AddListener(OnEndEditInstant);

		if (null != button_Times)
		{
			for (int i = 0; i < button_Times.Length; i++)
			{
				// Copied into a loop-local so each button's lambda keeps its own TID instead of
				// the final loop value.
				int timeTID = i + 1;
				UIUtil.SetButtonAction(button_Times[i], () => OnClickTime(timeTID));
			}
		}
		if (null != button_SellTypes)
		{
			for (int i = 0; i < button_SellTypes.Length; i++)
			{
				// Each lambda captures its own copy; the cast relies on the array order matching
				// the SellType values.
				SellType type = (SellType)i;
				UIUtil.SetButtonAction(button_SellTypes[i], () => OnClickSellType(type));
			}
		}

		UIUtil.SetButtonAction(button_Regist, OnClickRegist);
		UIUtil.SetButtonAction(button_Cancel, OnClickCancel);
	}

	public override bool Shuts()
	{
		SetActive(false);
		if (null != setInfo && null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}

	public void Apply(Auction.Regist.SetInfo setInfo)
	{
		this.setInfo = setInfo;

		// The input starts on the base price; a price under the minimum is raised to it.
		if (setInfo.inputPrice <= 0)
			setInfo.inputPrice = setInfo.defaultPrice;
		setInfo.inputPrice = ClampPrice(setInfo.inputPrice);
		// With no time chosen yet, listing time 1 is selected.
		if (setInfo.timeTID <= 0)
			setInfo.timeTID = 1;

		if (null != uiFrame)
			uiFrame.SetTitle(Manage.Utility.GetString(930485));

		if (null != uiCard)
			uiCard.SetPlayer(setInfo.playerBase);

		UIUtil.SetText(text_Name, null == setInfo.playerBase ? string.Empty : setInfo.playerBase.name);
		UIUtil.SetText(text_MinPrice, Manage.Utility.GetMoneyText(setInfo.minPrice));
		UIUtil.SetText(text_MaxPrice, Manage.Utility.GetMoneyText(setInfo.maxPrice));
		UIUtil.SetText(text_AvgPrice, Manage.Utility.GetMoneyText(setInfo.avgPrice));

		Refresh();
	}

	private void Refresh()
	{
		if (null != input_Price)
			input_Price.SetTextWithoutNotify(setInfo.inputPrice.ToString());
		if (null != input_Instant)
		{
			input_Instant.SetTextWithoutNotify(setInfo.currentInstant.ToString());
			// The buy-out input is only visible for a buy-out listing, though its value is kept
			// while hidden.
			input_Instant.gameObject.SetActive(SellType.BuyOut == setInfo.sellType);
		}

		// Commission is based on the sell price, so a buy-out listing uses currentInstant: e.g.
		// buy-out 5000 and bid 3000 charge on 5000, and a commission of 250 shows a receive of
		// 4750.
		long price = GetSellPrice();
		long commission = MyClub.Utility.GetAuctionRegistCommission(setInfo.timeTID, price);
		UIUtil.SetText(text_Commission, Manage.Utility.GetMoneyText(commission));
		UIUtil.SetText(text_Receive, Manage.Utility.GetMoneyText(price - commission));

		// Converts the TID back to its button index, the inverse of the i + 1 in Init.
		SetSelect(button_Times, setInfo.timeTID - 1);
		SetSelect(button_SellTypes, (int)setInfo.sellType);

		UIUtil.SetButtonEnabled(button_Regist, setInfo.isAbleRegist && IsValidPrice());
	}

	/// <summary>
	/// Null entries are skipped; an index outside the array leaves every button Normal.
	/// </summary>
	private static void SetSelect(Button[] buttons, int selIndex)
	{
		if (null == buttons)
			return;

		for (int i = 0; i < buttons.Length; i++)
		{
			if (null != buttons[i])
				ColorSetterUtil.SetColorSetter(buttons[i], i == selIndex ? ColorSetter.State.Selected : ColorSetter.State.Normal);
		}
	}

	/// <summary>
	/// The price the listing is sold at: the buy-out price for a buy-out listing, else the bid.
	/// </summary>
	private long GetSellPrice()
	{
		return SellType.BuyOut == setInfo.sellType ? setInfo.currentInstant : setInfo.inputPrice;
	}

	private long ClampPrice(long price)
	{
		// A minimum of 0 or less means no floor; e.g. minimum 100 turns 50 into 100, and an
		// unparseable 0 also becomes 100.
		if (0 < setInfo.minPrice && price < setInfo.minPrice)
			price = setInfo.minPrice;
		return price;
	}

	/// <summary>
	/// A buy-out price must not be under the bid price.
	/// </summary>
	private bool IsValidPrice()
	{
		// A price of 0 or less never passes, which catches an empty input when the server gave no
		// minimum.
		if (setInfo.inputPrice <= 0)
			return false;
		// E.g. bid 3000 with buy-out 2500 fails until the buy-out is raised to at least 3000.
		if (SellType.BuyOut == setInfo.sellType && setInfo.currentInstant < setInfo.inputPrice)
			return false;
		return true;
	}

	private static long ParsePrice(string value)
	{
		long price;
		return long.TryParse(value, out price) ? price : 0;
	}

	private void OnEndEditPrice(string value)
	{
		setInfo.inputPrice = ClampPrice(ParsePrice(value));
		Refresh();
	}

	private void OnEndEditInstant(string value)
	{
		setInfo.currentInstant = ClampPrice(ParsePrice(value));
		Refresh();
	}

	private void OnClickTime(int timeTID)
	{
		// Only listing times that have a commission row can be selected; other buttons do nothing.
		if (null == MyClubAuctionRegisterCommissionTBL.GetData(timeTID))
			return;

		setInfo.timeTID = timeTID;
		Refresh();
	}

	private void OnClickSellType(SellType type)
	{
		setInfo.sellType = type;
		// Switching to buy-out lifts the buy-out price to the bid price so the listing is valid
		// straight away.
		if (SellType.BuyOut == type && setInfo.currentInstant < setInfo.inputPrice)
			setInfo.currentInstant = setInfo.inputPrice;
		Refresh();
	}

	private void OnClickRegist()
	{
		if (!setInfo.isAbleRegist || !IsValidPrice())
			return;

		Action<int, long, int, int> onRegist = setInfo.onRegist;
		// playerBase must be set when Regist is pressed, as its cardUID is read without a check.
		int cardUID = setInfo.playerBase.cardUID;
		long price = GetSellPrice();
		int timeTID = setInfo.timeTID;
		int sellType = (int)setInfo.sellType;

		// Values are captured before Shuts, so onClose runs first and the listing still sends what
		// the box showed.
		Shuts();
		onRegist(cardUID, price, timeTID, sellType);
	}

	private void OnClickCancel()
	{
		Shuts();
	}
}
