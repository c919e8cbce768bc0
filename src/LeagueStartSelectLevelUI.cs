/*
 * Builds a difficulty-selection page. Apply refills the level scroll from
 * LeagueSettingDifficultTBL and wires each item's select callback back to OnSelectLevelItem.
 * OnSelectLevelItem highlights the matching item and remembers its difficulty. The prev and next
 * buttons play a sound and hand control back through onPrevPage and onNextPage, and the latter
 * carries the remembered difficulty.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class LeagueStartSelectLevelUI : UIBase
{
	[SerializeField] private Unit.UnitStringUI	unit_Strings;
	[SerializeField] private Unit.UnitScrollRectUI unit_LVScroll;
	[SerializeField] private Unit.UnitScrollRectUI unit_PRScroll;
	[SerializeField] private Unit.UnitScrollRectUI unit_PSScroll;

	#region property
	public LeagueManager	leagueMgr	{ get { return Singleton<LeagueManager>.Inst; } }
	public System.Action	onPrevPage	{ get; set; }
	public System.Action<int> onNextPage { get; set; }
	/// <summary>
	/// Holds the last difficulty passed to OnSelectLevelItem; it stays 0 until the first selection
	/// and is the value OnClickNext reports.
	/// </summary>
	int selectDifficult { get; set; }
	#endregion

	#region base function
	public override void Init()
	{
		base.Init();

		InitString();
	}
	#endregion

	#region Init Function
	public void Apply()
	{
		ApplyLevelScroll();
	}
	#endregion

	#region utility function
	private void InitString ()
	{
		// Label slots 0 to 5 are each filled from a string table ID.
		Unit.UnitStringUI.Set (unit_Strings, 0, 940009);
		Unit.UnitStringUI.Set (unit_Strings, 1, 940010);
		Unit.UnitStringUI.Set (unit_Strings, 2, 940011);
		Unit.UnitStringUI.Set (unit_Strings, 3, 940012);
		Unit.UnitStringUI.Set (unit_Strings, 4, 940013);
		Unit.UnitStringUI.Set (unit_Strings, 5, 940014);
	}

	private void	ApplyLevelScroll()
	{
		if (null == unit_LVScroll)
			return;

		unit_LVScroll.RemoveAll ();

		var lstData = LeagueSettingDifficultTBL.GetList ();
		for (int i = 0; i < lstData.Count; ++i)
		{
			// Every item starts unselected; only the call after the loop decides which one is
			// highlighted.
			LeagueStartSelectLevelItemUI item = unit_LVScroll.AddItem<LeagueStartSelectLevelItemUI> ();
			if (null != item)
			{
				item.Apply (lstData [i]);
				item.onSelectItem = OnSelectLevelItem;
				item.SetSelect (false);
			}
		}
		// The first table row is preselected; with difficulties 1, 2, 3 this marks the item for 1
		// and sets selectDifficult to 1, while an empty table selects 0, which matches no item.
		OnSelectLevelItem (null == lstData || 0 >= lstData.Count ? 0 : lstData [0].difficult);
	}
	#endregion

	#region other function
	private void OnSelectLevelItem(int difficult)
	{
		if (null == unit_LVScroll)
			return;

		for (int i = 0; i < unit_LVScroll.count; ++i)
		{
			var item = unit_LVScroll.FindItem<LeagueStartSelectLevelItemUI> (i);
			if (null == item)
				continue;

			// Items whose difficulty equals the argument are selected and all others are cleared.
			item.SetSelect (difficult == item.difficult);
		}

		selectDifficult = difficult;	
	}

	public void OnClickNext()
	{
		// The sound plays even when no listener is set.
		AppSound.PlayUISound (UIEffectSound.Ok);

		if (null != onNextPage)
			onNextPage (selectDifficult);
	}

	public void OnClickPrev()
	{
		AppSound.PlayUISound (UIEffectSound.Ok);

		if (null != onPrevPage)
			onPrevPage ();
	}
	#endregion
}
