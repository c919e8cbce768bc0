namespace Match
{
	/// <summary>
	/// Keeps the records of the match for both sides and the pitchers of decision: the winning and
	/// losing pitchers are those in the game when the winning side last took the lead; the save
	/// goes to the pitcher who finished a win by three runs or fewer for someone else.
	/// </summary>
	public class GameRecorder
	{
		public GameRecorder(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;

		public TeamRecorder awayTeam { get; private set; }
		public TeamRecorder homeTeam { get; private set; }

		public int winPitcherUID { get; private set; }
		public int losePitcherUID { get; private set; }
		public int savePitcherUID { get; private set; }

		Player leadPitcher;
		Player trailPitcher;

		public void Initialize()
		{
			awayTeam = new TeamRecorder(gameMgr.awayTeam, gameMgr.gameKeeper);
			homeTeam = new TeamRecorder(gameMgr.homeTeam, gameMgr.gameKeeper);
		}

		public TeamRecorder GetTeam(Team team)
		{
			return (team == gameMgr.awayTeam) ? awayTeam : homeTeam;
		}

		public void SetDecision(int winTID, int loseTID, int saveTID)
		{
			winPitcherUID = winTID;
			losePitcherUID = loseTID;
			savePitcherUID = saveTID;
		}

		/// <summary>
		/// Runs came in: when they put the batting side ahead, its pitcher and the pitcher who gave
		/// them up become the pitchers of decision so far.
		/// </summary>
		public void OnScore(Team attack, Team defense)
		{
			GameScoreboard score = gameMgr.gameInfo.gameScore;
			int attackScore = attack.isHome ? score.homeScore : score.awayScore;
			int defenseScore = attack.isHome ? score.awayScore : score.homeScore;
			if (attackScore <= defenseScore)
				return;

			if (null != leadPitcher && leadPitcher.team == attack)
				return;

			leadPitcher = attack.pitcher;
			trailPitcher = defense.pitcher;
		}

		public void OnGameEnd()
		{
			GameScoreboard score = gameMgr.gameInfo.gameScore;
			if (score.awayScore == score.homeScore || null == leadPitcher)
			{
				SetDecision(0, 0, 0);
				return;
			}

			Team winner = leadPitcher.team;
			int save = 0;
			int margin = System.Math.Abs(score.awayScore - score.homeScore);
			if (winner.pitcher != leadPitcher && margin <= 3)
				save = winner.pitcher.cardTID;

			SetDecision(leadPitcher.cardTID, trailPitcher.cardTID, save);

			TeamRecorder winRecorder = GetTeam(winner);
			TeamRecorder loseRecorder = GetTeam(trailPitcher.team);
			winRecorder.AddPitcher(leadPitcher, PitcherRecord.Type.Win, 1);
			loseRecorder.AddPitcher(trailPitcher, PitcherRecord.Type.Lose, 1);
			if (0 < save)
				winRecorder.AddPitcher(winner.pitcher, PitcherRecord.Type.Save, 1);
		}

		/// <summary>
		/// Counts the turn in the batter's and the pitcher's records.
		/// </summary>
		public void OnTurnEnd(PlayJudge.TurnOutcome outcome)
		{
			Team attack = gameMgr.attackTeam;
			Team defense = gameMgr.defenseTeam;
			TeamRecorder bat = GetTeam(attack);
			TeamRecorder pitch = GetTeam(defense);

			if (null != outcome.pitcher)
			{
				pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.Outs, outcome.outs);
				pitch.SetPitcher(outcome.pitcher, PitcherRecord.Type.PitchCount, outcome.pitcher.pitchCount);
			}

			foreach (Player scorer in outcome.scorers)
				bat.AddBatter(scorer, BatterRecord.Type.Runs, 1);

			if (false == outcome.isAtBatEnd || null == outcome.batter)
				return;

			Player batter = outcome.batter;
			int runs = outcome.runs;
			switch (outcome.situation)
			{
				case GameSituationType.HIT:		bat.AddBatter(batter, BatterRecord.Type.Hit1, 1);		pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PHit, 1); break;
				case GameSituationType.HIT_2B:	bat.AddBatter(batter, BatterRecord.Type.Hit2, 1);		pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PHit, 1); break;
				case GameSituationType.HIT_3B:	bat.AddBatter(batter, BatterRecord.Type.Hit3, 1);		pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PHit, 1); break;
				case GameSituationType.HR:
					bat.AddBatter(batter, BatterRecord.Type.Homerun, 1);
					pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PHit, 1);
					pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PHomerun, 1);
					break;
				case GameSituationType.SO:
					bat.AddBatter(batter, BatterRecord.Type.StrikeOut, 1);
					pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PStrikeOut, 1);
					break;
				case GameSituationType.BB:
					bat.AddBatter(batter, BatterRecord.Type.Balls, 1);
					pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PBalls, 1);
					break;
				case GameSituationType.HBP:
					bat.AddBatter(batter, BatterRecord.Type.BallD, 1);
					pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PBallD, 1);
					break;
				case GameSituationType.SF:
					bat.AddBatter(batter, BatterRecord.Type.SacrificeHit, 1);
					break;
				case GameSituationType.GDP:
				case GameSituationType.E:
					// No runs batted in on a double play or an error.
					runs = 0;
					break;
			}

			// Bat is the plate appearance (BatterRecord takes walks and sacrifices off for at-bats).
			bat.AddBatter(batter, BatterRecord.Type.Bat, 1);
			pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.OpponentBat, 1);
			bat.AddBatter(batter, BatterRecord.Type.RBI, runs);

			pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PRuns, outcome.runs);
			if (outcome.situation != GameSituationType.E)
				pitch.AddPitcher(outcome.pitcher, PitcherRecord.Type.PER, outcome.runs);
		}
	}
}
