/*
 * Builds and keeps the scrolling list of lineup players. Apply sorts the lineup by slot index,
 * clears the scroll and adds one item per player. Each item's card, graph bar and stamina widgets
 * are filled from the shared SetInfo. The other public methods walk the existing items by index to
 * toggle graphs or stamina, replay graph tweens, mark selected cards or push the stored OVR and
 * kind limit to every card. Card taps and long presses go out through onSelectPlayer and
 * onLongPress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Lorrotix.UI;

public class LineupManageListUI : UIBase
{
	[SerializeField]
	private Unit.UnitScrollRectUI unitScroll;
	[SerializeField]
	private ScrollSnap scrollSnap;

	public Action<PlayerBase> onSelectPlayer { get; set; }
	public Action<PlayerBase> onLongPress { get; set; }

	/// <summary>
	/// The last limit passed to SetValidLimit, kept so that items rebuilt by Apply get the same
	/// limit through RefreshLimit; both start at 0.
	/// </summary>
	private int limitOVR = 0;
	private int limitKind = 0;

	public override void Init()
	{
		base.Init();

		if (null != unitScroll)
			unitScroll.Init();
	}

	public override void Clear()
	{
		if (null != unitScroll)
			unitScroll.Clear();

		base.Clear();
	}

	/// <summary>
	/// isPlayAni only takes effect when the graph is shown; a hidden graph is applied with
	/// animation off.
	/// </summary>
	public void Apply (LineupUI.SetInfo setInfo, bool isPlayAni = true)
	{
		if (null == unitScroll)
			return;

		List < PlayerBase > mainLineups = setInfo.mainLineups;
		LineupUI.GraphType graphType = setInfo.graphType;
		bool isBatter = setInfo.isBatter;
		bool isGraph = setInfo.isGraph;
		bool isShowStamina = setInfo.isShowStamina;

		// The average is taken once and passed to every item's graph, so each bar is drawn against
		// the same lineup average.
		int graphAverage = setInfo.GetGraphAverage(mainLineups, isBatter);

		if (null != mainLineups)
		{
			// Sorts the caller's list in place, so setInfo.mainLineups itself ends up in ascending
			// slot order.
			mainLineups.Sort(SortSlotIndex);
		}

		// Existing items are removed first, so a repeated call rebuilds the list instead of
		// appending to it.
		unitScroll.RemoveAll();

		for (int i = 0; i < mainLineups.Count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.AddItem<LineupManageListItemUI>();

			if (null != ui)
			{
				if (null != ui.cardUI)
				{
					ui.cardUI.Apply(setInfo, mainLineups[i]);
					ui.cardUI.onSelectPlayer = OnClickCard;
					ui.cardUI.onLongClick = OnLongClickCard;
				}
				if (null != ui.graphUI)
				{
					int value = GetGraphStat(graphType, mainLineups[i], isBatter);
					ui.graphUI.SetActive(isGraph);
					ui.graphUI.Apply(value, graphAverage, isBatter, isGraph ? isPlayAni : false);
				}
				if (null != ui.staminaUI)
				{
					ui.staminaUI.Apply(mainLineups[i]);
					ui.staminaUI.SetActive(isShowStamina);
				}
			}
		}

		// The view goes back to the first page, and then selection and limits are set. ResetItems
		// and RefreshLimit only reach items that already exist, so they must run after the loop.
		scrollSnap.ChangePage(0);

		ResetItems();

		RefreshLimit();
		
	}

    /// <summary>
    /// Updates the graphs on existing items without rebuilding them. The stat is read from each
    /// card's own playerBase, so list order doesn't matter here. Unlike Apply, the animation flag
    /// follows isGraph directly.
    /// </summary>
    public void RefreshGraph(LineupUI.SetInfo setInfo)
    {
        List<PlayerBase> mainLineups = setInfo.mainLineups;
        LineupUI.GraphType graphType = setInfo.graphType;
        bool isBatter = setInfo.isBatter;
        bool isGraph = setInfo.isGraph;

        int graphAverage = setInfo.GetGraphAverage(mainLineups, isBatter);

        for (int i = 0; i < unitScroll.count; ++i)
        {
            LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

            if (null != ui && null != ui.graphUI && null != ui.cardUI)
            {
                int value = GetGraphStat(graphType, ui.cardUI.playerBase, isBatter);
                ui.graphUI.SetActive(isGraph);
                ui.graphUI.Apply(value, graphAverage, isBatter, isGraph);
            }
        }
    }

    private void ResetItems()
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.cardUI)
				ui.cardUI.SetSelect(false);
		}
	}

	/// <summary>
	/// A card is selected when its cardUID equals either argument, so both ends of a swap are
	/// highlighted; every other card is deselected.
	/// </summary>
	public void SetSelectCard(int srcCardTID, int dstCardTID)
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.cardUI)
			{
				ui.cardUI.SetSelect(srcCardTID == ui.cardUI.cardUID || dstCardTID == ui.cardUI.cardUID);
			}
		}
	}

	public void PlayGraphAnimation()
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.graphUI)
			{
				ui.graphUI.PlayTween();
			}
		}
	}

	public void SetActiveGraph (bool bActive)
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.graphUI)
			{
				ui.graphUI.SetActive(bActive);
			}
		}
	}

	public void SetActiveStamina (bool bActive)
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.staminaUI)
			{
				ui.staminaUI.SetActive(bActive);
			}
		}
	}

	/// <summary>
	/// Orders by ascending slotIndex, and equal slots return 0; List.Sort is not stable, so cards
	/// sharing a slot may swap places.
	/// </summary>
	private int SortSlotIndex(PlayerBase lpb, PlayerBase rpb)
	{
		if (lpb.slotIndex < rpb.slotIndex)
			return -1;
		else if (lpb.slotIndex > rpb.slotIndex)
			return 1;
		
		return 0;
	}

	/// <summary>
	/// Maps the graph type to a stat, taking the batter or pitcher stat for the same slot. For
	/// example, Stat_2 gives B_Power for a batter and P_Move for a pitcher. A null player or an
	/// unmatched type gives 0.
	/// </summary>
	private int GetGraphStat (LineupUI.GraphType graphType, PlayerBase playerBase, bool bBatter)
	{
		if (null != playerBase)
		{
			switch (graphType)
			{
			case LineupUI.GraphType.Overall:
				return playerBase.overall;
			case LineupUI.GraphType.Stat_1:
				return playerBase.GetStat( (bBatter) ? PlayerStat.B_Cont : PlayerStat.P_Velo );
			case LineupUI.GraphType.Stat_2:
				return playerBase.GetStat( (bBatter) ? PlayerStat.B_Power : PlayerStat.P_Move );
			case LineupUI.GraphType.Stat_3:
				return playerBase.GetStat( (bBatter) ? PlayerStat.B_Speed : PlayerStat.P_Control );
			case LineupUI.GraphType.Stat_4:
				return playerBase.GetStat( (bBatter) ? PlayerStat.B_Reflex : PlayerStat.P_Stamina );
			}
		}

		return 0;
	}

	/// <summary>
	/// Stores the limit before refreshing, so later rebuilds through Apply reuse it.
	/// </summary>
	public void SetValidLimit(int ovr, int kind)
	{
		this.limitKind = kind;
		this.limitOVR = ovr;

		RefreshLimit();
	}

	public void RefreshLimit()
	{
		for (int i = 0; i < unitScroll.count; ++i)
		{
			LineupManageListItemUI ui = unitScroll.FindItem<LineupManageListItemUI>(i);

			if (null != ui && null != ui.cardUI)
			{
				ui.cardUI.SetLimit(limitOVR, limitKind);
			}
		}
	}

	/// <summary>
	/// Attached to each card in Apply; these do nothing when no listener is set.
	/// </summary>
	public void OnClickCard(PlayerBase playerBase)
	{
		if (null != onSelectPlayer)
			onSelectPlayer(playerBase);
	}

	public void OnLongClickCard (PlayerBase playerBase)
	{
		if (null != onLongPress)
			onLongPress(playerBase);
	}
}
