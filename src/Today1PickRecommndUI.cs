/*
 * Lists the recommended players from the today manager's common data as toggle items, keeps the
 * player TID an item last reported, and passes that TID to onChoicePlayer when the choice button
 * is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;

/// <summary>
/// Recommend tab of the pick screen: the recommended players of the last day, one to choose.
/// </summary>
public class Today1PickRecommndUI : UIBase
{
	[SerializeField] UnitScrollRectUI scrollUI = null;
	[SerializeField] ToggleGroup toggleGroup = null;

	public Action<int> onChoicePlayer;

	int selectPlayerTID;

	public override void Init()
	{
		base.Init();
		// Zero means no player is chosen yet, and OnClickChoice sends nothing until an item
		// reports one.
		selectPlayerTID = 0;
	}

	public void Apply()
	{
		scrollUI.RemoveAll();

		int index = 0;
		foreach (Today.PickPlayerData data in DataCenter.Inst.todayMgr.common.recommandList)
		{
			Today1PickPlayerSearchItemUI item = scrollUI.AddItem<Today1PickPlayerSearchItemUI>();
			if (null != item)
				item.Apply(index++, data, toggleGroup, OnSelect);
		}
		scrollUI.Reposition();
	}

	void OnSelect(int playerTID)
	{
		selectPlayerTID = playerTID;
	}

	public void OnClickChoice()
	{
		if (0 != selectPlayerTID && null != onChoicePlayer)
			onChoicePlayer(selectPlayerTID);
	}
}
