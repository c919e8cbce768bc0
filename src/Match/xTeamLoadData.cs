using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// One side of a match as loaded: who plays it and its players.
	/// </summary>
	public class xTeamLoadData
	{
		public int userID;
		public string teamName = string.Empty;
		public int teamTID;
		public int teamUniformTID;
		public int emblemTID;
		public int countryCode;
		public bool isUserTeam;
		public int starter;
		public List<xPlayerData> players = new List<xPlayerData>();
		public List<IRecord> batterRecords = new List<IRecord>();
		public List<IRecord> pitcherRecords = new List<IRecord>();
	}
}
