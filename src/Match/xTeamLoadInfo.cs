using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// One side of a match in progress as the server keeps it: the runs by inning, the players and
	/// changes made, the records so far, and where the batting order and the pitcher stand.
	/// </summary>
	public class xTeamLoadInfo
	{
		public int teamTID;
		public int userID;
		public string teamName = string.Empty;
		public int userEmblemTID;
		public bool isUserTeam;
		public int pitchCount;
		public int batterIndex;
		public int holdCondition;
		public List<xInningScore> inningScore = new List<xInningScore>();
		public List<xPlayerData> players = new List<xPlayerData>();
		public List<xChangeData> changeDatas = new List<xChangeData>();
		public List<xPlayerRecord> pitcherRecords = new List<xPlayerRecord>();
		public List<xPlayerRecord> batterRecords = new List<xPlayerRecord>();
		public List<xStreakRecord> streakRecords = new List<xStreakRecord>();
		public List<IRecord> seasonRecords = new List<IRecord>();

		public int score
		{
			get
			{
				int sum = 0;
				foreach (xInningScore value in inningScore)
					sum += value.score;
				return sum;
			}
		}

		public void Clear()
		{
			inningScore.Clear();
			players.Clear();
			changeDatas.Clear();
			pitcherRecords.Clear();
			batterRecords.Clear();
			streakRecords.Clear();
			seasonRecords.Clear();
			pitchCount = 0;
			batterIndex = 0;
			holdCondition = 0;
		}
	}
}
