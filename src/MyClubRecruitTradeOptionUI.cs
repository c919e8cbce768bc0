/*
 * Shows the expected outcome of a recruit trade and the option buttons for it. Apply clears the
 * chosen class and binds every option item. Refresh keeps the chosen class and only updates which
 * option is selected. Both rebuild the class list, switch between the normal and special groups,
 * and enable or disable the option items from isAbleTrade. The class list reads a special
 * probability table when the sources combine, and otherwise a normal table by trade point.
 * Selecting a class then fills the kind list for it, and isSpecial, set while building the class
 * list, decides which kind table is read.
 */
using System;
using System.Collections.Generic;
using Lorrotix.UI;
using MyClub;
using UnityEngine;

public class MyClubRecruitTradeOptionUI : UIBase
{
	/// <summary>
	/// Raised with the option TID an option item reports, so the owning view can forward it.
	/// </summary>
	public Action<int> onOptionChange;

	[SerializeField]
	private MyClubRecruitTradeOptionItemUI[] uiOptions;

	[SerializeField]
	private GameObject go_NormalGroup;

	[SerializeField]
	private GameObject go_SpeicialGroup;

	[SerializeField]
	private ToolTipUI ui_ToolTip;

	[SerializeField]
	private Unit.UnitScrollRectUI unit_ClassScroll;

	[SerializeField]
	private Unit.UnitScrollRectUI unit_KindScroll;

	[SerializeField]
	private GameObject go_ExpectEmpty;

	[SerializeField]
	private GameObject go_ExpectLayout;

	/// <summary>
	/// Set only by ApplyClassExpectList: true when a special class table was found. It drives both
	/// the visible group and which kind table ApplyKindExpectList reads.
	/// </summary>
	private bool isSpecial;

	/// <summary>
	/// Card class TID of the selected class entry; 0 means none yet, so the next class-list build
	/// takes its first positive-probability class.
	/// </summary>
	private int curClassCardTID;

	private RecruitTradeData tradeData;

	public override void Init()
	{
		base.Init();
		if ((null != ui_ToolTip))
		{
			ui_ToolTip.Init();
		}
	}

	public void Apply(RecruitTradeData tradeData)
	{
		this.tradeData = tradeData;
		if ((tradeData == null))
		{
			return;
		}
		// Clearing here makes the first listed class with positive probability the selection;
		// Refresh skips this step so the user's class choice carries over.
		curClassCardTID = 0;
		ApplyClassExpectList();
		// Must come after ApplyClassExpectList, because that call decides isSpecial.
		ApplyGroup();
		ApplyToolTip();
		ApplyOptionList();
		SetOptionEnable(tradeData.isAbleTrade);
	}

	public void Refresh(RecruitTradeData tradeData)
	{
		this.tradeData = tradeData;
		if ((tradeData == null))
		{
			return;
		}
		ApplyClassExpectList();
		ApplyGroup();
		ApplyOptionState();
		SetOptionEnable(tradeData.isAbleTrade);
	}

	private void ApplyGroup()
	{
		UIUtil.SetActive(go_NormalGroup, !(isSpecial));
		UIUtil.SetActive(go_SpeicialGroup, isSpecial);
	}

	private void ApplyToolTip()
	{
		if ((null == ui_ToolTip))
		{
			return;
		}
		ui_ToolTip.SetString(930134, new object[] { });
	}

	private void ApplyOptionList()
	{
		var optionCount = MyClubCombinationOptionTBL.Inst.count;
		for (var i = 0; i < uiOptions.Length; i++)
		{
			// Items are numbered from 1 by array position, so the item at index 0 gets 1. The
			// select callback is wired only here and not in Refresh.
			uiOptions[i].Apply(i + 1);
			uiOptions[i].onOptionSelect = OnOptionChange;
		}
	}

