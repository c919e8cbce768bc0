/*
 * Runs the skill-point screen's panels: a lineup of owned cards, a change panel showing the
 * MyClubSP balance, and a tab strip loaded on the first Init. Init points the child callbacks back
 * into this class and registers Apply and Refresh_Point with RefreshUI under keys 0 and 1, which
 * Clear removes again, so Init and Clear are called as a pair. Selecting a player refreshes only
 * the change panel. Filter changes and slot toggles refresh both panels. A point request from the
 * change panel goes up through onChangePoint together with the lineup's current selection.
 */
using System.Collections.Generic;
using UnityEngine;

using Manage;
using Lorrotix.UI;

public class MyClubPromoteSPSceneUI : UIBase
{
	[SerializeField] Unit.UnitStringUI			unit_Strings;
	[SerializeField] MyClubPromoteLineupUI		uiLineup;
	[SerializeField] MyClubPromoteChangeUI		uiChange;
	[SerializeField] GameObject					go_TabRoot;
	/// <summary>
	/// Not serialized: loaded in Init and kept afterwards.
	/// </summary>
	MyClubSubTabUI			uiTab;

	MyClubManager			myClubMgr							{ get { return Singleton<MyClubManager>.Inst; } }

	bool					isExpireStaff;

	// subScene event
	public System.Action<MyClubSubScene.Type>	onSelectTab;
	/// <summary>
	/// The long is the change panel's minimum point value. The maximum is dropped in OnPointChange.
	/// </summary>
	public System.Action<long, List<PlayerBase>>	onChangePoint;

	public override void Init()
	{
		base.Init();

		if (null != uiLineup)
		{
			uiLineup.Init();
			uiLineup.onSelectPlayer	= OnSelectPlayer;
			uiLineup.onFilterPlayer	= OnFilterPlayer;
		}
		if (null != uiChange)
		{
			uiChange.Init();
			uiChange.onPointChange	= OnPointChange;
			uiChange.onSelectSlot	= OnKindSlot;
		}

		if (null == uiTab)
		{
			// Loaded only while null, so a second Init keeps the existing tab strip and loads no
			// duplicate.
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/MyClubPromote", "MyClubPromoteSubTabUI"));
		}

		if (null != uiTab)
		{
			uiTab.onClickTab = OnSelectTab;
		}

		// Keys 0 and 1 must match the Remove calls in Clear.
		RefreshUI.Add(Apply, 0);
        RefreshUI.Add(Refresh_Point, 1);

		// staticUI
		Unit.UnitStringUI.Set	(unit_Strings,	0,	930017);	// 정보
		Unit.UnitStringUI.Set	(unit_Strings,	1,	930696);	// SP 강화
	}

	public override void Clear()
	{
		if (null != uiLineup)
		{
			uiLineup.Clear();
		}

		if (null != uiChange)
		{
			uiChange.Clear();
		}

		RefreshUI.Remove(0);
        RefreshUI.Remove(1);

		base.Clear();
	}

	//------------------------------------------------------------------------------

	public void Apply()
	{
		// cards
		ApplyCards();

		// This screen passes false as the second Apply argument. The TP screen passes true.
		ApplyChangeUI();

		// tab
		ApplyTab();
	}

	public void Refresh()
	{
		RefreshCards();
		// The cards are refreshed first. The change panel then reads the lineup's selection.
		RefreshChangeUI();
	}

	public void Refresh_Point()
	{
		if(null == uiChange)
		{
			return;
		}

		// The balance is read fresh on each call and never stored here.
		long point = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubSP);

		uiChange.Refreh_Point(point);
	}

	public void Reset()
	{
		if (null != uiLineup)
		{
			// Only the lineup selection is cleared. The change panel is not refreshed here.
			uiLineup.setInfo.ClearSelectPlayer();
		}
	}

	//------------------------------------------------------------------------------

	void ApplyCards()
	{
		if (null == uiLineup) return;

		// Only this screen adds the IsHaveSkill filter. The TP screen's lineup call passes no
		// filter.
		uiLineup.Apply(myClubMgr.roster, 
					   RosterType.Inven, 
					   true,
					   MyClubPromoteLineupUI.AddFilter.IsHaveSkill);
	}

	void RefreshCards()
	{
		if (null == uiLineup) return;

		uiLineup.Refresh();
	}

	void ApplyTab()
	{
		if (null != uiTab)
		{
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.PromoteSPChange), MyClubSubScene.Type.PromoteSPChange);
		}
	}

	void ApplyChangeUI()
	{
		if (null == uiChange) return;

		long point = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubSP);

		uiChange.Apply(point, false);
	}

	void RefreshChangeUI()
	{
		if (null == uiChange) return;

		// Without a lineup the change panel is refreshed with null.
		List<PlayerBase> selList = (null != uiLineup) ? uiLineup.GetSelectList() : null;
		uiChange.Refresh(selList);
	}

	// event
	void OnSelectTab(MyClubSubScene.Type type)
	{
		if (null != onSelectTab)
		{
			onSelectTab(type);
		}
	}

	void OnSelectPlayer(List<PlayerBase> selPlayers)
	{
		RefreshChangeUI();
	}

	void OnFilterPlayer()
	{
		Refresh();
	}

	void OnPointChange(long minPoint, long maxPoint)
	{
		if (null == onChangePoint) return;

		// This may be null. The scene's handler returns early on a null or empty list.
		List<PlayerBase> selPlayers = null != uiLineup ? uiLineup.setInfo.selPlayers : null;

		onChangePoint(minPoint, selPlayers);
	}

	void OnKindSlot(int slotIdx, MyClubPointChangeData data, bool bSelect)
	{
		// check
		if (null == data) return;
		if (null == uiLineup) return;

		// Only CardKind slots change the selection. Any other type goes straight on to Refresh.
		switch (data.type)
		{
			case MyClubPointChangeData.Type.CardKind:
			{
				List<PlayerBase> lineupPlayers = uiLineup.setInfo.GetPlayerList();
				if (null != lineupPlayers)
				{
					foreach (PlayerBase pBase in lineupPlayers)
					{
						// Example: toggling a slot whose valueMin is 5 selects or releases every
						// lineup player with cardKindTID 5.
						if (pBase.cardKindTID == data.valueMin)
						{
							if (bSelect) uiLineup.setInfo.SelectPlayer(pBase);
							else	uiLineup.setInfo.ReleasePlayer(pBase);
						}
					}
				}
			}
			break;
		}
		
		// Runs for every non-null data, so both panels reflect the new selection.
		Refresh();
	}
}
