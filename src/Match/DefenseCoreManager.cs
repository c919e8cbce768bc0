using UnityEngine;

namespace Match
{
	/// <summary>
	/// The defense: how a batted ball is fielded and which runners it puts out. A ball caught in
	/// the air puts the batter out; on the ground the user's fielder throws to the base he picks,
	/// the computer's throws the batter out at first, or with a forced runner on first and fewer
	/// than two outs may turn the double play.
	/// </summary>
	public class DefenseCoreManager
	{
		public DefenseCoreManager(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;

		public int outCount { get; private set; }
		public bool isError { get; private set; }
		public bool isDoublePlay { get; private set; }
		public BaseType throwBase { get; private set; }
		public BaseType runnerRunBase { get; private set; }

		/// <summary>
		/// True while play is a steal, a held runner or a wild pitch rather than a batted ball.
		/// </summary>
		public bool StealOrHoldOrWildPitch
		{
			get
			{
				GameInfo gameInfo = gameMgr.gameInfo;
				return gameInfo.isSteal || gameMgr.GetGameState() == GameStateType.Hold || gameMgr.GetGameState() == GameStateType.ThrowWildPitch;
			}
		}

		public void ResetPlay()
		{
			outCount = 0;
			isError = false;
			isDoublePlay = false;
			throwBase = BaseType.None;
			runnerRunBase = BaseType.None;
		}

		public void SetError()
		{
			isError = true;
			GameInfo gameInfo = gameMgr.gameInfo;
			gameInfo.hitBases = 1;
			gameInfo.hitResult = HitResult.None;
			gameInfo.gameScore.AddError(gameInfo.inningType);
		}

		public bool IsCatchInAir(HITBALL_CATCH_TYPE type)
		{
			switch (type)
			{
				case HITBALL_CATCH_TYPE.LineDrive:
				case HITBALL_CATCH_TYPE.InfieldFly:
				case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
				case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
				case HITBALL_CATCH_TYPE.HardOutfieldFly:
					return true;
			}
			return false;
		}

		/// <summary>
		/// How the runners read the batted ball.
		/// </summary>
		public HITBALL_CATCH_TYPE RunnerJudgment_HitBall(RunnerBallJudgmentTiming timing)
		{
			return gameMgr.gameInfo.hitBallType;
		}

		public void OnRunnerRun(BaseType targetBase)
		{
			runnerRunBase = targetBase;
		}

		public void SetThrowBase(BaseType targetBase)
		{
			throwBase = targetBase;
		}

		/// <summary>
		/// Runners stealing are thrown at; the catcher's arm against the runner's speed.
		/// </summary>
		public void OnSteal()
		{
			OffenceManager runnerAIMgr = gameMgr.runnerAIMgr;
			Player catcher = gameMgr.playerMgr.GetPlayer((E_PLAYER_POSITION)2);
			int arm = (null != catcher) ? catcher.playerAttribute.defense : 0;
			TeamRecorder bat = gameMgr.gameRecorder.GetTeam(gameMgr.attackTeam);

			for (runnerIndex index = runnerIndex.Runner3B; index >= runnerIndex.Runner1B; --index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(index);
				if (null == runner || false == runner.isSteal)
					continue;

				int speed = runner.player.playerAttribute.speed;
				float safeRate = (0 < arm + speed) ? 0.5f + 0.4f * (speed - arm) / (speed + arm) : 0.5f;
				runner.Arrive();
				bat.AddBatter(runner.player, BatterRecord.Type.StealTry, 1);
				if (Random.Range(0f, 1f) >= safeRate)
					runner.SetOut();
				else
					bat.AddBatter(runner.player, BatterRecord.Type.StealSuccess, 1);
			}
		}

		/// <summary>
		/// The outs the play makes, once the runners have stopped.
		/// </summary>
		public void JudgePlay()
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			OffenceManager runnerAIMgr = gameMgr.runnerAIMgr;
			RunnerAI batter = runnerAIMgr.GetRunner(runnerIndex.Batter);

			if (isError || 0 < gameInfo.hitBases || null == batter)
				return;

			if (IsCatchInAir(gameInfo.hitBallType))
			{
				batter.SetOut();
				outCount = 1;
				return;
			}

			// The user's fielder throws where he chose: the runner forced to that base is out; a
			// throw to a base no runner is forced to gets nobody.
			if (BaseType.Base_1 <= throwBase && throwBase <= BaseType.Base_H)
			{
				RunnerAI forced = runnerAIMgr.GetRunner((runnerIndex)((int)throwBase - 1));
				if (null != forced && (forced == batter || forced.isForce))
				{
					forced.SetOut();
					outCount = 1;
				}
				return;
			}

			RunnerAI runner1B = runnerAIMgr.GetRunner(runnerIndex.Runner1B);
			if (null != runner1B && runner1B.isForce && gameInfo.outCount < 2 && Random.Range(0f, 1f) < 0.45f)
			{
				runner1B.SetOut();
				batter.SetOut();
				outCount = 2;
				isDoublePlay = true;
				return;
			}

			batter.SetOut();
			outCount = 1;
		}
	}
}
