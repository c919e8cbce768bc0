/*
 * Opens and fills the auction history popup: a title chosen by tab, and one name, price and state
 * row per history entry. Open activates the popup, stores the two tab callbacks and fills the rows
 * before showing it. The tab buttons only call back and leave the rows as they are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The auction history popup: the bought tab or the sold tab, one trade a row.
/// </summary>
public class MyClubAuctionHistoryBoxUI : UIBase
{
	[SerializeField] private PopupFrameUI	uiFrame;
	[SerializeField] private Text[]			text_Names;
	[SerializeField] private Text[]			text_Prices;
	[SerializeField] private Text[]			text_States;

	private Action onClickBuy;
	private Action onClickRegist;

	public static MyClubAuctionHistoryBoxUI Open(MyClubSubScene.Type tab, List<AuctionHistory> lstHistory, Action onClickBuy, Action onClickRegist)
	{
		// ActiveUI can return null; in that case nothing is set and Open returns null.
		MyClubAuctionHistoryBoxUI ui = MainUI.ActiveUI<MyClubAuctionHistoryBoxUI>(UI.MyClubAuctionHistoryBoxUI,
			new UIResc("MyClub", "MyClubRecruit/Auction", "MyClubAuctionHistoryBoxUI"), 920);
		if (null != ui)
		{
			ui.onClickBuy = onClickBuy;
			ui.onClickRegist = onClickRegist;
			ui.Apply(tab, lstHistory);
			ui.SetActive(true);
		}
		return ui;
	}

	/// <summary>
	/// Closing through Shuts or the close button only hides the popup and reports the close as
	/// handled.
	/// </summary>
	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply(MyClubSubScene.Type tab, List<AuctionHistory> lstHistory)
	{
		if (null != uiFrame)
			uiFrame.SetTitle(Manage.Utility.GetString(MyClubSubScene.Type.AuctionBid == tab ? 930822 : 930485));

		// text_Names sets the row count, and price and state texts are filled only where their
		// arrays reach that row. Example: two entries and four name slots fill rows 0 and 1 and
		// blank rows 2 and 3.
		for (int i = 0; i < text_Names.Length; ++i)
		{
			AuctionHistory history = (null != lstHistory && i < lstHistory.Count) ? lstHistory[i] : null;
			UIUtil.SetText(text_Names[i], null == history ? string.Empty : Manage.Utility.GetPlayerYearNameText(history.cardTID));
			if (i < text_Prices.Length)
				UIUtil.SetText(text_Prices[i], null == history ? string.Empty : Manage.Utility.GetMoneyText(history.price));
			if (i < text_States.Length)
				UIUtil.SetText(text_States[i], null == history ? string.Empty : history.state.ToString());
		}
	}

	public void OnClickBuyTab()
	{
		if (null != onClickBuy) onClickBuy();
	}

	public void OnClickRegistTab()
	{
		if (null != onClickRegist) onClickRegist();
	}

	public void OnClickClose()
	{
		SetActive(false);
	}
}
