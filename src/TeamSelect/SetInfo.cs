using System.Collections.Generic;

namespace TeamSelect
{
	/// <summary>
	/// What a team picker shows: its teams, the team it starts on and the team chosen.
	/// </summary>
	public class SetInfo
	{
		public List<TeamBase> lstTeams = new List<TeamBase>();
		public TeamBase startTeam = new TeamBase();
		public TeamBase selectedTeam = new TeamBase();

		public void Reset()
		{
			lstTeams.Clear();
			startTeam.Reset();
			selectedTeam.Reset();
		}
	}
}
