/*
 * Lists every reward-table entry as a row in the dictionary's enumeration order, using 1-based
 * indices for striping; showing the panel resets the scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

using Unit;

public class Today1PickRankRewardUI : UIBase
{
	[SerializeField] UnitScrollRectUI scrollUI = null;

	public override void SetActive(bool value)
	{
		base.SetActive(value);

		if (value) scrollUI.ResetPosition();
	}

	public void Apply()
	{
		scrollUI.RemoveAll();

		Dictionary<int, TodayModePickRewardData> data = TodayModePickRewardTBL.GetDicData();
		if(data != null)
		{
			int idx = 1;
			foreach(var iter in data)
			{
				var item = scrollUI.AddItem<Today1PickRankRewardItemUI>();
				if(null != item)
				{
					item.Apply(idx, iter.Value);
				}
				// Layout is refreshed after each row, and the position is reset once at the end.
				scrollUI.Reposition();
				idx++;
			}
			scrollUI.ResetPosition();
		}
	}
}
