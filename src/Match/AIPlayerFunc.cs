namespace Match
{
	/// <summary>
	/// The computer's decisions as a manager: when a tired pitcher leaves, and who bats for a
	/// batter.
	/// </summary>
	public class AIPlayerFunc
	{
		public AIPlayerFunc(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;

		/// <summary>
		/// A pitcher past his stamina (60 pitches plus half his stamina stat) makes way for the
		/// next pitcher of the staff who has not pitched; null when he stays in.
		/// </summary>
		public Player CheckPitcherChange()
		{
			Team team = gameMgr.defenseTeam;
			Player pitcher = team.pitcher;
			if (null == pitcher || pitcher.pitchCount < 60 + pitcher.playerAttribute.stamina / 2)
				return null;

			foreach (Player relief in team.pitchers)
			{
				if (relief != pitcher && 0 == relief.pitchCount && false == IsInBattingOrder(team, relief))
					return relief;
			}
			return null;
		}

		/// <summary>
		/// A pitcher due to bat gives way to a bench batter, when the side has one.
		/// </summary>
		public Player CheckBatterChange()
		{
			Team team = gameMgr.attackTeam;
			Player batter = team.curBatter;
			if (null == batter || false == batter.isPitcher)
				return null;

			foreach (Player player in team.players)
			{
				if (false == player.isPitcher && false == IsInBattingOrder(team, player))
					return player;
			}
			return null;
		}

		static bool IsInBattingOrder(Team team, Player player)
		{
			foreach (Player batter in team.batters)
			{
				if (batter == player)
					return true;
			}
			return false;
		}
	}
}
