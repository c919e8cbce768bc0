/*
 * Shows one roster's cards page by page and keeps the player's picks in a SetInfo that lasts
 * across redraws. Apply resets the roster, mode, filter, picks and page. Refresh rebuilds the
 * filtered list, drops picks that fell out of it and redraws the page. Card clicks toggle a pick,
 * then report the whole pick list through onSelectPlayer. Switching between lineup and inventory
 * clears picks and page, then lets the owner re-filter through onFilterPlayer or refreshes
 * directly. Init must run first, because it creates setInfo and wires the card click handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card list of the promote screens: one roster's cards in pages, with the player picking one
/// card (or several, when multi-select) to promote.
/// </summary>
public class MyClubPromoteLineupUI : UIBase
{
	/// <summary>
	/// None shows every card of the roster side; IsHaveSkill keeps only cards whose myClubInfo has
	/// an attribute flagged.
	/// </summary>
	public enum AddFilter
	{
		None,
		IsHaveSkill,
	}

	/// <summary>
	/// Holds the source roster, which side of it to show, single or multi selection, the filter and
	/// the cards picked so far.
	/// </summary>
	public class SetInfo
	{
		public Roster roster;
		public RosterType rosterType = RosterType.Inven;
		public bool isMulti;
		public AddFilter addFilter;
		public List<PlayerBase> selPlayers = new List<PlayerBase>();

		/// <summary>
		/// The cards of the chosen roster that pass the filter.
		/// </summary>
		public List<PlayerBase> GetPlayerList()
		{
			// Refresh turns this null into an empty list, so with no roster the page shows no
			// cards and every pick is dropped.
			if (null == roster)
				return null;

			// Any type other than Lineup, None included, reads the inventory side.
			List<PlayerBase> players = (RosterType.Lineup == rosterType) ? roster.GetMainRosterPlayers() : roster.GetInvenPlayers();
			if (AddFilter.IsHaveSkill == addFilter)
				players = players.FindAll(pBase => null != pBase.myClubInfo && pBase.myClubInfo.attribute.isAttribute);
			return players;
		}

		public void SelectPlayer(PlayerBase pBase)
		{
			// Null and repeats are ignored, so a card is in the list at most once.
			if (null == pBase || selPlayers.Contains(pBase))
				return;

			// In single mode a new pick replaces the old one, so the list never holds more than
			// one card.
			if (false == isMulti)
				selPlayers.Clear();
			selPlayers.Add(pBase);
		}

		public void ReleasePlayer(PlayerBase pBase)
		{
			selPlayers.Remove(pBase);
		}

		public void ClearSelectPlayer()
		{
			selPlayers.Clear();
		}
	}

	[SerializeField] private Unit.UnitCardUI[]	uiCards;
	[SerializeField] private GameObject[]		go_Selects;
	[SerializeField] private Text				text_Page;
	[SerializeField] private Toggle				toggle_Lineup;
	[SerializeField] private Toggle				toggle_Inven;

	public Action<List<PlayerBase>>	onSelectPlayer;
	public Action					onFilterPlayer;
	public Action					onChangeRoster;

	public SetInfo setInfo { get; private set; }
	/// <summary>
	/// Pages count from 1; Prev and Next change it without bounds here, and it goes by ref to
	/// ApplyCardPage, which may write it back.
	/// </summary>
	private int curPage = 1;

	public override void Init()
	{
		base.Init();
		setInfo = new SetInfo();

		for (int i = 0; i < uiCards.Length; ++i)
			uiCards[i].onClickCard = OnClickCard;
	}

	public override void Clear()
	{
		base.Clear();
		setInfo.ClearSelectPlayer();
		curPage = 1;
	}

	public void Apply(Roster roster, RosterType rosterType, bool isMulti, AddFilter addFilter = AddFilter.None)
	{
		setInfo.roster = roster;
		setInfo.rosterType = rosterType;
		setInfo.isMulti = isMulti;
		setInfo.addFilter = addFilter;
		setInfo.ClearSelectPlayer();
		curPage = 1;

		Refresh();
	}

	/// <summary>
	/// Opens the roster with this card already picked.
	/// </summary>
	public void Apply(Roster roster, PlayerBase selPlayer, RosterType rosterType, bool isMulti)
	{
		// A None type opens the inventory side.
		Apply(roster, (RosterType.None == rosterType) ? RosterType.Inven : rosterType, isMulti);
		// The pick comes after the plain Apply because that Apply clears all picks; a card outside
		// the shown list is dropped again by the Refresh below.
		if (null != selPlayer)
			setInfo.SelectPlayer(selPlayer);

		Refresh();
	}

	public void Refresh()
	{
		List<PlayerBase> players = setInfo.GetPlayerList() ?? new List<PlayerBase>();
		// Cards no longer in the list are no longer picked.
		setInfo.selPlayers.RemoveAll(pBase => false == players.Contains(pBase));

		MyClub.Utility.ApplyCardPage(uiCards, go_Selects, text_Page, players, setInfo.selPlayers, ref curPage);
		// The toggles mirror the roster type, so any type other than Lineup turns the inventory
		// toggle on.
		if (null != toggle_Lineup) toggle_Lineup.isOn = RosterType.Lineup == setInfo.rosterType;
		if (null != toggle_Inven) toggle_Inven.isOn = RosterType.Lineup != setInfo.rosterType;
	}

	public List<PlayerBase> GetSelectList()
	{
		// Returns a copy, so callers can keep or change it without touching the live picks.
		return new List<PlayerBase>(setInfo.selPlayers);
	}

	private void OnClickCard(PlayerBase pBase)
	{
		// Clicking a picked card releases it; clicking any other card picks it, which in single
		// mode replaces the earlier pick.
		if (setInfo.selPlayers.Contains(pBase))
			setInfo.ReleasePlayer(pBase);
		else
			setInfo.SelectPlayer(pBase);

		Refresh();

		// Fires after Refresh, so the list it gets already excludes cards outside the filtered
		// list.
		if (null != onSelectPlayer)
			onSelectPlayer(GetSelectList());
	}

	public void OnClickPrev()
	{
		--curPage;
		Refresh();
	}

	public void OnClickNext()
	{
		++curPage;
		Refresh();
	}

	public void OnClickLineup()
	{
		ChangeRoster(RosterType.Lineup);
	}

	public void OnClickInven()
	{
		ChangeRoster(RosterType.Inven);
	}

	private void ChangeRoster(RosterType rosterType)
	{
		// Choosing the side already shown keeps the picks and the page.
		if (setInfo.rosterType == rosterType)
			return;

		setInfo.rosterType = rosterType;
		setInfo.ClearSelectPlayer();
		curPage = 1;

		if (null != onChangeRoster)
			onChangeRoster();
		// When an owner handles filtering, the redraw is left to it and Refresh is not called
		// here.
		if (null != onFilterPlayer)
			onFilterPlayer();
		else
			Refresh();
	}
}
