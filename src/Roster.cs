/*
 * Keeps a team's cards in three lists keyed by RosterType, all created in the constructor. Each
 * card's rosterNO mirrors the list that holds it: AddCard sets it, and RemoveCard without a type
 * uses it to find the list, so the two must stay in step. A move is a remove from one list
 * followed by an add to another. Swaps exchange list slots, rosterNO, slot index and position.
 * Query methods return new lists, but the cards in them are the same objects.
 */
using System.Collections.Generic;

/// <summary>
/// A team's cards by where they sit: the lineup (main roster), the inventory (bench) and
/// storage (sub roster). Every card keeps its RosterType in rosterNO.
/// </summary>
public class Roster
{
	/// <summary>
	/// Lineup, Inven and Storage are always present. Indexing any other RosterType throws
	/// KeyNotFoundException, except in FindCard by type, which returns null.
	/// </summary>
	private Dictionary<RosterType, List<PlayerBase>> lists = new Dictionary<RosterType, List<PlayerBase>>();

	public Roster()
	{
		lists.Add(RosterType.Lineup, new List<PlayerBase>());
		lists.Add(RosterType.Inven, new List<PlayerBase>());
		lists.Add(RosterType.Storage, new List<PlayerBase>());
	}

	/// <summary>
	/// AddCard never checks these capacities, so the remaining counts below can go negative.
	/// </summary>
	public int invenMaxCount { get; private set; }
	public int storageMaxCount { get; private set; }
	public int invenCount { get { return lists[RosterType.Inven].Count; } }
	public int storageCount { get { return lists[RosterType.Storage].Count; } }
	/// <summary>
	/// For example, a max of 50 with 48 cards gives 2.
	/// </summary>
	public int remainInvenCount { get { return invenMaxCount - invenCount; } }
	public int remainStorageCount { get { return storageMaxCount - storageCount; } }

	public void ResetInvenMaxCount(int count)
	{
		invenMaxCount = count;
	}

	public void ResetStorageMaxCount(int count)
	{
		storageMaxCount = count;
	}

	public void Cleanup()
	{
		// Empties the lists but keeps the three keys and both max counts.
		foreach (List<PlayerBase> list in lists.Values)
			list.Clear();
	}

	/// <summary>
	/// A copy holding the same cards in the same places.
	/// </summary>
	public Roster Clone()
	{
		// Only the lists are new; both rosters hold the same card objects, so a change to a card
		// shows in both.
		Roster roster = new Roster();
		roster.invenMaxCount = invenMaxCount;
		roster.storageMaxCount = storageMaxCount;
		foreach (KeyValuePair<RosterType, List<PlayerBase>> pair in lists)
			roster.lists[pair.Key].AddRange(pair.Value);
		return roster;
	}

	#region Add & Remove
	public void AddCard(PlayerBase pBase, RosterType type)
	{
		// Ignores null, so a move whose removal found nothing changes nothing. Duplicates are not
		// checked, so adding a card twice lists it twice.
		if (null == pBase)
			return;
		pBase.rosterNO = (int)type;
		lists[type].Add(pBase);
	}

	public PlayerBase BuildToInven(int cardUID, int cardTID)
	{
		PlayerBase pBase = PlayerFactory.BuildNewCard(cardUID, cardTID);
		// A null card is not added, since AddCard skips it, and null goes back to the caller.
		AddCard(pBase, RosterType.Inven);
		return pBase;
	}

	public PlayerBase BuildToStorage(int cardUID, int cardTID)
	{
		PlayerBase pBase = PlayerFactory.BuildNewCard(cardUID, cardTID);
		AddCard(pBase, RosterType.Storage);
		return pBase;
	}

	public PlayerBase BuildToLineup(int cardUID, int cardTID, int slotIndex, PlayerPosition position)
	{
		PlayerBase pBase = PlayerFactory.BuildNewCard(cardUID, cardTID);
		if (null != pBase)
		{
			// Slot and position are set only on a built card, before it joins the lineup.
			pBase.SetIndex(slotIndex);
			pBase.SetPosition(position);
			AddCard(pBase, RosterType.Lineup);
		}
		return pBase;
	}

	public PlayerBase RemoveCard(int cardUID)
	{
		PlayerBase pBase = FindCard(cardUID);
		if (null != pBase)
			lists[(RosterType)pBase.rosterNO].Remove(pBase);
		return pBase;
	}

