/*
 * Builds the category tab strip for a shop kind. Apply clears the previously pooled tabs and adds
 * one pooled tab item per category row from the category table. It wires each tab's select event
 * back here and then selects a category. OnSelectSubTab highlights the matching tab and forwards
 * the chosen category ID to the outside listener.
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
/// Shop Category 창
/// </summary>
public class ShopSubTabUI : UIBase
{
	[SerializeField]
	private GameObject goPrefab;
	[SerializeField]
	private GameObject goLayout;

	//! GameObject 재활용 풀
	private GameObjectPool goPool;
	//! SubTab UI 을 보관.
	private List<ShopSubTabItemUI> itemList;

	//! SubTab 선택시 발생하는 이벤트.
	public Action<int> onSelectSubTab;

	///////////////////////////////////////////////////////////////////////////////////////////////

	public void Apply(int kindTID, int categoryTID)
	{
		if (0 == kindTID)
			kindTID = 1;
		MakeGameObjectPool();
		// The old tabs are removed through the pool and the list is emptied before rebuilding, so
		// repeated Apply calls don't stack tabs.
		ResetGameObjectPool();
		List<ShopCategoryData> dataList = ShopCategoryTBL.GetList(kindTID);
		if (null == dataList)
		{
			// After the reset, a missing category list leaves the strip empty and raises no
			// selection event.
			return;
		}

		for (int i = 0; i < dataList.Count; ++i)
		{
			ShopSubTabItemUI subTabItem = goPool.AddChild<ShopSubTabItemUI>(goLayout);
			if (null != subTabItem)
			{
				subTabItem.Apply(dataList[i]);
				subTabItem.onSelectTab = this.OnSelectSubTab;
				itemList.Add(subTabItem);
			}
		}

		// A category of 0 selects the first row of the table.
		if(0 == categoryTID)
		{
			categoryTID = dataList[0].TID;
		}
		OnSelectSubTab(categoryTID);
	}

	//! Factory 저장소 만들기
	private void MakeGameObjectPool()
	{
		if (null == goPool)
		{
			goPool = GameObjectPool.MakeComponent(gameObject, goPrefab, 4, 1);
		}

		if (null == itemList)
		{
			itemList = new List<ShopSubTabItemUI>();
		}
	}

	//! Factory 저장소 초기화.
	private void ResetGameObjectPool()
	{
		if (null != goPool)
		{
			goPool.Remove(goLayout);
		}

		if (null != itemList)
		{
			itemList.Clear();
		}
	}

	//! onSelectTab 이벤트 받아서 SelectTab 동기화.
	public void OnSelectSubTab(int categoryTID)
	{
		// Marks only the tab whose categoryTID matches; an ID that matches none deselects them all
		// but still raises onSelectSubTab. itemList is created in Apply, so this needs Apply to
		// have run first.
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].SetSelect(itemList[i].categoryTID == categoryTID);
		}

		if (null != onSelectSubTab)
			onSelectSubTab(categoryTID);
	}
}
