/*
 * Top-level trade screen view. It passes the shared trade data to the card slots and the option
 * panel, and forwards their events, plus the auto and reset buttons, to the scene through its
 * public actions. Init must run first to wire the child callbacks. Apply draws everything fresh,
 * while Refresh keeps the option panel's chosen class and also toggles the special-combine look on
 * the slots.
 */
using System;
using Lorrotix.UI;
using MyClub;
using Unit;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyClubRecruitTradeSceneUI : UIBase
{
	public Action onResetSlot;

	public Action onAutoSelect;

	public Action onExecTrade;

	public Action onSlotSelect;

	public Action<int> onOptionChange;

	public Action<MyClubSubScene.Type> onClickTab;

	[SerializeField]
	private UnitStringUI unitStrings;

	[SerializeField]
	private MyClubRecruitTradeCardSelectUI uiCardSlots;

	[SerializeField]
	private MyClubRecruitTradeOptionUI uiOption;

	[SerializeField]
	private Button button_Reset;

	/// <summary>
	/// Same object the scene edits, read from the manager singleton on each access.
	/// </summary>
	private RecruitTradeData tradeData
	{
		get { return Singleton<MyClubManager>.Inst.tradeData; }
	}

	public override void Init()
	{
		base.Init();

		if ((null != uiCardSlots))
		{
			uiCardSlots.Init();
			uiCardSlots.onSelectSlot = OnSelectSlot;
			uiCardSlots.onExecTrade = OnExecTrade;
		}
		if ((null != uiOption))
		{
			uiOption.Init();
			uiOption.onOptionChange = OnOptionChange;
		}
		ApplyString();
	}

	public override void Clear()
	{
		// Clearing here empties the data shared with the scene, so leaving the screen drops any
		// picked cards.
		tradeData.Clear();

		base.Clear();
	}

	public void Apply()
	{
		if ((null != uiCardSlots))
		{
			uiCardSlots.Apply(tradeData);
		}
		if ((null != uiOption))
		{
			uiOption.Apply(tradeData);
		}
		RefreshButton();
	}

	public void Refresh()
	{
		if ((null != uiCardSlots))
		{
			uiCardSlots.Apply(tradeData);
		}
		if ((null != uiOption))
		{
			uiOption.Refresh(tradeData);
		}
		RefreshButton();
		// Only Refresh toggles this look; Apply leaves the slots' special state as it was.
		SetActiveSpeicalCombine(tradeData.IsCombine());
	}

	public void Adjust()
	{
	}

	private void SetActiveSpeicalCombine(bool isActive)
	{
		if ((null == uiCardSlots))
		{
			return;
		}
		uiCardSlots.SetActiveSpecialCombine(isActive);
	}

	private void ApplyString()
	{
		UnitStringUI.Set(unitStrings, 0, 930043);
		UnitStringUI.Set(unitStrings, 1, 930044);
		UnitStringUI.Set(unitStrings, 2, 930045);
		UnitStringUI.Set(unitStrings, 3, 930048);
		UnitStringUI.Set(unitStrings, 4, 930635);
        UnitStringUI.Set(unitStrings, 5, 930710);
        UnitStringUI.Set(unitStrings, 6, 930131);
        UnitStringUI.Set(unitStrings, 7, 930132);
        UnitStringUI.Set(unitStrings, 8, 930133);
        UnitStringUI.Set(unitStrings, 9, 930135);
    }

	private void RefreshButton()
	{
        // Reset is enabled only while at least one source card is chosen.
        UIUtil.SetButtonEnabled(button_Reset, 0 < tradeData.sources.Count);
	}

	private void OnExecTrade()
	{
		if ((null != onExecTrade))
		{
			onExecTrade();
		}
	}

	private void OnSelectSlot()
	{
		if ((null != onSlotSelect))
		{
			onSlotSelect();
		}
	}

	private void OnOptionChange(int selectOption)
	{
		if ((null != onOptionChange))
		{
			onOptionChange(selectOption);
		}
	}

	/// <summary>
	/// The auto and reset handlers only forward to the scene's actions and do nothing while those
	/// are unbound.
	/// </summary>
	public void OnClickAuto()
	{
		if ((null != onAutoSelect))
		{
			onAutoSelect();
		}
	}

	public void OnClickReset()
	{
		if ((null != onResetSlot))
		{
			onResetSlot();
		}
	}
}
