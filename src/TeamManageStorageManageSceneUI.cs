/*
 * Holds two picks: selInven for inventory cards, and the second lineup's selectedList for cards on
 * the second team. A tap on an inventory card toggles it in selInven and redraws. The move buttons
 * hand a copy of one side's picks to onToStorage or onToInven. Apply lays the inventory over a
 * fixed set of card slots, drops picks of cards that have left the inventory, fills the second
 * lineup's own info and writes both count labels. ClearSel empties both picks. Init makes the
 * second lineup UI and the tab bar once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The roster edit screen: the inventory's cards and the second team's, each picked by a tap and
/// moved to the other side.
/// </summary>
public class TeamManageStorageManageSceneUI : UIBase
{
	[SerializeField] private Unit.UnitCardUI[]	uiInvenCards;
	[SerializeField] private GameObject[]		go_InvenSelects;
	[SerializeField] private Text				text_InvenCount;
	[SerializeField] private Text				text_StorageCount;
	[SerializeField] private GameObject			go_TabRoot;

	public Action<List<PlayerBase>> onToStorage;
	public Action<List<PlayerBase>> onToInven;
	public Action onExtendStorage;
	public Action onExtendInven;
	public Action<MyClubSubScene.Type> onClickTab;

	private SecondLineupUI sndLineupUI;
	private MyClubSubTabUI uiTab;
	private Roster roster;
	private List<PlayerBase> invenPlayers = new List<PlayerBase>();
	private List<PlayerBase> selInven = new List<PlayerBase>();

	/// <summary>
	/// The picks and team of the second team live in this info, not in this class.
	/// </summary>
	public SecondLineupUI.SetInfo setInfo_Second { get { return (null != sndLineupUI) ? sndLineupUI.setInfo : null; } }

	public override void Init()
	{
		base.Init();

		// The second lineup UI is created once and kept across Init calls.
		if (null == sndLineupUI)
			sndLineupUI = MakeUI<SecondLineupUI>(gameObject, new UIResc("Lineup", "SecondLineupUI"), true, true);

		for (int i = 0; i < uiInvenCards.Length; ++i)
			uiInvenCards[i].onClickCard = OnClickInven;

		if (null == uiTab && null != go_TabRoot)
			uiTab = MyClubSubTabUI.Load(go_TabRoot, new UIResc("MyClub", "Contents/TeamManage", "TeamManageSubTabUI"));
		if (null != uiTab)
			uiTab.onClickTab = (type) => { if (null != onClickTab) onClickTab(type); };
	}

	public void Apply(Roster roster, int teamTID)
	{
		this.roster = roster;

		invenPlayers = roster.GetInvenPlayers();
		// Picks of cards no longer in the inventory are dropped, so a move never resends them.
		selInven.RemoveAll(pBase => false == invenPlayers.Contains(pBase));

		for (int i = 0; i < uiInvenCards.Length; ++i)
		{
			// Slots beyond the card count are hidden. Cards beyond the slot count are not shown.
			PlayerBase pBase = (i < invenPlayers.Count) ? invenPlayers[i] : null;
			UIUtil.SetActive(uiInvenCards[i], null != pBase);
			if (null != pBase)
				uiInvenCards[i].Apply(pBase, true);
			// go_InvenSelects may be shorter than the card slots; extra slots then get no mark.
			if (i < go_InvenSelects.Length)
				UIUtil.SetActive(go_InvenSelects[i], null != pBase && selInven.Contains(pBase));
		}

		if (null != sndLineupUI)
		{
			// The second lineup's own info object is changed in place and applied back, which
			// keeps its selectedList.
			SecondLineupUI.SetInfo info = sndLineupUI.setInfo;
			info.teamTID = teamTID;
			info.teamRoster = roster;
			info.isUserTeam = true;
			info.isViewMode = false;
			sndLineupUI.Apply(info);
		}

		// The labels read count over maximum, for example 12/30.
		UIUtil.SetText(text_InvenCount, string.Format("{0}/{1}", roster.invenCount, roster.invenMaxCount));
		UIUtil.SetText(text_StorageCount, string.Format("{0}/{1}", roster.storageCount, roster.storageMaxCount));

		if (null != uiTab)
			uiTab.Apply(MyClub.Utility.GetSubSceneTypeList(MyClubSubScene.Type.TeamManageStorageManage), MyClubSubScene.Type.TeamManageStorageManage);
	}

	public void ClearSel()
	{
		selInven.Clear();
		if (null != setInfo_Second)
			setInfo_Second.selectedList.Clear();
	}

	private void OnClickInven(PlayerBase pBase)
	{
		// Remove returns false when the card was not picked, so the tap adds it; a second tap
		// removes it.
		if (false == selInven.Remove(pBase))
			selInven.Add(pBase);

		if (null != roster)
			Apply(roster, setInfo_Second.teamTID);
	}

	public void OnClickToStorage()
	{
		if (null != onToStorage)
			onToStorage(new List<PlayerBase>(selInven));
	}

	public void OnClickToInven()
	{
		if (null != onToInven && null != setInfo_Second)
			onToInven(new List<PlayerBase>(setInfo_Second.selectedList));
	}

	public void OnClickExtendStorage()
	{
		if (null != onExtendStorage) onExtendStorage();
	}

	public void OnClickExtendInven()
	{
		if (null != onExtendInven) onExtendInven();
	}
}
