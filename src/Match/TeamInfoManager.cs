namespace Match
{
	/// <summary>
	/// The two sides of a match by field.
	/// </summary>
	public class TeamInfoManager
	{
		public TeamInfo awayTeam { get; private set; }
		public TeamInfo homeTeam { get; private set; }

		public TeamInfo GetTeam(FieldType fieldType)
		{
			return (fieldType == FieldType.Away) ? awayTeam : homeTeam;
		}

		/// <summary>
		/// Takes the team's field, replacing the team there.
		/// </summary>
		public void AddTeam(TeamInfo team)
		{
			if (null == team)
				return;

			if (team.fieldType == FieldType.Away)
				awayTeam = team;
			else
				homeTeam = team;
		}

		public TeamInfo GetUserTeam()
		{
			if (null != awayTeam && awayTeam.isUserTeam)
				return awayTeam;
			if (null != homeTeam && homeTeam.isUserTeam)
				return homeTeam;
			return null;
		}

		/// <summary>
		/// The side that is not the user's; the away side when neither is.
		/// </summary>
		public TeamInfo GetAITeam()
		{
			if (null != awayTeam && false == awayTeam.isUserTeam)
				return awayTeam;
			if (null != homeTeam && false == homeTeam.isUserTeam)
				return homeTeam;
			return null;
		}

		public void Clear()
		{
			awayTeam = null;
			homeTeam = null;
		}
	}
}
