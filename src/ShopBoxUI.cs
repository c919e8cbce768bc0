/*
 * Open shows the box with the given set info, or with the shared one reset by GetSetInfo. Apply
 * stores it, fills the kind tabs, the category tabs and the page, then sends a shop list request
 * for the kind. Changing the kind tab does the same with category 0; changing the category tab
 * only redraws the page from goods already held in ShopManager. RefreshPage redraws the page of
 * the open box. A buy asks for confirmation first, and Shuts closes the box before calling the
 * caller's onClose.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop box: kind tabs, category tabs and the goods page of the chosen category.
/// </summary>
public class ShopBoxUI : PopupBase
{
	/// <summary>
	/// Callers that pass null to Open share this instance, so it carries no state from an earlier
	/// opening only because GetSetInfo resets it.
	/// </summary>
	static ShopBox.SetInfo mSetInfo = new ShopBox.SetInfo();

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private ShopMainTabUI mainTabUI = null;
	[SerializeField] private ShopSubTabUI subTabUI = null;
	[SerializeField] private ShopPageUI pageUI = null;

	/// <summary>
	/// Stays null until Apply runs, which is why RefreshPage and Shuts check it.
	/// </summary>
	private ShopBox.SetInfo setInfo = null;

	/// <summary>
	/// The shared set info, back on the table's default category.
	/// </summary>
	public static ShopBox.SetInfo GetSetInfo()
	{
		mSetInfo.Reset();
		return mSetInfo;
	}

	public static ShopBoxUI Open(ShopBox.SetInfo setInfo)
	{
		ShopBoxUI ui = MainUI.ActiveUI<ShopBoxUI>(UI.ShopBoxUI, new UIResc("Shop", "ShopBoxUI"), 950);
		if (null != ui)
			ui.Apply(null != setInfo ? setInfo : GetSetInfo());
		return ui;
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != mainTabUI)
		{
			mainTabUI.Init();
			mainTabUI.onSelectTab = OnSelectTab;
		}
		if (null != subTabUI)
		{
			subTabUI.Init();
			subTabUI.onSelectSubTab = OnSelectSubTab;
		}
		if (null != pageUI)
		{
			pageUI.Init();
			pageUI.onClickBuy = OnClickBuy;
		}
	}

	/// <summary>
	/// Shows the open box's page again, e.g. when the goods list came.
	/// </summary>
	public static void RefreshPage()
	{
		ShopBoxUI ui = MainUI.GetUI<ShopBoxUI>(UI.ShopBoxUI);
		if (null != ui && ui.isActive && null != ui.setInfo)
			ui.ApplyPage();
	}

	public void Apply(ShopBox.SetInfo setInfo)
	{
		this.setInfo = setInfo;

		if (null != mainTabUI)
			mainTabUI.Apply(setInfo.shopKind);
		if (null != subTabUI)
			subTabUI.Apply(setInfo.shopKind, setInfo.shopCategory);
		ApplyPage();
		// The page is drawn first from the goods already held, so it can show an old list until
		// the reply arrives.
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_SHOP_LIST((byte)setInfo.shopKind);
	}

	private void ApplyPage()
	{
		if (null == pageUI)
			return;

		List<GoodsData> goods = Singleton<ShopManager>.Inst.GetGoods((byte)setInfo.shopKind);
		pageUI.Apply(goods, setInfo.shopKind, setInfo.shopCategory);
	}

	private void OnSelectTab(int kindTID)
	{
		// A new kind starts on category 0, and its list is requested again.
		setInfo.Set(kindTID, 0);
		if (null != subTabUI)
			subTabUI.Apply(setInfo.shopKind, setInfo.shopCategory);
		ApplyPage();
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_SHOP_LIST((byte)setInfo.shopKind);
	}

	/// <summary>
	/// Buys the goods' first offer once the player agrees to its price.
	/// </summary>
	private void OnClickBuy(GoodsData goods)
	{
		if (null == goods || 0 == goods.buyOptions.Count)
			return;

		Shop.BuyOption option = goods.buyOptions[0];
		string msg = string.Format("{0}\n{1}", goods.goodsTitle, Manage.Utility.GetMoneyText(option.priceDiscount));
		// The price shown is the first option's discounted price; Cancel sends nothing.
		MessageBoxUI.Open(MsgType.OkCancel, delegate (MsgID id)
		{
			if (MsgID.Ok == id)
				Singleton<DataGlobalProtocol>.Inst.OnSend_R_SHOP_BUY(goods.shopUID, 0);
		}, msg);
	}

	private void OnSelectSubTab(int categoryTID)
	{
		setInfo.Set(setInfo.shopKind, categoryTID);
		ApplyPage();
	}

	public override bool Shuts()
	{
		// The box is inactive before onClose runs.
		SetActive(false);
		if (null != setInfo && null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}
}
