using System.Collections.Generic;

/// <summary>
/// Builds the rosters of the computer's teams from the preset team lineups.
/// </summary>
public static class RosterFactory
{
	/// <summary>
	/// Fills the roster (made when null) with the lineup of a preset team; false when the team has
	/// no lineup.
	/// </summary>
	public static bool BuildRoster_QuickMatch(ref Roster roster, int teamTID)
	{
		if (null == roster)
			roster = new Roster();
		else
			roster.Cleanup();

		List<QuickMatchTeamLineupData> lineup = QuickMatchTeamLineupTBL.GetData(teamTID);
		foreach (QuickMatchTeamLineupData data in lineup)
		{
			PlayerBase pBase = roster.BuildToLineup(data.cardTID, data.cardTID, data.slotIndex, data.position);
			if (null == pBase)
				continue;

			bool isPitcher = data.position <= PlayerPosition.CP;
			pBase.SetLineup(data.batterIndex, isPitcher ? PlayerPosition.Max : data.position, data.pitcherIndex, isPitcher ? data.position : PlayerPosition.Max);
		}
		return 0 < lineup.Count;
	}

	/// <summary>
	/// A season opponent plays with its team's preset lineup at every season level.
	/// </summary>
	public static Roster BuildRoster_MyClubSeasonAITeam(int level, int teamTID)
	{
		Roster roster = null;
		BuildRoster_QuickMatch(ref roster, teamTID);
		return roster;
	}
}
