using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// A side of the match: its nine batters in order, its pitchers, the pitcher on the mound and
	/// who controls it (the user, the AI or the server).
	/// </summary>
	public class Team
	{
		public Team(TeamInfo info)
		{
			teamInfo = info;
			controlType = info.isUserTeam ? ControlType.Player : ControlType.AI;

			players = new List<Player>();
			foreach (PlayerBase pBase in info.GetLineupBatters())
			{
				if (null != pBase)
					players.Add(new Player(this, pBase));
			}
			batters = players.ToArray();

			List<Player> pitcherList = new List<Player>();
			foreach (PlayerBase pBase in info.GetLineupPitchers())
			{
				if (null == pBase)
					continue;

				// A two-way card in the batting order is the same player on the mound.
				Player player = GetPlayer(pBase.cardTID);
				if (null == player)
				{
					player = new Player(this, pBase);
					players.Add(player);
				}
				pitcherList.Add(player);
			}
			pitchers = pitcherList.ToArray();

			PlayerBase starter = info.startPitcher;
			pitcher = (null != starter) ? GetPlayer(starter.cardTID) : null;
			if (null == pitcher && 0 < pitchers.Length)
				pitcher = pitchers[0];

			curBattingOrder = 0;
		}

		public TeamInfo teamInfo { get; private set; }
		public FieldType fieldType { get { return teamInfo.fieldType; } }
		public bool isMyTeam { get { return teamInfo.isUserTeam; } }
		public bool isHome { get { return teamInfo.fieldType == FieldType.Home; } }

		public ControlType controlType { get; set; }
		public bool isControl { get { return controlType == ControlType.Player; } }
		public bool isAI { get { return controlType == ControlType.AI; } }
		/// <summary>
		/// The status the side's user reports in an online match; Disconnect (none) for a side
		/// this device plays for the computer.
		/// </summary>
		public MatchPlayerStatus matchPlayerState { get; set; }

		public List<Player> players { get; private set; }
		public Player[] batters { get; private set; }
		public Player[] pitchers { get; private set; }
		public Player pitcher { get; set; }

		public int curBattingOrder { get; private set; }
		public Player curBatter { get { return (0 < batters.Length) ? batters[curBattingOrder % batters.Length] : null; } }

		public Player GetPlayer(int cardTID)
		{
			return players.Find(p => p.cardTID == cardTID);
		}

		public void SetBattingOrder(int order)
		{
			curBattingOrder = (0 < batters.Length) ? (order % batters.Length) : 0;
		}

		public void NextBatter()
		{
			SetBattingOrder(curBattingOrder + 1);
		}

		/// <summary>
		/// Puts the card coming in where the card going out played, in the batting order or on
		/// the mound. Returns the player coming in, null when either card is not in the team.
		/// </summary>
		public Player Change(int inCardTID, int outCardTID)
		{
			Player outPlayer = GetPlayer(outCardTID);
			if (null == outPlayer)
				return null;

			Player inPlayer = GetPlayer(inCardTID);
			if (null == inPlayer)
			{
				PlayerBase pBase = teamInfo.FindPlayer(inCardTID);
				if (null == pBase)
					return null;
				inPlayer = new Player(this, pBase);
				players.Add(inPlayer);
			}

			for (int i = 0; i < batters.Length; ++i)
			{
				if (batters[i] == outPlayer)
					batters[i] = inPlayer;
			}
			if (pitcher == outPlayer)
				pitcher = inPlayer;

			return inPlayer;
		}

		public void Destroy()
		{
			foreach (Player player in players)
				player.Destroy();
			players.Clear();
		}
	}
}