	private void ApplyClassExpectList()
	{
		// When trading isn't allowed, the empty placeholder shows and the kind list is left as it
		// was.
		if (!tradeData.isAbleTrade)
		{
			isSpecial = false;
			UIUtil.SetActive(go_ExpectEmpty, true);
			UIUtil.SetActive(go_ExpectLayout, false);
			return;
		}
		if ((null == unit_ClassScroll))
		{
			return;
		}
		Dictionary<int, int> dicTradeProb = null;
		// A combining set tries the special table first; if that returns null, the normal table is
		// used and isSpecial goes back to false.
		if ((tradeData.IsCombine()))
		{
			isSpecial = true;
			dicTradeProb = Utility.GetSpecialTradeClassProb(tradeData.sources);
        }
		if ((null == dicTradeProb))
		{
			isSpecial = false;
			var tradePoint = Utility.CalcTradePoint(tradeData.sources);
			dicTradeProb = Utility.GetNormalTradeClassProb(tradePoint);
		}
		if ((null == dicTradeProb))
		{
			isSpecial = false;
			UIUtil.SetActive(go_ExpectEmpty, true);
			UIUtil.SetActive(go_ExpectLayout, false);
			return;
		}
		UIUtil.SetActive(go_ExpectEmpty, false);
		UIUtil.SetActive(go_ExpectLayout, true);
		unit_ClassScroll.RemoveAll();
		var count = 0;
		var selectIndex = 0;
		var prob = 0;
		// Entries with zero or negative probability are skipped and don't use up an index. The
		// highest value gets the highlight, and because the comparison is strict the earlier entry
		// wins a tie: values 30, 0, 50, 50 add items at indices 0, 1 and 2, and index 1 is
		// highlighted.
		foreach (KeyValuePair<int, int> item in dicTradeProb)
		{
			if ((0 >= item.Value))
			{
				continue;
			}
			if ((0 == curClassCardTID))
			{
				curClassCardTID = item.Key;
			}
			var uiExpect = unit_ClassScroll.AddItem<MyClubRecruitTradeExpectItemUI>();
			if ((null != uiExpect))
			{
				uiExpect.ApplyByClass(item.Key, item.Value);
				uiExpect.onSelectItem = OnSelectClassExpect;
			}
			if ((prob < item.Value))
			{
				prob = item.Value;
				selectIndex = count;
			}
			count += 1;
		}
		for (var i = 0; (i < unit_ClassScroll.count); i += 1)
		{
			var item = unit_ClassScroll.FindItem<MyClubRecruitTradeExpectItemUI>(i);
			if ((null != item))
			{
				item.SetProbColor((i == selectIndex) ? ColorUnit.State.Over : ColorUnit.State.Normal);
			}
		}
		// Selects the stored class, which marks its item and rebuilds the kind list for it.
		OnSelectClassExpect(curClassCardTID);
	}

	/// <summary>
	/// Fills the kind list for one class. It uses the special table only while isSpecial is set and
	/// otherwise the normal table by trade point. A null table leaves the list untouched, and
	/// highlighting follows the same strict highest-value rule as the class list.
	/// </summary>
	private void ApplyKindExpectList(int cardClassTID)
	{
		if ((null == unit_KindScroll))
		{
			return;
		}
		Dictionary<int, int> dicTradeProb = null;
		if ((isSpecial))
		{
			dicTradeProb = Utility.GetSpecialTradeKindProb(tradeData.sources, cardClassTID);
		}
		if ((null == dicTradeProb))
		{
			var tradePoint = Utility.CalcTradePoint(tradeData.sources);
			dicTradeProb = Utility.GetNormalTradeKindProb(tradePoint, cardClassTID);
		}
		if ((null == dicTradeProb))
		{
			return;
		}
		unit_KindScroll.RemoveAll();
		var count = 0;
		var selectIndex = 0;
		var prob = 0;
		foreach (KeyValuePair<int, int> item in dicTradeProb)
		{
			if ((0 >= item.Value))
			{
				continue;
			}
			var uiExpect = unit_KindScroll.AddItem<MyClubRecruitTradeExpectItemUI>();
			if ((null != uiExpect))
			{
				uiExpect.ApplyByKind(item.Key, item.Value);
			}
			if ((prob < item.Value))
			{
				prob = item.Value;
				selectIndex = count;
			}
			count += 1;
		}
		for (var i = 0; (i < unit_KindScroll.count); i += 1)
		{
			var item = unit_KindScroll.FindItem<MyClubRecruitTradeExpectItemUI>(i);
			if ((null != item))
			{
				item.SetProbColor((i == selectIndex) ? ColorUnit.State.Over : ColorUnit.State.Normal);
			}
		}
	}

	private void ApplyOptionState()
	{
		for (var i = 0; (i < uiOptions.Length); i += 1)
		{
			uiOptions[i].SetSelect((uiOptions[i].optionTID == tradeData.currentOption) ? true : false);
		}
	}

	private void SetOptionEnable(bool bEnable)
	{
		for (var i = 0; (i < uiOptions.Length); i += 1)
		{
			uiOptions[i].SetEnable(bEnable);
		}
	}

	/// <summary>
	/// Reached both from item clicks and from the end of ApplyClassExpectList; marks the item whose
	/// TID matches and rebuilds the kinds for it.
	/// </summary>
	private void OnSelectClassExpect(int cardClassTID)
	{
		curClassCardTID = cardClassTID;
		for (var i = 0; (i < unit_ClassScroll.count); i += 1)
		{
			var item = unit_ClassScroll.FindItem<MyClubRecruitTradeExpectItemUI>(i);
			if ((null != item))
			{
				item.SetSelect(item.TID == cardClassTID);
			}
		}
		ApplyKindExpectList(cardClassTID);
	}

	/// <summary>
	/// Only forwards the choice upward; no state changes here.
	/// </summary>
	private void OnOptionChange(int optionTID)
	{
		if ((null != onOptionChange))
		{
			onOptionChange(optionTID);
		}
	}
}
