/*
 * Fills a fixed row of serialized product slots from a goods list and routes every slot's buy
 * click into one public callback. Slots beyond the list get null, and only filled slots are given
 * the click handler.
 */
using System;
using System.Collections.Generic;

using Lorrotix.UI;

using Unit;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Manage;

/// <summary>
/// Shop 상품 목록 슬롯 묶음.
/// </summary>
public class ShopSubSlotListUI : UIBase
{
	[SerializeField]
	private ShopSubSlotUI[] uiSlots;
	public Action<GoodsData> onClickBuy;

	public void Apply(List<GoodsData> lst)
	{
		for (int i = 0; i < uiSlots.Length; i++)
		{
			// A list shorter than the slot array leaves the trailing slots empty; for example, 2
			// goods and 4 slots clear slots 2 and 3.
			if (lst.Count <= i)
			{
				uiSlots[i].Apply(null);
				continue;
			}
			uiSlots[i].onClickBuy = new Action<GoodsData>(this.OnClickBuy);
			uiSlots[i].Apply(lst[i]);
		}
	}

	//! 가격표 버튼을 정렬합니다.
	public void UpdatePriceRect()
	{
		for (int i = 0; i < uiSlots.Length; i++)
		{
			uiSlots[i].UpdatePriceRect();
		}
	}

	private void OnClickBuy(GoodsData goods)
	{
		if (null != onClickBuy)
			onClickBuy(goods);
	}
}
