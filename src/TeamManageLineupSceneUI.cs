/*
 * Keeps at most one picked card between taps. The first tap on a card picks it and a second tap on
 * the same card drops the pick. A tap on another card hands both cards to onSwap as source and
 * target. Apply redraws the formation and tabs and clears any pick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lineup screen: the main roster in order; the second card picked is swapped with the first.
/// </summary>
public class TeamManageLineupSceneUI : UIBase
{
	[SerializeField] private FormationListUI	uiFormation;
	[SerializeField] private GameObject		go_TabRoot;

	public Action<PlayerBase, PlayerBase> onSwap;
	public Action<MyClubSubScene.Type> onClickTab;

	private MyClubSubTabUI uiTab;
	private PlayerBase selPlayer;

	public override void Init()
	{
		base.Init();

		if (null != uiFormation)
		{
			uiFormation.onPlayerPreview = OnSelectPlayer;
			uiFormation.Init();
		}

		// The tab bar is loaded only once, even if Init runs again.
		if (null == uiTab && null != go_TabRoot)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/TeamManage", "TeamManageSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onClickTab) onClickTab(type); };
	}

	public void Apply(Roster roster)
	{
		// Each redraw drops the pending pick, so a swap must be made between two redraws.
		selPlayer = null;

		if (null != uiFormation)
			uiFormation.Apply(roster);

		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.TeamManageLineup), MyClubSubScene.Type.TeamManageLineup);
	}

	private void OnSelectPlayer(PlayerBase pBase)
	{
		if (null == selPlayer || selPlayer == pBase)
		{
			// Taking A, then A, ends with no pick; taking A with nothing picked picks A.
			selPlayer = (selPlayer == pBase) ? null : pBase;
			return;
		}

		PlayerBase src = selPlayer;
		// The pick is cleared before the callback, so the next tap starts a new pair.
		selPlayer = null;
		if (null != onSwap)
			onSwap(src, pBase);
	}
}
