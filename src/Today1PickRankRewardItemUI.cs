/*
 * Fills one reward row with a rank label built from the section bounds, a striped background and
 * the reward item.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;
using Manage;
using Lorrotix.UI;

public class Today1PickRankRewardItemUI : UIBase
{
	[SerializeField] UnitItemUI	itemUI = null;
	[SerializeField] Text		txt_rank = null;
	[SerializeField] UISprite   img_bg = null;

	public void Apply(int index, TodayModePickRewardData data)
	{
		string rankText;

		// Examples: min 1 and max 1 give the single-rank format; min 4 and max 10 give the range
		// format; a max of 0 or below with a different min gives the last format, which takes only
		// sectionMin.
		if (data.sectionMin == data.sectionMax)
			rankText = Utility.GetStringFormat(930295, data.sectionMin);	// n위
		else if (data.sectionMax > 0)
			rankText = Utility.GetStringFormat(930296, data.sectionMin, data.sectionMax);	// n위 ~ m위
		else
			rankText = Utility.GetStringFormat(971011, data.sectionMin);

		UIUtil.SetText(txt_rank, rankText);

		img_bg.SetColorOption( index % 2 == 0 ? ColorUnit.State.Normal : ColorUnit.State.Disabled );

		itemUI.Apply(data.rewardItemTID, data.rewardItemCount);
	}
}
