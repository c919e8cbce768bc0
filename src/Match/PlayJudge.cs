using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// Decides every pitch of the match from the players' stats: where the ball goes, whether the
	/// batter swings and hits it, where a batted ball goes; and at the end of the turn what it did
	/// to the count, the bases, the outs and the score. A stat edge is (a - b) / (a + b), so only
	/// the ratio of two stats counts.
	/// </summary>
	public class PlayJudge
	{
		public class TurnOutcome
		{
			public bool isAtBatEnd;
			public int runs;
			public int outs;
			public GameSituationType situation = GameSituationType.Max;
			public Player batter;
			public Player pitcher;
			public List<Player> scorers = new List<Player>();
		}

		public PlayJudge(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;
		GameInfo gameInfo { get { return gameMgr.gameInfo; } }
		OffenceManager runnerAIMgr { get { return gameMgr.runnerAIMgr; } }

		static float Edge(int a, int b)
		{
			return (0 < a + b) ? (float)(a - b) / (a + b) : 0f;
		}

		static bool Chance(float rate)
		{
			return Random.Range(0f, 1f) < rate;
		}

		/// <summary>
		/// km/h: a 130 km/h pitch for an average arm, up to about 160, slower for breaking balls.
		/// </summary>
		public float GetBallSpeed(Player pitcher, int pitchTID)
		{
			PlayerAttribute pa = pitcher.playerAttribute;
			float speed = 130f + 30f * Mathf.Clamp01(0.5f + Edge(pa.velocity, 50));
			PlayerPitchStat fastball = pa.GetPitch(PitchType.FourSeam);
			if (null != fastball && fastball.pitchTID != pitchTID)
				speed -= 12f;
			return speed;
		}

		/// <summary>
		/// Seconds the ball takes over the 18.44 m to the plate.
		/// </summary>
		public float GetFlightTime(float ballSpeed)
		{
			return (0f < ballSpeed) ? 18.44f / (ballSpeed / 3.6f) : 0.5f;
		}

		/// <summary>
		/// The pitch: in or out of the zone (control against the batter's eye, worse as the pitcher
		/// tires), the swing (the computer's choice, or the user's input) and the contact.
		/// </summary>
		public void JudgePitch(Player pitcher, Player batter, bool isAIBatter)
		{
			PlayerAttribute pa = pitcher.playerAttribute;
			PlayerAttribute ba = batter.playerAttribute;

			float tired = Mathf.Clamp01((pitcher.pitchCount - (60 + pa.stamina / 2)) / 40f);
			bool inZone = Chance(0.52f + 0.15f * Edge(pa.control, ba.eye) - 0.12f * tired);
			// Zones 1 to 9 are in the strike zone, 10 to 13 the corners outside it.
			gameInfo.strikezoneType = inZone ? (strikezoneArea)Random.Range(1, 10) : (strikezoneArea)Random.Range(10, 14);
			gameInfo.isStrike = inZone;

			if (isAIBatter)
			{
				float swingRate = inZone ? 0.68f : 0.28f;
				swingRate -= 0.15f * Edge(ba.eye, pa.control) * (inZone ? -1f : 1f);
				// Two strikes make a batter protect the plate.
				if (2 == gameInfo.strikeCount)
					swingRate += 0.1f;
				gameInfo.isSwing = Chance(swingRate);
			}

			gameInfo.isHit = false;
			gameInfo.isFoul = false;

			if (false == gameInfo.isSwing)
			{
				if (false == inZone && Chance(0.03f))
					gameInfo.hitResult = HitResult.HitByPitch;
				else
					gameInfo.hitResult = inZone ? HitResult.Strike : HitResult.Ball;
				return;
			}

			float contactRate = (inZone ? 0.8f : 0.55f) + 0.15f * Edge(ba.contact, pa.ballPower) + 0.1f * tired;
			if (false == Chance(contactRate))
			{
				gameInfo.hitResult = HitResult.Strike;
				return;
			}

			gameInfo.isHit = true;
			if (Chance(0.4f))
			{
				gameInfo.isFoul = true;
				gameInfo.hitResult = HitResult.Foul;
			}
		}

		/// <summary>
		/// A ball in play: a hit (and how far) or an out (on the ground or in the air), or an
		/// error; hitBases is how many bases the batter makes, 0 for an out.
		/// </summary>
		public void JudgeBattedBall(Player pitcher, Player batter)
		{
			PlayerAttribute pa = pitcher.playerAttribute;
			PlayerAttribute ba = batter.playerAttribute;

			gameInfo.hitDirection = Random.Range(0, 3);
			gameInfo.hitForce = 30f + 20f * Mathf.Clamp01(0.5f + Edge(ba.power, pa.ballPower));

			float hitRate = Mathf.Clamp(0.3f + 0.25f * Edge(ba.contact, pa.ballPower), 0.12f, 0.5f);
			if (Chance(hitRate))
			{
				float homerunRate = Mathf.Clamp(0.1f + 0.2f * Edge(ba.power, pa.ballPower), 0.02f, 0.35f);
				float value = Random.Range(0f, 1f);
				if (value < homerunRate)
				{
					gameInfo.hitBases = 4;
					gameInfo.hitBallType = HITBALL_CATCH_TYPE.HomeRun;
					gameInfo.hitResult = HitResult.Homerun;
				}
				else if (value < homerunRate + 0.03f)
				{
					gameInfo.hitBases = 3;
					gameInfo.hitBallType = HITBALL_CATCH_TYPE.OutfieldHit_Long;
				}
				else if (value < homerunRate + 0.25f)
				{
					gameInfo.hitBases = 2;
					gameInfo.hitBallType = HITBALL_CATCH_TYPE.OutfieldHit_Long;
				}
				else
				{
					gameInfo.hitBases = 1;
					gameInfo.hitBallType = Chance(0.1f) ? HITBALL_CATCH_TYPE.InfieldHit : HITBALL_CATCH_TYPE.OutfieldHit_Short;
				}
				return;
			}

			gameInfo.hitBases = 0;
			float kind = Random.Range(0f, 1f);
			if (kind < 0.5f)
			{
				gameInfo.hitBallType = HITBALL_CATCH_TYPE.Grounder;
				gameInfo.hitResult = HitResult.GroundBall;
			}
			else if (kind < 0.6f)
			{
				gameInfo.hitBallType = HITBALL_CATCH_TYPE.LineDrive;
				gameInfo.hitResult = HitResult.FlyOut;
			}
			else if (kind < 0.7f)
			{
				gameInfo.hitBallType = HITBALL_CATCH_TYPE.InfieldFly;
				gameInfo.hitResult = HitResult.FlyOut;
			}
			else
			{
				gameInfo.hitBallType = Chance(0.5f) ? HITBALL_CATCH_TYPE.EasyOutfieldFly_Short : (Chance(0.5f) ? HITBALL_CATCH_TYPE.EasyOutfieldFly_Long : HITBALL_CATCH_TYPE.HardOutfieldFly);
				gameInfo.hitResult = HitResult.FlyOut;
			}

			// A ground ball misplayed puts the batter on first.
			if (gameInfo.hitBallType == HITBALL_CATCH_TYPE.Grounder && Chance(0.03f))
				gameMgr.defenseCoreMgr.SetError();
		}

		/// <summary>
		/// What the turn did: a pitch taken or fouled changes the count (four balls or a hit batter
		/// walk him, three strikes strike him out), a ball in play ends the at-bat with the outs the
		/// defense made. The bases are then set to where the runners stand.
		/// </summary>
		public TurnOutcome EndTurn()
		{
			TurnOutcome outcome = new TurnOutcome();
			outcome.batter = gameMgr.attackTeam.curBatter;
			outcome.pitcher = gameMgr.defenseTeam.pitcher;
			int outsBefore = gameInfo.outCount;

			if (gameInfo.isHit && false == gameInfo.isFoul)
			{
				outcome.isAtBatEnd = true;
				outcome.outs = gameMgr.defenseCoreMgr.outCount;
				outcome.situation = GetBattedSituation();
			}
			else
			{
				switch (gameInfo.hitResult)
				{
					case HitResult.Ball:
						gameInfo.IncBallCount();
						if (4 <= gameInfo.ballCount)
						{
							gameInfo.hitResult = HitResult.Balls;
							outcome.isAtBatEnd = true;
							outcome.situation = GameSituationType.BB;
							ForceAdvance();
						}
						break;

					case HitResult.HitByPitch:
						outcome.isAtBatEnd = true;
						outcome.situation = GameSituationType.HBP;
						ForceAdvance();
						break;

					case HitResult.Strike:
						gameInfo.IncStrikeCount();
						if (3 <= gameInfo.strikeCount)
						{
							outcome.isAtBatEnd = true;
							outcome.outs = 1;
							outcome.situation = GameSituationType.SO;
							gameInfo.hitResult = HitResult.StrikeOut;
							RunnerAI batterRunner = runnerAIMgr.GetRunner(runnerIndex.Batter);
							if (null != batterRunner)
								batterRunner.SetOut();
						}
						break;

					case HitResult.Foul:
						if (gameInfo.strikeCount < 2)
							gameInfo.IncStrikeCount();
						break;
				}
			}

			for (int i = 0; i < outcome.outs; ++i)
				gameInfo.IncOutCount();

			// Runs do not count when the play makes the third out.
			bool isRunCount = gameInfo.outCount < 3;
			for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(index);
				if (null != runner && runner.isScore && false == runner.isOut && isRunCount)
				{
					outcome.scorers.Add(runner.player);
					outcome.runs += 1;
				}
			}

			if (outcome.situation == GameSituationType.AO && 0 < outcome.runs && outsBefore < 2)
				outcome.situation = GameSituationType.SF;

			if (outcome.isAtBatEnd)
			{
				PlayerPosition position = (null != outcome.batter) ? outcome.batter.playerBase.batterPosition : PlayerPosition.Max;
				gameMgr.AddSituation(outcome.situation, (null != outcome.batter) ? outcome.batter.cardTID : 0, position, outcome.runs);
			}
			gameMgr.gameRecorder.OnTurnEnd(outcome);

			SettleBases(outcome.isAtBatEnd);
			return outcome;
		}

		GameSituationType GetBattedSituation()
		{
			if (gameMgr.defenseCoreMgr.isError)
				return GameSituationType.E;

			switch (gameInfo.hitBases)
			{
				case 1: return GameSituationType.HIT;
				case 2: return GameSituationType.HIT_2B;
				case 3: return GameSituationType.HIT_3B;
				case 4: return GameSituationType.HR;
			}

			if (gameMgr.defenseCoreMgr.isDoublePlay)
				return GameSituationType.GDP;
			return (gameInfo.hitBallType == HITBALL_CATCH_TYPE.Grounder) ? GameSituationType.GO : GameSituationType.AO;
		}

		/// <summary>
		/// A walk: the batter takes first, and every runner without an open base behind him moves
		/// up one.
		/// </summary>
		void ForceAdvance()
		{
			runnerAIMgr.func.RefreshForcePlayer();
			for (runnerIndex index = runnerIndex.Runner3B; index >= runnerIndex.Batter; --index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(index);
				if (null == runner || false == runner.isForce)
					continue;

				runnerAIMgr.SetBaseRun(runner, runner.currentBase + 1);
				runner.Arrive();
			}
		}

		/// <summary>
		/// Takes the runners who are out or scored off the bases and gives every runner left the
		/// role of the base he stands on, highest base first so no two share a slot.
		/// </summary>
		void SettleBases(bool isAtBatEnd)
		{
			List<RunnerAI> stay = new List<RunnerAI>();
			for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(index);
				if (null == runner)
					continue;

				if (runner.isOut || runner.isScore || 3 <= gameInfo.outCount)
				{
					runnerAIMgr.RefreshRunnerRole(runner.player.playerRole, E_PLAYER_POSITION.ePP_NONE);
					continue;
				}

				// The batter stays in the box until his at-bat ends.
				if (index == runnerIndex.Batter && (false == isAtBatEnd || runner.currentBase == BaseType.None))
				{
					if (isAtBatEnd)
						runnerAIMgr.RefreshRunnerRole(runner.player.playerRole, E_PLAYER_POSITION.ePP_NONE);
					continue;
				}

				stay.Add(runner);
			}

			stay.Sort((l, r) => ((int)r.currentBase).CompareTo((int)l.currentBase));
			foreach (RunnerAI runner in stay)
			{
				E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_BATTER + (int)runner.currentBase;
				runnerAIMgr.RefreshRunnerRole(runner.player.playerRole, role);
				runner.Start(runner.currentBase);
			}
			runnerAIMgr.Reset();
		}
	}
}
