/*
 * Runs the training-point screen's panels: a card lineup, a change panel showing the MyClubTP
 * balance, a trainer panel and a tab strip loaded on the first Init. Init points the child
 * callbacks back into this class and registers Apply and Refresh_Point with RefreshUI under keys 0
 * and 1. Clear removes those keys again and also clears the trainer panel. Update ticks the
 * trainer panel every frame while the component is enabled. A point request from the change panel
 * goes up with its minimum and maximum, the lineup selection and the current trainer from
 * MyClubManager.
 */
using System.Collections.Generic;
using UnityEngine;

using Manage;
using Lorrotix.UI;

public class MyClubPromoteTPSceneUI : UIBase
{
	[SerializeField] Unit.UnitStringUI			unit_Strings;
	[SerializeField] MyClubPromoteLineupUI		uiLineup;
	[SerializeField] MyClubPromoteChangeUI		uiChange;
	[SerializeField] MyClubPromoteTrainerUI		uiTrainer;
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
	/// Gets the min and max values in that order, then the selected players, then the trainer info,
	/// which may be null.
	/// </summary>
	public System.Action<long						// min
						,long						// max
						,List<PlayerBase>			// PlayerBase
						,MyClub.TeamStaffInfo>		// trainerInfo
						onChangePoint;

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
		if (null != uiTrainer)
		{
			uiTrainer.Init();
		}

		if (null == uiTab)
		{
			// Loaded only while null, so re-entering the screen does not load a second tab strip.
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/MyClubPromote", "MyClubPromoteSubTabUI"));
		}

		if (null != uiTab)
		{
			uiTab.onClickTab = OnSelectTab;
		}

		// The keys must match the Remove calls in Clear.
		RefreshUI.Add(Apply, 0);
		RefreshUI.Add(Refresh_Point, 1);

		// staticUI
		Unit.UnitStringUI.Set	(unit_Strings,	0,	930016);	// 지도력 동기화
		Unit.UnitStringUI.Set	(unit_Strings,	1,	930676);	// TP강화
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

		if (null != uiTrainer)
		{
			uiTrainer.Clear();
		}

		RefreshUI.Remove(0);
		RefreshUI.Remove(1);

		base.Clear();
	}

	/// <summary>
	/// Unity calls this once per frame while the component is enabled, so the trainer panel updates
	/// without any scene call.
	/// </summary>
	void Update()
	{
		if (null != uiTrainer)
		{
			uiTrainer.UpdateTrainer();
		}
	}
	//------------------------------------------------------------------------------

	public void Apply()
	{
		// cards
		ApplyCards();

		// This screen passes true as the second Apply argument. The SP screen passes false.
		ApplyChangeUI();

		// trainer
		ApplyTrainer();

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
		long point = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP);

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

		// Unlike the SP screen, no extra filter is passed, so the lineup is not limited the same
		// way.
		uiLineup.Apply(myClubMgr.roster, 
					   RosterType.Inven, 
					   true);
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
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.PromoteTPChange), MyClubSubScene.Type.PromoteTPChange);
		}
	}

	void ApplyChangeUI()
	{
		if (null == uiChange) return;

		long point = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP);

		uiChange.Apply(point, true);
	}

	void RefreshChangeUI()
	{
		if (null == uiChange) return;

		// Without a lineup the change panel is refreshed with null.
		List<PlayerBase> selList = (null != uiLineup) ? uiLineup.GetSelectList() : null;
		uiChange.Refresh(selList);
	}

	void ApplyTrainer()
	{
		if (null == uiTrainer) return;

		uiTrainer.Apply();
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

		List<PlayerBase> selPlayers = null != uiLineup ? uiLineup.setInfo.selPlayers : null;
		// The trainer is read when the request happens. Whether it is valid is checked by the
		// scene.
		MyClub.TeamStaffInfo trainerInfo = myClubMgr.teamStaff.trainer;

		onChangePoint(minPoint, maxPoint, selPlayers, trainerInfo);
	}

	void OnKindSlot(int slotIdx, MyClubPointChangeData data, bool bSelect)
	{
		// check
		if (null == data) return;
		if (null == uiLineup) return;

		// Only CardKind slots change the selection. Other types go straight on to Refresh.
		switch (data.type)
		{
			case MyClubPointChangeData.Type.CardKind:
			{
				List<PlayerBase> lineupPlayers = uiLineup.setInfo.GetPlayerList();
				if (null != lineupPlayers)
				{
					foreach (PlayerBase pBase in lineupPlayers)
					{
						// Example: a slot with valueMin 5 selects or releases every lineup player
						// whose cardKindTID is 5.
						if (pBase.cardKindTID == data.valueMin)
						{
							if (bSelect) uiLineup.setInfo.SelectPlayer(pBase);
							else		uiLineup.setInfo.ReleasePlayer(pBase);
						}
					}
				}
			}
			break;
		}
		
		// Runs for every non-null data, so both panels show the new selection.
		Refresh();
	}
}