	public PlayerBase RemoveCard(int cardUID, RosterType type)
	{
		PlayerBase pBase = FindCard(cardUID, type);
		if (null != pBase)
			lists[type].Remove(pBase);
		return pBase;
	}
	#endregion

	#region Find
	public PlayerBase FindCard(int cardUID)
	{
		// Returns the first hit in the dictionary's enumeration order.
		foreach (List<PlayerBase> list in lists.Values)
		{
			PlayerBase pBase = list.Find(a => a.cardUID == cardUID);
			if (null != pBase)
				return pBase;
		}
		return null;
	}

	public PlayerBase FindCardByTID(int cardTID)
	{
		foreach (List<PlayerBase> list in lists.Values)
		{
			// Several cards can share a card TID, so this returns whichever match the search meets
			// first.
			PlayerBase pBase = list.Find(a => a.cardTID == cardTID);
			if (null != pBase)
				return pBase;
		}
		return null;
	}

	public PlayerBase FindCard(int cardUID, RosterType type)
	{
		List<PlayerBase> list;
		return lists.TryGetValue(type, out list) ? list.Find(a => a.cardUID == cardUID) : null;
	}

	/// <summary>
	/// The lineup card in this pitching (or batting) order.
	/// </summary>
	public PlayerBase FindCardByLineupIndex(int index, bool isPitcher)
	{
		// isPitcher picks which index is compared. The result is the first match, or null.
		return lists[RosterType.Lineup].Find(a => (isPitcher ? a.pitcherIndex : a.batterIndex) == index);
	}

	/// <summary>
	/// Whether a card of this player already sits in that part of the roster.
	/// </summary>
	public bool IsDuplicate(RosterType type, int playerTID)
	{
		// Matches on playerTID, not cardTID, so two different cards of the same player count as
		// duplicates.
		return null != lists[type].Find(a => a.playerTID == playerTID);
	}

	/// <summary>
	/// Whether a card of this player already sits in the lineup or in storage.
	/// </summary>
	public bool IsDuplicate(int playerTID)
	{
		// The inventory is left out, so a player held only in the inventory is not a duplicate.
		return IsDuplicate(RosterType.Lineup, playerTID) || IsDuplicate(RosterType.Storage, playerTID);
	}
	#endregion

	#region Lists
	public List<PlayerBase> GetPlayers()
	{
		// Gathers all three parts into one new list; the cards themselves are shared.
		List<PlayerBase> result = new List<PlayerBase>();
		foreach (List<PlayerBase> list in lists.Values)
			result.AddRange(list);
		return result;
	}

	public List<PlayerBase> GetPlayers(RosterType type)
	{
		// Returns a copy of the list, so callers can change it without touching the roster.
		return new List<PlayerBase>(lists[type]);
	}

	public List<PlayerBase> GetMainRosterPlayers() { return GetPlayers(RosterType.Lineup); }
	public List<PlayerBase> GetMainRosterBatters() { return lists[RosterType.Lineup].FindAll(a => !a.isPitcher); }
	public List<PlayerBase> GetMainRosterPitchers() { return lists[RosterType.Lineup].FindAll(a => a.isPitcher); }
	public List<PlayerBase> GetInvenPlayers() { return GetPlayers(RosterType.Inven); }
	public List<PlayerBase> GetInvenBatters() { return lists[RosterType.Inven].FindAll(a => !a.isPitcher); }
	public List<PlayerBase> GetInvenPitchers() { return lists[RosterType.Inven].FindAll(a => a.isPitcher); }
	public List<PlayerBase> GetSubRosterBatters() { return lists[RosterType.Storage].FindAll(a => !a.isPitcher); }
	public List<PlayerBase> GetSubRosterPitchers() { return lists[RosterType.Storage].FindAll(a => a.isPitcher); }
	#endregion

	#region Move
	/// <summary>
	/// Every lineup and storage card goes back to the inventory.
	/// </summary>
	public void MoveInvenAll()
	{
		foreach (RosterType type in new RosterType[] { RosterType.Lineup, RosterType.Storage })
		{
			// AddCard sets rosterNO to Inven and appends. The source list is cleared only after
			// the loop, because changing a list during foreach throws.
			foreach (PlayerBase pBase in lists[type])
				AddCard(pBase, RosterType.Inven);
			lists[type].Clear();
		}
	}

