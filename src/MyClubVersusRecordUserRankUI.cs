using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The user ranking tab of the versus record box: the clubs of a ranking and the player's place.
/// </summary>
public class MyClubVersusRecordUserRankUI : UIBase
{
	[SerializeField] private MyClubVersusUserRankListItemUI[] uiItems;
	[SerializeField] private Text text_MyRank;
	[SerializeField] private Text text_MyPoint;

	public Action<int> onClickFilter;
	public Action<VersusMatchTeam> onClickLineup;

	private List<VersusMatchTeam> lst = new List<VersusMatchTeam>();

	public void Apply(VersusInfo info, List<VersusMatchTeam> lst, int rankType, int rankPoint, int ranking)
	{
		this.lst = lst ?? new List<VersusMatchTeam>();

		for (int i = 0; i < uiItems.Length; ++i)
		{
			bool isUse = i < this.lst.Count;
			UIUtil.SetActive(uiItems[i], isUse);
			if (isUse)
				uiItems[i].Apply(i, (int)info.type, rankType, this.lst[i]);
		}

		UIUtil.SetText(text_MyRank, ranking.ToString());
		UIUtil.SetText(text_MyPoint, Manage.Utility.GetMoneyText(rankPoint));
	}

	public void OnClickFilter(int rankType)
	{
		if (null != onClickFilter)
			onClickFilter(rankType);
	}

	/// <summary>
	/// Wired to each row's lineup button with its index.
	/// </summary>
	public void OnClickLineup(int index)
	{
		if (null != onClickLineup && 0 <= index && index < lst.Count)
			onClickLineup(lst[index]);
	}
}
