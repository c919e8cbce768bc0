using System.Collections.Generic;

/// <summary>
/// A group of lineup places an effect applies to, each a pitcher or batter place by its index.
/// </summary>
public class MyClubLineupDefineData
{
	public class Slot
	{
		public bool isPitcher;
		public int lineupIdx;
	}

	public int TID;
	public int stringID;
	public List<Slot> lineup = new List<Slot>();

	/// <summary>
	/// The card stands in one of the group's places.
	/// </summary>
	public bool IsAdjust(PlayerBase pBase)
	{
		if (null == pBase)
			return false;

		return lineup.Exists(slot => slot.isPitcher
			? (pBase.isPitcher && pBase.pitcherIndex == slot.lineupIdx)
			: (false == pBase.isPitcher && pBase.batterIndex == slot.lineupIdx));
	}
}
