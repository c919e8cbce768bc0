namespace Match
{
	/// <summary>
	/// Finds the players on the field by role: the fielders (1 pitcher to 9 right field) of the
	/// defense, the batter and the runners of the attack.
	/// </summary>
	public class PlayerManager
	{
		public PlayerManager(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;

		public Player batter { get { return GetPlayer(E_PLAYER_POSITION.ePP_BATTER); } }

		static readonly PlayerPosition[] fielderPositions =
		{
			PlayerPosition.Max,
			PlayerPosition.SP, PlayerPosition.C, PlayerPosition.FB, PlayerPosition.SB, PlayerPosition.TB,
			PlayerPosition.SS, PlayerPosition.LF, PlayerPosition.CF, PlayerPosition.RF,
		};

		public Player GetPlayer(E_PLAYER_POSITION role)
		{
			int value = (int)role;
			if (1 == value)
				return gameMgr.defenseTeam.pitcher;

			if (1 < value && value < fielderPositions.Length)
			{
				foreach (Player player in gameMgr.defenseTeam.batters)
				{
					if (null != player && player.playerBase.batterPosition == fielderPositions[value])
						return player;
				}
				return null;
			}

			RunnerAI runner = gameMgr.runnerAIMgr.GetRunner(role);
			return (null != runner) ? runner.player : null;
		}

		/// <summary>
		/// Puts the player of the attack at the role's place (the box or a base) and hands him to
		/// the runners.
		/// </summary>
		public void PutRunner(Player player, E_PLAYER_POSITION role)
		{
			BaseType onBase = (BaseType)((int)role - (int)E_PLAYER_POSITION.ePP_BATTER);

			gameMgr.runnerAIMgr.DestroyRunner(role);
			player.playerRole = role;
			player.SetActive(true);
			player.aiRunner.Start(onBase);
			ResetPosition(player);
			gameMgr.runnerAIMgr.SetRunner(player);
		}

		/// <summary>
		/// A runner for the role from the attack's batting order: order is the batting order index.
		/// </summary>
		public void SetRunner(E_PLAYER_POSITION role, int order)
		{
			Player[] batters = gameMgr.attackTeam.batters;
			if (order < 0 || batters.Length <= order || null == batters[order])
				return;

			PutRunner(batters[order], role);
		}

		public void ResetPosition(Player player)
		{
			player.model.SetPosition(MatchUtility.GetDefaultPosition(player.playerRole, player.isLeftHand), false, true);
		}

		/// <summary>
		/// The cards on first, second and third, 0 for an empty base.
		/// </summary>
		public int[] GetRunnerTIDs()
		{
			int[] tids = new int[3];
			for (int i = 0; i < tids.Length; ++i)
			{
				Player runner = GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B + i);
				tids[i] = (null != runner) ? runner.cardTID : 0;
			}
			return tids;
		}
	}
}
