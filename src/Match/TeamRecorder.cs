namespace Match
{
	/// <summary>
	/// The records of one side in the match. A player's record starts with his first appearance,
	/// which counts his game; every count also goes to the keeper's records of the turn.
	/// </summary>
	public class TeamRecorder
	{
		public TeamRecorder(Team team, GameKeeper keeper)
		{
			this.team = team;
			this.keeper = keeper;
			record = new TeamRecord(team.teamInfo.userCode, team.teamInfo.teamTID, team.isMyTeam);
		}

		Team team;
		GameKeeper keeper;
		TeamRecord record;

		/// <summary>
		/// Times the side used its hold (a runner held on base) in the match.
		/// </summary>
		public int holdCondition { get; set; }

		public TeamRecord GetTeamRecord()
		{
			return record;
		}

		BatterRecord GetBatter(Player player)
		{
			BatterRecord rec = record.MakeBatterRecord(player.cardUID, player.cardTID, team.teamInfo.teamTID);
			if (0 == rec.GetRecord(BatterRecord.Type.Game))
			{
				// The record page lists him at the position he plays in this match.
				rec.SetBaseInfo((int)player.playerBase.batterPosition);
				AddBatter(rec, player, BatterRecord.Type.Game, 1);
			}
			return rec;
		}

		PitcherRecord GetPitcher(Player player)
		{
			PitcherRecord rec = record.MakePitcherRecord(player.cardUID, player.cardTID, team.teamInfo.teamTID);
			if (0 == rec.GetRecord(PitcherRecord.Type.Game))
			{
				rec.SetBaseInfo((int)player.playerBase.mainPosition);
				AddPitcher(rec, player, PitcherRecord.Type.Game, 1);
			}
			return rec;
		}

		void AddBatter(BatterRecord rec, Player player, BatterRecord.Type type, int value)
		{
			rec.AddRecord(type, value);
			keeper.AddRecord(team.fieldType, false, player.cardTID, (int)type, value);
		}

		void AddPitcher(PitcherRecord rec, Player player, PitcherRecord.Type type, int value)
		{
			rec.AddRecord(type, value);
			keeper.AddRecord(team.fieldType, true, player.cardTID, (int)type, value);
		}

		public void AddBatter(Player player, BatterRecord.Type type, int value)
		{
			if (null == player || value <= 0)
				return;
			AddBatter(GetBatter(player), player, type, value);
		}

		public void AddPitcher(Player player, PitcherRecord.Type type, int value)
		{
			if (null == player || value <= 0)
				return;
			AddPitcher(GetPitcher(player), player, type, value);
		}

		public void SetPitcher(Player player, PitcherRecord.Type type, int value)
		{
			if (null == player)
				return;
			// The keeper's records take the change, as they take the other counts.
			AddPitcher(player, type, value - GetPitcher(player).GetRecord(type));
		}
	}
}
