/*
 * Popup that shows the card a trade produced and offers retry or recruit. Callers fill the popup's
 * own SetInfo from GetSetInfo and pass it to Open, which activates the popup and applies it. Apply
 * picks the general or special layout from isResSpecial, creates that layout's large card once,
 * and shows the retry price only for general results. Close and Shuts both go through ClosePopup,
 * so onClose runs before the popup hides.
 */
using System;
using Lorrotix.UI;
using MyClub;
using UnityEngine;
using UnityEngine.UI;

public class TradeResultBoxUI : UIBase
{
	/// <summary>
	/// Settings handed in by the caller; when the popup exists, GetSetInfo returns this live
	/// instance, so filling it edits the popup's own copy.
	/// </summary>
	public class SetInfo
	{
		public RecruitTradeData tradeData;
		public long retryPrice;
		public MoneyType retryMoneyType = MoneyType.Max;

		public Action<PlayerBase> onRetry;
		public Action onRecruit;
		public Action onClose;

		public void Reset()
		{
			tradeData = null;
			retryPrice = 0;
			retryMoneyType = MoneyType.Max;
			onRetry = null;
			onRecruit = null;
		}
	}

	[SerializeField]
	private RectTransform rtButtonGroup;

	[SerializeField]
	private Button btnRetry;

	[SerializeField]
	private Text txtRecruit;

	[SerializeField]
	private Text txtRetryPrice;

	[SerializeField]
	private Image imgMoneyType;

	[SerializeField]
	private UILabel text_Notice;

	[SerializeField]
	private GameObject group_SpecialCase;

	[SerializeField]
	private GameObject specialCardRoot;

	[SerializeField]
	private GameObject group_GeneralCase;

	[SerializeField]
	private GameObject generalCardRoot;

	[SerializeField]
	private GameObject group_GeneralCardGroup;

	private PlayerCard_Large generalPlayerCard;
	private PlayerCard_Large specialPlayerCard;

	private GameObject cardRoot;

	private SetInfo setInfo = new SetInfo();

	/// <summary>
	/// Returns the existing popup's SetInfo, or a new one when the popup isn't loaded.
	/// </summary>
	public static SetInfo GetSetInfo()
	{
		var ui = MainUI.GetUI<TradeResultBoxUI>(UI.TradeResultBoxUI);
		if ((null != ui))
		{
			var info = ui.setInfo;
			return (null == info) ? new SetInfo() : info;
		}
		return new SetInfo();
	}

	public static TradeResultBoxUI Open(SetInfo setInfo)
	{
		if ((null == setInfo))
		{
			return null;
		}

		var ui = MainUI.ActiveUI<TradeResultBoxUI>(UI.TradeResultBoxUI, new UIResc("MyClub", "Contents/MyClubRecruit", "TradeResultBoxUI"), 920, true, false);
		if ((null != ui))
		{
			ui.Apply(setInfo);
		}
		return ui;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<TradeResultBoxUI>(UI.TradeResultBoxUI);
		if ((null != ui))
		{
			ui.ClosePopup();
		}
	}

	/// <summary>
	/// Closes through ClosePopup so onClose still runs, and returns false.
	/// </summary>
	public override bool Shuts()
	{
		ClosePopup();
		return false;
	}

	public void Apply(SetInfo setInfo)
	{
		if ((setInfo.tradeData == null))
		{
			return;
		}

		UIUtil.SetActive(group_GeneralCase, !setInfo.tradeData.isResSpecial);
		UIUtil.SetActive(group_SpecialCase, setInfo.tradeData.isResSpecial);
		UIUtil.SetText(text_Notice, (!setInfo.tradeData.isResSpecial) ? 930487 : 930488);
		UIUtil.SetText(txtRecruit, 930057);
		// Price text starts at 0 and gets the real price only when the retry button ends up
		// active.
		UIUtil.SetText(txtRetryPrice, Manage.Utility.GetStringFormat(930058, 0));
		
		this.setInfo = setInfo;

		if ((null == setInfo))
		{
			return;
		}

		if (setInfo.tradeData.isResSpecial)
		{
			SetPlayerCard(ref specialPlayerCard);
		}
		else
		{
			SetPlayerCard(ref generalPlayerCard);
		}

		// Retry is offered only for a general result.
		UIUtil.SetActive(btnRetry, setInfo.tradeData.isResSpecial == false);
		if ((null != btnRetry) && (btnRetry.isActiveAndEnabled))
		{
			UIUtil.SetText(txtRetryPrice, Manage.Utility.GetStringFormat(930058, Manage.Utility.GetNumberString(setInfo.retryPrice)));
			Manage.Utility.SetMoneyIcon(imgMoneyType, (int)setInfo.retryMoneyType, true);
		}
		RefreshEffect();

		UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rtButtonGroup);
	}

	/// <summary>
	/// Creates the card the first time its layout is used and keeps it in the ref field for later
	/// opens; without a root, no card is created.
	/// </summary>
	private void SetPlayerCard(ref PlayerCard_Large card)
	{
		cardRoot = (!setInfo.tradeData.isResSpecial) ? generalCardRoot : specialCardRoot;

		if ((cardRoot != null) && (card == null))
		{
			card = GameObject.Instantiate(AppResc.playerCard_Large) as PlayerCard_Large;
			card.transform.SetParent(cardRoot.transform);
			card.transform.localScale = Vector3.one;
			card.transform.localPosition = Vector3.zero;
		}
		if ((card != null))
		{
			card.SetPlayer(setInfo.tradeData.tradingCardTID);
		}
	}

	/// <summary>
	/// Turning the card group off and on again restarts whatever it does on activation, each time a
	/// general result is shown.
	/// </summary>
	private void RefreshEffect()
	{
		if ((null != group_GeneralCase) && (group_GeneralCase.activeSelf))
		{
			UIUtil.SetActive(group_GeneralCardGroup, false);
			UIUtil.SetActive(group_GeneralCardGroup, true);
		}
	}

	private void ClosePopup()
	{
		if ((null != setInfo.onClose))
		{
			setInfo.onClose();
		}
		SetActive(false);
	}

	/// <summary>
	/// Passes the general card's player, which fits Retry being shown only for general results.
	/// </summary>
	public void OnClickRetry()
	{
		if ((null != setInfo.onRetry))
		{
			setInfo.onRetry(generalPlayerCard.playerBase);
		}
	}

	public void OnClickRecruit()
	{
		if ((null != setInfo.onRecruit))
		{
			setInfo.onRecruit();
		}
	}
}
