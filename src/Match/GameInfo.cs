/*
 * Holds the live state of one match for GameManager: the inning rule, the ball, strike, out and
 * hold counts, and the fields that describe the current pitch, swing, batted ball and steals. The
 * inning number and half-inning live in the GameScoreboard and are read and written through it.
 * The game state, highlight flag, manual control and runner state are read from the GameManager on
 * every access, so that manager must be set. ResetResult clears one pitch's outcome, ResetCount
 * clears balls and strikes, and Clear does both and also clears outs, holds, pitch data and pause.
 */
using UnityEngine;

namespace Match
{
	/// <summary>
	/// The state of the match in play: inning, count, the pitch thrown and what came of it. The
	/// scoreboard keeps the runs; GameManager changes the values as the play goes on.
	/// </summary>
	public class GameInfo
	{
		/// <summary>
		/// Steal flags per base, cleared with every pitch result.
		/// </summary>
		public class StealInfo
		{
			/// <summary>
			/// Indexed by base: true when the runner on that base is stealing.
			/// </summary>
			public bool[] isSteal = new bool[4];

			public void Clear()
			{
				System.Array.Clear(isSteal, 0, isSteal.Length);
			}
		}

		public GameInfo(GameManager gm)
		{
			gameMgr = gm;
			gameScore = new GameScoreboard();
			stealInfo = new StealInfo();
			// A new match starts in Init with this client as the main one; start inning and inning
			// limit stay 0 until SetInningRule.
			matchStatus = MatchStatus.Init;
			mainClient = true;
		}

		GameManager gameMgr;

		public GameScoreboard gameScore { get; private set; }
		public StealInfo stealInfo { get; private set; }

		public MatchStatus matchStatus;
		public PlayStyle playStyle;
		public BallCountRule gameRule;
		public GameLevel gameLevel;
		public bool mainClient;
		public bool pause;
		public bool isMyPause;
		public bool isAutoDefense;

		public int startInning { get; private set; }
		public int inningLimit { get; private set; }
		public bool isTieBreaking { get; private set; }
		public int inning { get { return gameScore.inning; } }
		public InningType inningType { get { return gameScore.inningType; } }

		public int ballCount { get; private set; }
		public int strikeCount { get; private set; }
		public int outCount { get; private set; }
		public int holdCount { get; private set; }

		// Pitch
		public int pitchTID;
		public float ballSpeed;
		public bool isPitchStart;
		public bool isStrike;
		public PitchRelease pitchRelease;
		public strikezoneArea strikezoneType;
		public float pitchAndStealTime;
		public float changePlayerTime;

		// Swing and batted ball
		public batter_swing swingType;
		public bool isSwing;
		public bool isBuntReady;
		public bool isHit;
		public bool isFoul;
		public bool isAttackThrowEnd;
		public HitResult hitResult;
		public HITBALL_CATCH_TYPE hitBallType;
		public int hitBases;
		public int hitDirection;
		public Vector3 hitPos;
		public float LHValue;
		public float LRValue;
		public float hitForce;
		public bool hitSlice;
		public float sliceAngle;
		public float slicePoint;

		/// <summary>
		/// Index 0 is never read here: only bases 1 to 3 count as a steal in progress.
		/// </summary>
		public bool isSteal { get { return stealInfo.isSteal[1] || stealInfo.isSteal[2] || stealInfo.isSteal[3]; } }

		public GameStateType gameState { get { return gameMgr.GetGameState(); } }
		public bool isHighlightGame { get { return gameMgr.isHighlightGame; } }
		public bool isManualGame { get { return gameMgr.attackTeam.isControl || gameMgr.defenseTeam.isControl; } }
		public BaseRunnerState baseRunnerState { get { return gameMgr.runnerAIMgr.GetBaseRunnerState(); } }

		public void SetInningRule(int start, int limit, bool tieBreaking)
		{
			startInning = start;
			inningLimit = limit;
			isTieBreaking = tieBreaking;
		}

		public void SetInning(int value)
		{
			// Keeps the current half-inning and changes only the number.
			gameScore.SetInning(value, inningType);
		}

		public void SetInning(int value, InningType type)
		{
			gameScore.SetInning(value, type);
		}

		public void SetBallCount(int value) { ballCount = value; }
		public void SetStrikeCount(int value) { strikeCount = value; }
		public void SetOutCount(int value) { outCount = value; }

		/// <summary>
		/// Each count is clamped: balls stay in 0..4, and strikes and outs stay in 0..3, so another
		/// ball on a count of 4 leaves it at 4.
		/// </summary>
		public void IncBallCount() { ballCount = Mathf.Min(ballCount + 1, 4); }
		public void DecBallCount() { ballCount = Mathf.Max(ballCount - 1, 0); }
		public void IncStrikeCount() { strikeCount = Mathf.Min(strikeCount + 1, 3); }
		public void DecStrikeCount() { strikeCount = Mathf.Max(strikeCount - 1, 0); }
		public void IncOutCount() { outCount = Mathf.Min(outCount + 1, 3); }
		public void DecOutCount() { outCount = Mathf.Max(outCount - 1, 0); }

		/// <summary>
		/// The hold count has no upper bound and is zeroed only by ResetHoldCount or Clear.
		/// </summary>
		public void IncHoldCount() { holdCount += 1; }
		public void ResetHoldCount() { holdCount = 0; }

		public void ResetCount()
		{
			ballCount = 0;
			strikeCount = 0;
		}

		/// <summary>
		/// Clears what the last pitch and swing left behind; the count stays.
		/// </summary>
		public void ResetResult()
		{
			// Only the flags and kinds listed here are cleared; hit position, direction, force,
			// slice and pitch timing keep their last values until they are written again.
			isPitchStart = false;
			isStrike = false;
			isSwing = false;
			isHit = false;
			isFoul = false;
			isAttackThrowEnd = false;
			swingType = batter_swing.none;
			hitResult = HitResult.None;
			hitBallType = HITBALL_CATCH_TYPE.None;
			hitBases = 0;
			stealInfo.Clear();
		}

		public void Clear()
		{
			// Inning, inning rule, play style and the scoreboard are not touched, so the score
			// survives a Clear.
			ResetResult();
			ResetCount();
			outCount = 0;
			holdCount = 0;
			pitchTID = 0;
			ballSpeed = 0f;
			pause = false;
			isMyPause = false;
		}
	}
}
