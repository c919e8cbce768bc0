using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// A side of a match as set up before it starts: who plays it, its uniform and its players with
	/// their lineup slots. starter is the pitcher index of the starting pitcher.
	/// </summary>
	public class TeamInfo
	{
		public TeamInfo(FieldType fieldType)
		{
			this.fieldType = fieldType;
			teamName = string.Empty;
			players = new PlayerBase[0];
		}

		public FieldType fieldType;
		public int teamTID;
		public int teamGroupTID;
		public string teamName;
		public int teamUniformTID;
		public int awayUniformTID;
		public int homeUniformTID;
		public int userCode;
		public int userEmblemTID;
		public bool myTeam;
		public int starter;
		public int pitchCount;
		public PlayerBase[] players;

		public bool isUserTeam { get { return myTeam; } }

		public PlayerBase startPitcher
		{
			get
			{
				PlayerBase first = null;
				foreach (PlayerBase player in players)
				{
					if (null == player || player.pitcherIndex < 0)
						continue;
					if (player.pitcherIndex == starter)
						return player;
					if (null == first || player.pitcherIndex < first.pitcherIndex)
						first = player;
				}
				return first;
			}
		}

		public PlayerBase FindPlayer(int cardTID)
		{
			foreach (PlayerBase player in players)
			{
				if (null != player && player.cardTID == cardTID)
					return player;
			}
			return null;
		}

		/// <summary>
		/// The nine batters in batting order; a slot nobody fills stays null.
		/// </summary>
		public PlayerBase[] GetLineupBatters()
		{
			PlayerBase[] batters = new PlayerBase[9];
			foreach (PlayerBase player in players)
			{
				if (null == player)
					continue;
				if (0 <= player.batterIndex && player.batterIndex < batters.Length)
					batters[player.batterIndex] = player;
			}
			return batters;
		}

		/// <summary>
		/// The pitchers in pitcher order, starters first.
		/// </summary>
		public PlayerBase[] GetLineupPitchers()
		{
			List<PlayerBase> pitchers = new List<PlayerBase>();
			foreach (PlayerBase player in players)
			{
				if (null != player && 0 <= player.pitcherIndex)
					pitchers.Add(player);
			}
			pitchers.Sort((l, r) => l.pitcherIndex.CompareTo(r.pitcherIndex));
			return pitchers.ToArray();
		}

		/// <summary>
		/// The sum of the lineup's overall ratings: the nine batters in the order (true) or the
		/// pitchers of the staff (false).
		/// </summary>
		public int GetLineupTotalOverall(bool isBatter)
		{
			int total = 0;
			PlayerBase[] lineup = isBatter ? GetLineupBatters() : GetLineupPitchers();
			foreach (PlayerBase player in lineup)
			{
				if (null != player)
					total += player.overall;
			}
			return total;
		}
	}
}
