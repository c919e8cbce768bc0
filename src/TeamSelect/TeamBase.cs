namespace TeamSelect
{
	/// <summary>
	/// A team of a team picker: its team and team group.
	/// </summary>
	public class TeamBase
	{
		public int teamTID;
		public int teamGroupTID;

		public bool isValid { get { return 0 < teamTID; } }

		public void Set(TeamBase data)
		{
			teamTID = data.teamTID;
			teamGroupTID = data.teamGroupTID;
		}

		public void Reset()
		{
			teamTID = 0;
			teamGroupTID = 0;
		}
	}
}