	public PlayerBase MoveInvenToLineup(int cardUID, int slotIndex, PlayerPosition position)
	{
		// A card not in the inventory gives null, and nothing changes.
		PlayerBase pBase = Move(cardUID, RosterType.Inven, RosterType.Lineup);
		if (null != pBase)
		{
			pBase.SetIndex(slotIndex);
			pBase.SetPosition(position);
		}
		return pBase;
	}

	public PlayerBase MoveStorageToLineup(int cardUID, int slotIndex, PlayerPosition position)
	{
		PlayerBase pBase = Move(cardUID, RosterType.Storage, RosterType.Lineup);
		if (null != pBase)
		{
			pBase.SetIndex(slotIndex);
			pBase.SetPosition(position);
		}
		return pBase;
	}

	public PlayerBase MoveInvenToStorage(int cardUID)
	{
		return Move(cardUID, RosterType.Inven, RosterType.Storage);
	}

	public PlayerBase MoveStorageToInven(int cardUID)
	{
		return Move(cardUID, RosterType.Storage, RosterType.Inven);
	}

	PlayerBase Move(int cardUID, RosterType from, RosterType to)
	{
		// RemoveCard gives null when the card is not in the from list; AddCard then ignores it, so
		// a failed move leaves everything unchanged.
		PlayerBase pBase = RemoveCard(cardUID, from);
		AddCard(pBase, to);
		return pBase;
	}

	/// <summary>
	/// The two cards trade places: roster part, slot and position.
	/// </summary>
	public bool SwapPlayer(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		PlayerBase src = FindCard(srcUID, srcRoster);
		PlayerBase dst = FindCard(dstUID, dstRoster);
		if (null == src || null == dst)
			return false;

		List<PlayerBase> srcList = lists[srcRoster];
		List<PlayerBase> dstList = lists[dstRoster];
		// Each card is written into the other's list index, so both take over the other's place in
		// the list. When both cards are in the same list, this just swaps their places.
		int srcIndex = srcList.IndexOf(src), dstIndex = dstList.IndexOf(dst);
		srcList[srcIndex] = dst;
		dstList[dstIndex] = src;
		src.rosterNO = (int)dstRoster;
		dst.rosterNO = (int)srcRoster;

		// Held in a local because SetIndex overwrites the first card's value before the second
		// card reads it.
		int slotIndex = src.slotIndex;
		src.SetIndex(dst.slotIndex);
		dst.SetIndex(slotIndex);
		PlayerPosition position = src.position;
		src.SetPosition(dst.position);
		dst.SetPosition(position);
		return true;
	}

	/// <summary>
	/// SwapPlayer for cards named by card TID, as the championship replies name them.
	/// </summary>
	public bool SwapPlayerByTID(int srcTID, RosterType srcRoster, int dstTID, RosterType dstRoster)
	{
		// Searches only the named parts and takes the first card with each TID, then swaps by the
		// UIDs found.
		PlayerBase src = lists[srcRoster].Find(a => a.cardTID == srcTID);
		PlayerBase dst = lists[dstRoster].Find(a => a.cardTID == dstTID);
		return null != src && null != dst && SwapPlayer(src.cardUID, srcRoster, dst.cardUID, dstRoster);
	}

	/// <summary>
	/// Two lineup cards trade fielding positions.
	/// </summary>
	public bool SwapPosition(int srcUID, int dstUID)
	{
		// Only lineup cards are found; a card anywhere else makes this return false.
		return SwapPosition(FindCard(srcUID, RosterType.Lineup), FindCard(dstUID, RosterType.Lineup));
	}

	public bool SwapPositionByTID(int srcTID, int dstTID)
	{
		List<PlayerBase> lineup = lists[RosterType.Lineup];
		return SwapPosition(lineup.Find(a => a.cardTID == srcTID), lineup.Find(a => a.cardTID == dstTID));
	}

	bool SwapPosition(PlayerBase src, PlayerBase dst)
	{
		if (null == src || null == dst)
			return false;

		// Only positions move. Slots, lists and rosterNO stay as they are.
		PlayerPosition position = src.position;
		src.SetPosition(dst.position);
		dst.SetPosition(position);
		return true;
	}
	#endregion
}
