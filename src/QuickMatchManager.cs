using System;
using System.Collections.Generic;
using QuickMatch;

/// <summary>
/// The quick match as the lobby and the protocol see it: the user's play pattern and records by
/// mode, the matching status, and shortcuts to the match set up in DataCenter's quick match data.
/// </summary>
public class QuickMatchManager : Singleton<QuickMatchManager>
{
	public enum Status
	{
		None = 0,
		Match,
	}

	public QuickMatchManager()
	{
		data = new QuickMatchData();
	}

	QuickMatchData data;

	DataCenter.QuickMatchManagerX mgrX { get { return DataCenter.Inst.quickMatchMgr; } }

	public Status status { get; private set; }
	public QuickMatchScene.Status sceneStatus { get; private set; }
	public State state { get; set; }
	public Match.MatchStatus matchStatus { get; set; }

	public Match.DataManager matchDataMgr { get { return mgrX.matchInfo.matchDataMgr; } }

	public Team myTeam { get { return mgrX.myTeam; } }
	public Team HomeTeam { get { return mgrX.homeTeam; } }
	public Team AwayTeam { get { return mgrX.awayTeam; } }

	public int MyTeamTID
	{
		get { return mgrX.myTeam.teamTID; }
		set { mgrX.matchInfo.SetTeam(value, mgrX.myTeam); }
	}

	public int OpponentTeamTID
	{
		get { return mgrX.opTeam.teamTID; }
		set { mgrX.matchInfo.SetTeam(value, mgrX.opTeam); }
	}

	/// <summary>
	/// Sets the user's side; the opponent takes the other.
	/// </summary>
	public FieldType MyTeamField
	{
		get { return mgrX.myTeam.fieldType; }
		set
		{
			mgrX.myTeam.fieldType = value;
			mgrX.opTeam.fieldType = (value == FieldType.Home) ? FieldType.Away : FieldType.Home;
		}
	}

	public bool isMyReady
	{
		get { return mgrX.isMyTeamReady; }
		set { SetReady(mgrX.myTeam, value); }
	}

	public bool isOpponentReady
	{
		get { return mgrX.opTeam.isHome ? mgrX.prepareInfo.isHomeReady : mgrX.prepareInfo.isAwayReady; }
		set { SetReady(mgrX.opTeam, value); }
	}

	void SetReady(Team team, bool value)
	{
		if (team.isHome)
			mgrX.prepareInfo.isHomeReady = value;
		else
			mgrX.prepareInfo.isAwayReady = value;
	}

	public PlayRuleType PlayRuleType { get { return mgrX.matchInfo.playRuleType; } }
	public int StadiumTID { get { return mgrX.matchInfo.prevStadiumID; } }
	public int WeatherTID { get { return mgrX.matchInfo.weatherTID; } }
	public int TimeTID { get { return mgrX.matchInfo.timeTID; } }

	public DateTime rosterUpdateTime { get { return mgrX.rosterUpdateTime; } }

	/// <summary>
	/// The user's records by mode as the record answer gave them; a mode it gave none for has an
	/// empty record.
	/// </summary>
	public PitcherRecord[] userPitcherRecord { get { return WithEmpty(mgrX.recordInfo.pitcherRecord, data.userPitcherRecord); } }
	public BatterRecord[] userBatterRecord { get { return WithEmpty(mgrX.recordInfo.batterRecord, data.userBatterRecord); } }

	static T[] WithEmpty<T>(T[] records, T[] empty) where T : class
	{
		for (int i = 0; i < records.Length; ++i)
		{
			if (null == records[i])
				records[i] = empty[i];
		}
		return records;
	}

	/// <summary>
	/// Leaving a scene's flow ends matching as well.
	/// </summary>
	public void SetStatus(QuickMatchScene.Status value)
	{
		sceneStatus = value;
		status = (value == QuickMatchScene.Status.None) ? Status.None : Status.Match;
	}

	/// <summary>
	/// The team of either side with the team TID, null when neither has it.
	/// </summary>
	public Team GetTeam(int teamTID)
	{
		if (mgrX.awayTeam.teamTID == teamTID)
			return mgrX.awayTeam;
		if (mgrX.homeTeam.teamTID == teamTID)
			return mgrX.homeTeam;
		return null;
	}

	public void SetRosterUpdateTime(DateTime date)
	{
		mgrX.SetRosterUpdateTime(date);
	}

	#region Bookmark
	public bool AddBookmarkID(int teamTID)
	{
		return mgrX.bookmarkInfo.AddBookmarkID(teamTID);
	}

	public void DelBookmarkID(int teamTID)
	{
		mgrX.bookmarkInfo.DelBookmarkID(teamTID);
	}

	public void ClearBookmarkTeam()
	{
		mgrX.bookmarkInfo.ClearBookmarkTeam();
	}

	public void SetBookmarkTeamTID(int index, int teamTID)
	{
		mgrX.bookmarkInfo.SetBookmarkTeamTID(index, teamTID);
	}
	#endregion

	#region Record
	public void ClearMatchHistory()
	{
		mgrX.recordInfo.ClearMatchHistory();
	}

	public void AddPlayerPitcherRecord(int cardTID, int[] values)
	{
		PitcherRecord record = new PitcherRecord(0, cardTID, 0);
		for (int i = 0; i < values.Length && i < record.record.Length; ++i)
			record[i] = values[i];
		data.pitcherRecord.Add(record);
	}

	public void AddPlayerBatterRecord(int cardTID, int[] values)
	{
		BatterRecord record = new BatterRecord(0, cardTID, 0);
		for (int i = 0; i < values.Length && i < record.record.Length; ++i)
			record[i] = values[i];
		data.batterRecord.Add(record);
	}

	/// <summary>
	/// Share of the user's batted balls (or of those hit off his pitchers) to a direction.
	/// </summary>
	public float GetDirectionHitBall(QuickMatchMode mode, bool isPitcher, int direction)
	{
		return data.userPlayPattern[(int)mode].GetDirectionRatio(isPitcher, direction);
	}

	public void GetHotColdRatio(QuickMatchMode mode, bool isPitcher, ref float[] ratio)
	{
		data.userPlayPattern[(int)mode].GetHotColdRatio(isPitcher, null, ref ratio);
	}

	public void GetHotColdRatio(QuickMatchMode mode, bool isPitcher, bool isLeft, ref float[] ratio)
	{
		data.userPlayPattern[(int)mode].GetHotColdRatio(isPitcher, isLeft, ref ratio);
	}
	#endregion

	/// <summary>
	/// The friend room's settings changed: the play type (QuickMatchPlayTypeOption TID the room's
	/// inning count gives) and the stadium, weather and time options.
	/// </summary>
	public void RefreshMatchRoomInfo(int playTypeTID, int stadiumTID, int weatherTID, int timeTID)
	{
		MatchInfo matchInfo = mgrX.matchInfo;
		matchInfo.SetPlayType(playTypeTID);
		matchInfo.SetStadium(stadiumTID);
		matchInfo.SetWeather(weatherTID);
		matchInfo.SetTime(timeTID);
	}
}
