using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of a shop goods slot: the goods' title, description, price and its buy button.
/// </summary>
public class ShopCommonSlotUI : Unit.UnitLoopScrollItem
{
	[SerializeField] protected Text txtTitle = null;
	[SerializeField] protected Text txtDesc = null;
	[SerializeField] protected Text txtPrice = null;
	[SerializeField] protected Image imgMoney = null;
	[SerializeField] protected RectTransform rcPrice = null;

	public Action<GoodsData> onClickBuy;

	public GoodsData goods { get; private set; }

	/// <summary>
	/// False (and nothing shown) for no goods.
	/// </summary>
	public virtual bool Apply(GoodsData goods)
	{
		this.goods = goods;
		if (null == goods)
			return false;

		UIUtil.SetText(txtTitle, goods.goodsTitle);
		UIUtil.SetText(txtDesc, goods.goodsDescript);
		if (0 < goods.buyOptions.Count)
			UIUtil.SetText(txtPrice, Manage.Utility.GetMoneyText(goods.buyOptions[0].priceDiscount));
		Manage.Utility.SetMoneyIcon(imgMoney, goods.moneyType);
		return true;
	}

	/// <summary>
	/// Lays the price button out again to fit its price.
	/// </summary>
	public void UpdatePriceRect()
	{
		if (null != rcPrice)
			LayoutRebuilder.ForceRebuildLayoutImmediate(rcPrice);
	}

	/// <summary>
	/// Shows on label the time left to buy goods sold for a limited time.
	/// </summary>
	protected void UpdateLimit(Text label)
	{
		if (null == goods || !goods.isOnTimer || null == label || !label.gameObject.activeSelf)
			return;

		UIUtil.SetText(label, Manage.Utility.ToExpireTimerString(goods.remainTimer));
	}

	public void OnClickBuy()
	{
		if (null != goods && null != onClickBuy)
			onClickBuy(goods);
	}
}
