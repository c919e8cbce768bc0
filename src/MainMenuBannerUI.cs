/*
 * Drives a looping banner scroll and a row of page indicators kept in step with it. Init hooks the
 * scroll's item-change event. Apply rebuilds the indicators from the banner manager's count and
 * refreshes the scroll. OnChangeItem then marks the indicator that matches the banner now shown.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 배너 UI
/// - 배너가 2장 이상이면 Pagination 표시해준다.
/// </summary>
public class MainMenuBannerUI : UIBase
{
	[SerializeField] private Unit.UnitLoopScrollUI unitLoopScroll = null;
	[SerializeField] private GameObjectPool paginationPool = null;
	[SerializeField] private GameObject paginationGroup = null;

	private bool paginationInit = false;
	private List<Unit.UnitPaginationUI> lstPageItems = new List<Unit.UnitPaginationUI>();
	private int curBannerIdx = -1;

	public override void Init()
	{
		base.Init();

		if (null != unitLoopScroll)
		{
			// Clearing the listeners first stops repeated Init calls from registering OnChangeItem
			// more than once.
			unitLoopScroll.onChangingItem.RemoveAllListeners();
			unitLoopScroll.onChangingItem.AddListener(OnChangeItem);
		}


		if (!paginationInit)
		{
			if (null != paginationPool)
			{
				paginationPool.Init();
			}
		}
	}

	public void Apply()
	{
		int bannerCount = Singleton<BannerManager>.Inst.Count;

		// Pagination Set
		if (1 < bannerCount && null != paginationPool && null != paginationGroup)
		{
			// The old indicators go back to the pool and the list is emptied. One new item is then
			// added per banner, so lstPageItems[i] matches banner i.
			paginationPool.Remove(paginationGroup);
			lstPageItems.Clear();

			for (int i = 0; i < bannerCount; i++)
			{
				var paginationUI = paginationPool.AddChild<Unit.UnitPaginationUI>(paginationGroup);
				if (null != paginationUI)
				{
					paginationUI.SetSelect(false);
					lstPageItems.Add(paginationUI);
				}
			}
		}

		// Banner
		if (null != unitLoopScroll)
		{
			// The scroll animates only when there is more than one banner.
			unitLoopScroll.SetAnimation(1 < bannerCount);
			unitLoopScroll.Apply(bannerCount, false);
		}

		// Resetting to -1 makes the next OnChangeItem update the indicators, even when it reports
		// index 0.
		this.curBannerIdx = -1;
	}

	private void OnChangeItem(int index)
	{
		// An unchanged index returns early, so the indicators are not all re-set each time the
		// scroll reports the same item.
		if (curBannerIdx == index)
			return;

		curBannerIdx = index;
		for (int i = 0; i < lstPageItems.Count; i++)
		{
			lstPageItems[i].SetSelect(i == index);
		}
	}
}
