/*
 * Every mode's builder goes through BuildTeam. BuildTeam fills a TeamInfo from the given side,
 * owner and lineup, takes the team's default uniform from TeamListTBL, and adds the team to the
 * DataManager's team manager. The quick match and tutorial builders then apply their own uniform
 * and set a pitch count. The tutorial builder first makes its players from a quick match roster of
 * lineupTID. The challenge and my-club builders return BuildTeam's result as it is, and the
 * my-club one always passes emblem 0.
 */
using System.Collections.Generic;
using Match;

/// <summary>
/// Builds the match teams of each mode into a match's DataManager: one side from the players of a
/// lineup, with who plays it.
/// </summary>
public static class TeamFactory
{
	static TeamInfo BuildTeam(DataManager dataMgr, List<PlayerBase> players, FieldType fieldType, int teamTID, int accountID, string name, int emblemTID, int starter, bool isMyTeam)
	{
		TeamInfo teamInfo = new TeamInfo(fieldType);
		teamInfo.teamTID = teamTID;
		teamInfo.userCode = accountID;
		// A null name becomes an empty string, so teamName is never null.
		teamInfo.teamName = (null != name) ? name : string.Empty;
		teamInfo.userEmblemTID = emblemTID;
		teamInfo.starter = starter;
		teamInfo.myTeam = isMyTeam;
		teamInfo.teamGroupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(teamTID);
		// A null player list becomes an empty array, so players is never null.
		teamInfo.players = (null != players) ? players.ToArray() : new PlayerBase[0];

		TeamListData teamData = TeamListTBL.GetData(teamTID);
		// When the team has no TeamList row, the uniform fields keep whatever TeamInfo's
		// constructor gave them.
		if (null != teamData)
			SetUniform(teamInfo, teamData.teamUniform);

		dataMgr.teamMgr.AddTeam(teamInfo);
		return teamInfo;
	}

	static void SetUniform(TeamInfo teamInfo, int uniformTID)
	{
		UniformListData uniform = UniformListTBL.GetData(uniformTID);
		if (null == uniform)
			return;

		teamInfo.teamUniformTID = uniform.TID;
		teamInfo.awayUniformTID = uniform.awayTID;
		teamInfo.homeUniformTID = uniform.homeTID;
	}

	public static TeamInfo BuildQuickMatchTeam(DataManager dataMgr, List<PlayerBase> players, int accountID, FieldType fieldType, int teamTID, int emblemTID, int uniformTID, int starter, int pitchCount, string name, bool isMyTeam)
	{
		TeamInfo teamInfo = BuildTeam(dataMgr, players, fieldType, teamTID, accountID, name, emblemTID, starter, isMyTeam);
		// The given uniform replaces the team default only when UniformListTBL has it; otherwise
		// the default stays.
		SetUniform(teamInfo, uniformTID);
		teamInfo.pitchCount = pitchCount;
		return teamInfo;
	}

	/// <summary>
	/// The tutorial teams come from the quick match lineup of lineupTID.
	/// </summary>
	public static TeamInfo BuildTutorialTeam(DataManager dataMgr, int teamTID, FieldType fieldType, int lineupTID, int accountID, int uniformTID, string name, int starter, int pitchCount, bool isMyTeam)
	{
		Roster roster = null;
		// The roster is built through ref and may stay null, which leads to an empty player array.
		RosterFactory.BuildRoster_QuickMatch(ref roster, lineupTID);

		// With no name given, the team's own name is looked up from teamTID.
		string teamName = (null != name) ? name : Manage.Utility.GetTeamName(teamTID);
		// The tutorial team always passes emblem 0.
		TeamInfo teamInfo = BuildTeam(dataMgr, (null != roster) ? roster.GetMainRosterPlayers() : null, fieldType, teamTID, accountID, teamName, 0, starter, isMyTeam);
		SetUniform(teamInfo, uniformTID);
		teamInfo.pitchCount = pitchCount;
		return teamInfo;
	}

	public static TeamInfo BuildChallengeMatchTeam(DataManager dataMgr, List<PlayerBase> players, int accountID, FieldType fieldType, int teamTID, int emblemTID, string name, int starter, bool isMyTeam)
	{
		return BuildTeam(dataMgr, players, fieldType, teamTID, accountID, name, emblemTID, starter, isMyTeam);
	}

	public static TeamInfo BuildMyClubMatchTeam(DataManager dataMgr, List<PlayerBase> players, int accountID, FieldType fieldType, int teamTID, string name, int starter, bool isMyTeam)
	{
		return BuildTeam(dataMgr, players, fieldType, teamTID, accountID, name, 0, starter, isMyTeam);
	}
}
