/*
 * Builds the rank list from rankInfo.rankList, one row per entry, each given a 1-based index for
 * striping.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;
using Manage;
using System.Collections.Generic;

public class Today1PickRankListUI : UIBase
{
	[SerializeField] UnitScrollRectUI scrollUI = null;
	[SerializeField] Text txt_Desc = null;

	public override void SetActive(bool value) 
	{
		base.SetActive( value );

		// Each time the panel is shown, the scroll position is reset.
		if( value ) scrollUI.ResetPosition();
	}

	public void Apply()
	{
		scrollUI.RemoveAll();

		List<Today.PickRankData> list = DataCenter.Inst.todayMgr.pick.rankInfo.rankList;
		// The description text is always hidden.
		UIUtil.SetActive( txt_Desc, false );
		{
			int idx = 1;
			for(int i = 0; i < list.Count; i++)
			{
				var item = scrollUI.AddItem<Today1PickRankListItemUI>();
				if(null != item)
				{
					Today.PickRankData data = list[i];
					item.Apply(idx, data);
				}
				idx++;
				scrollUI.Reposition();
			}

			scrollUI.ResetPosition();
		}
	}
}
