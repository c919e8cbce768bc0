using LeagueSeason;

/// <summary>
/// The league mode's data: the user's league (type, level, team), its season with the teams and
/// the match data of a league game, and how far loading, creating and the season have come.
/// </summary>
public class LeagueManager
{
	/// <summary>
	/// The league the user started: its type, level and the team the user runs.
	/// </summary>
	public class LeagueInfo
	{
		public League.LeagueType leagueType { get; private set; }
		public int leagueLevel { get; private set; }
		public int leagueTeamTID { get; private set; }

		public LeagueInfo()
		{
			leagueType = League.LeagueType.None;
		}

		public void SetLeagueType(League.LeagueType leagueType)
		{
			this.leagueType = leagueType;
		}

		public void SetLeagueLevel(int leagueLevel)
		{
			this.leagueLevel = leagueLevel;
		}

		public void SetLeagueTeam(int leagueTeamTID)
		{
			this.leagueTeamTID = leagueTeamTID;
		}
	}

	public LeagueManager()
	{
		scheduleMgr = new ScheduleManager(Match.GameMode.League);
		leagueInfo = new LeagueInfo();
	}

	public ScheduleManager scheduleMgr { get; private set; }
	public TeamManager teamMgr { get { return scheduleMgr.teamMgr; } }
	public LeagueInfo leagueInfo { get; private set; }

	public League.LoadState loadState { get; private set; }
	public League.CreateState createState { get; private set; }
	public ProgressState leagueState { get; private set; }

	/// <summary>
	/// The user's team, known from the league info before the teams are built.
	/// </summary>
	public int userTeamTID { get { return leagueInfo.leagueTeamTID; } }

	public void OnLoadState(League.LoadState loadState)
	{
		this.loadState = loadState;
	}

	public void OnCreateState(League.CreateState createState)
	{
		this.createState = createState;
	}

	public void OnState(ProgressState leagueState)
	{
		this.leagueState = leagueState;
	}

	public void OnMatchState(MatchState matchState)
	{
		scheduleMgr.OnMatchState(matchState);
	}

	/// <summary>
	/// Forgets the league: its season, teams and info.
	/// </summary>
	public void CleanUp()
	{
		scheduleMgr.Clear();
		leagueInfo = new LeagueInfo();

		loadState = League.LoadState.BaseInfo;
		leagueState = ProgressState.None;
	}

	/// <summary>
	/// The play type on the wire: 0 is None, then Play, View, Highlight, Quick... in enum order.
	/// </summary>
	public static byte ConvertPlayTypeToByte(Match.PlayType playType)
	{
		return (byte)(playType - Match.PlayType.None);
	}

	public static Match.PlayType ConvertByteToPlayType(byte playType)
	{
		return Match.PlayType.None + playType;
	}
}
