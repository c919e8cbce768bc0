using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// Runs one match: the two teams, the state of play, the play module that moves the states on,
	/// and the judges of every pitch and batted ball. A state change happens in Update, after the
	/// module has run the current state.
	/// </summary>
	public class GameManager
	{
		public GameManager(DataManager dm, bool isSimulation)
		{
			dataMgr = dm;
			this.isSimulation = isSimulation;

			gameInfo = new GameInfo(this);
			gameState = new GameState(this);
			gameSituation = new GameSituation();
			sendSituation = new GameSituation();
			userPlayPattern = new UserPlayPattern();
			gameRecorder = new GameRecorder(this);
			gameKeeper = new GameKeeper(this);
			playerMgr = new PlayerManager(this);
			runnerAIMgr = new OffenceManager();
			defenseCoreMgr = new DefenseCoreManager(this);
			changeMgr = new ChangeManager(this);
			aiPlayerFunc = new AIPlayerFunc(this);
			gameCamera = new GameCamera();
			gameDirection = new GameDirection();
			ballMgr = new BallManager();
			gameModuleUI = new GameModuleUI();
			judge = new PlayJudge(this);
		}

		public DataManager dataMgr { get; private set; }
		public bool isSimulation { get; private set; }

		public GameInfo gameInfo { get; private set; }
		public GameState gameState { get; private set; }
		public GameSituation gameSituation { get; private set; }
		public GameSituation sendSituation { get; private set; }
		public UserPlayPattern userPlayPattern { get; private set; }
		public GameRecorder gameRecorder { get; private set; }
		public GameKeeper gameKeeper { get; private set; }

		public Team awayTeam { get; private set; }
		public Team homeTeam { get; private set; }
		public Team attackTeam { get { return (gameInfo.inningType == InningType.Top) ? awayTeam : homeTeam; } }
		public Team defenseTeam { get { return (gameInfo.inningType == InningType.Top) ? homeTeam : awayTeam; } }

		public PlayerManager playerMgr { get; private set; }
		public OffenceManager runnerAIMgr { get; private set; }
		public DefenseCoreManager defenseCoreMgr { get; private set; }
		public ChangeManager changeMgr { get; private set; }
		public AIPlayerFunc aiPlayerFunc { get; private set; }
		public GameCamera gameCamera { get; private set; }
		public GameDirection gameDirection { get; private set; }
		public BallManager ballMgr { get; private set; }

		public BasePlayModule gameModule { get; private set; }
		public GameModuleUI gameModuleUI { get; private set; }
		public PlayModuleType curModuleType { get { return (null != gameModule) ? gameModule.GetModuleType() : PlayModuleType.None; } }

		PlayJudge judge;

		/// <summary>
		/// Seconds from the start of the pitch to the contact.
		/// </summary>
		public float hitTime { get; private set; }

		/// <summary>
		/// The state TurnEnd hands over to once its time is up.
		/// </summary>
		public GameStateType nextTurnState { get; private set; }

		/// <summary>
		/// Called when the match has been left (GameExit).
		/// </summary>
		public System.Action onGameExit;

		public bool isNetworkGame { get { return dataMgr.isNetworkGame; } }
		public bool isTutorialGame { get { return dataMgr.gameMode == GameMode.Tutorial; } }

		public bool isHighlightGame
		{
			get
			{
				switch (curModuleType)
				{
					case PlayModuleType.SingleHighlight:
					case PlayModuleType.NetHighlight:
						return true;
				}
				return false;
			}
		}

		#region Load
		/// <summary>
		/// Registers the load steps: the teams first, then the play module.
		/// </summary>
		public void Initialize()
		{
			RescLoader.ADD(RescType.Match, LoadTeams);
			RescLoader.ADD(RescType.Player, LoadModule);
		}

		bool LoadTeams()
		{
			TeamInfo awayInfo = dataMgr.teamMgr.awayTeam;
			TeamInfo homeInfo = dataMgr.teamMgr.homeTeam;
			if (null == awayInfo || null == homeInfo)
				return false;

			awayTeam = new Team(awayInfo);
			homeTeam = new Team(homeInfo);

			DataManager.SetInfo setInfo = dataMgr.setInfo;
			gameInfo.gameRule = setInfo.gameRule;
			gameInfo.gameLevel = setInfo.gameLevel;
			gameInfo.playStyle = setInfo.playStyle;
			gameInfo.SetInningRule(Mathf.Max(1, setInfo.startInning), Mathf.Max(setInfo.endInning, Config.gameMaxInning), setInfo.isTieBreaking);
			gameInfo.SetInning(gameInfo.startInning, InningType.Top);

			runnerAIMgr.Initialize(isSimulation, this);
			gameRecorder.Initialize();

			// A simulated match is played by the computer on both sides.
			if (isSimulation)
			{
				awayTeam.controlType = ControlType.AI;
				homeTeam.controlType = ControlType.AI;
			}
			return true;
		}

		bool LoadModule()
		{
			return ChangeModule(dataMgr.moduleType, false);
		}

		/// <summary>
		/// Puts the match where the loader says: the inning and count, the score so far, the pitch
		/// counts, the batting orders and the runners.
		/// </summary>
		public void ApplyGameLoader(GameLoader loader, bool isNew)
		{
			if (null == awayTeam || null == homeTeam)
				return;

			if (0 < loader.playInning)
				gameInfo.SetInning(loader.playInning, loader.playInningType);

			foreach (xInningScore value in loader.awayTeamInfo.inningScore)
				gameInfo.gameScore.SetInningScore(value.inning, InningType.Top, value.score);
			foreach (xInningScore value in loader.homeTeamInfo.inningScore)
				gameInfo.gameScore.SetInningScore(value.inning, InningType.Bottom, value.score);

			ApplyTeamLoadInfo(awayTeam, loader.awayTeamInfo);
			ApplyTeamLoadInfo(homeTeam, loader.homeTeamInfo);

			if (false == isNew)
			{
				gameInfo.SetBallCount(loader.ballCount);
				gameInfo.SetStrikeCount(loader.strikeCount);
				gameInfo.SetOutCount(loader.outCount);

				PlaceRunner(loader.runner_01base, E_PLAYER_POSITION.ePP_RUNNER_1B);
				PlaceRunner(loader.runner_02base, E_PLAYER_POSITION.ePP_RUNNER_2B);
				PlaceRunner(loader.runner_03base, E_PLAYER_POSITION.ePP_RUNNER_3B);

				if (null != loader.gameSituation)
				{
					for (int i = 0; i < loader.gameSituation.count; ++i)
						gameSituation.Happend(loader.gameSituation[i]);
				}
				gameRecorder.SetDecision(loader.winPitcherID, loader.losePitcherID, loader.savePitcherID);
			}

			if (null != loader.userPlayPattern)
				userPlayPattern = loader.userPlayPattern;
		}

		void ApplyTeamLoadInfo(Team team, xTeamLoadInfo info)
		{
			if (null != team.pitcher)
				team.pitcher.SetPitchCount(info.pitchCount);
			team.SetBattingOrder(info.batterIndex);

			foreach (xChangeData change in info.changeDatas)
				team.Change(change.inCardTID, change.outCardTID);
		}

		void PlaceRunner(xRunnerData data, E_PLAYER_POSITION role)
		{
			if (null == data || false == data.isValid)
				return;

			Player player = attackTeam.GetPlayer(data.cardTID);
			if (null != player)
				playerMgr.PutRunner(player, role);
		}

		/// <summary>
		/// Makes the play module of the type. With atTurnEnd the change waits for the end of the
		/// current turn.
		/// </summary>
		public bool ChangeModule(PlayModuleType type, bool atTurnEnd)
		{
			if (atTurnEnd && null != gameModule)
			{
				gameModule.nextModuleType = type;
				return true;
			}

			BasePlayModule module = CreateModule(type);
			if (null == module)
				return false;

			if (null != gameModule)
				gameModule.Destroy();

			gameModule = module;
			gameModule.nextModuleType = type;
			gameModule.Initialize(this);
			gameModuleUI.Change(type, false, GetGameState());
			return true;
		}

		static BasePlayModule CreateModule(PlayModuleType type)
		{
			switch (type)
			{
				case PlayModuleType.SinglePlay:				return new SinglePlayModule();
				case PlayModuleType.SingleView:				return new SingleViewModule();
				case PlayModuleType.SingleHighlight:		return new SingleHighlightModule();
				case PlayModuleType.NetPlay:				return new NetPlayModule();
				case PlayModuleType.NetView:				return new NetViewModule();
				case PlayModuleType.NetHighlight:			return new NetHighlightModule();
				case PlayModuleType.SingleDailyHomerunRace:	return new SingleDailyHomerunraceModule();
				case PlayModuleType.SingleTutorial:			return new SingleTutorialModule();
			}
			return null;
		}

		/// <summary>
		/// Starts play once everything is loaded.
		/// </summary>
		public void StartGame()
		{
			if (GetGameState() == GameStateType.None)
				SetGameState(GameStateType.MatchInfo);
		}

		public void Destroy()
		{
			if (null != gameModule)
			{
				gameModule.Destroy();
				gameModule = null;
			}
			DInvokeManager.Clear();
			runnerAIMgr.Destroy();
			ballMgr.Destroy();
			if (null != awayTeam)
				awayTeam.Destroy();
			if (null != homeTeam)
				homeTeam.Destroy();
		}
		#endregion

		#region State
		public void SetGameState(GameStateType type, bool force = false)
		{
			gameState.SetState(type, force);
		}

		public GameStateType GetGameState()
		{
			return gameState.state;
		}

		public void Update()
		{
			DInvokeManager.Update(isSimulation ? 1f : Time.deltaTime);
			gameState.FixedUpdate();

			// The runners run while the ball is in play, whichever module moves the states on.
			switch (GetGameState())
			{
				case GameStateType.Control:
				case GameStateType.HomeRun:
					UpdatePlay();
					break;
			}
			gameState.Update();
		}
		#endregion

		#region Play
		/// <summary>
		/// The next batter of the attacking team steps into the box.
		/// </summary>
		public void OnBatterAdmission()
		{
			Player batter = attackTeam.curBatter;
			if (null == batter)
				return;

			gameInfo.ResetCount();
			gameInfo.ResetResult();
			playerMgr.PutRunner(batter, E_PLAYER_POSITION.ePP_BATTER);
			runnerAIMgr.SetBatterHitStep(batter_hitstep.ready);
		}

		/// <summary>
		/// The pitch is chosen: its speed is set and the pitcher starts his motion.
		/// </summary>
		public void OnSelectPitchType()
		{
			gameInfo.isPitchStart = true;
			gameInfo.ballSpeed = judge.GetBallSpeed(defenseTeam.pitcher, gameInfo.pitchTID);
		}

		/// <summary>
		/// The ball reaches the plate: where it went, whether the batter swung, and what came of it.
		/// </summary>
		public void OnThrow()
		{
			Player pitcher = defenseTeam.pitcher;
			Player batter = attackTeam.curBatter;
			pitcher.AddPitchCount();

			judge.JudgePitch(pitcher, batter, attackTeam.isAI || isSimulation);
			hitTime = judge.GetFlightTime(gameInfo.ballSpeed);

			if (gameInfo.isSwing)
			{
				batter_swing swingType;
				strikezoneArea zoneType;
				runnerAIMgr.GetSwingMotion(gameInfo.isBuntReady, out swingType, out zoneType);
				gameInfo.swingType = swingType;
				runnerAIMgr.SetBatterHitStep(batter_hitstep.swing);
			}
		}

		/// <summary>
		/// The ball is put in play (or fouled off): where it goes and how the runners set off.
		/// </summary>
		public void OnHit()
		{
			if (false == gameInfo.isFoul)
			{
				judge.JudgeBattedBall(defenseTeam.pitcher, attackTeam.curBatter);
				if (0 < gameInfo.hitBases && gameInfo.hitResult != HitResult.None)
					gameInfo.gameScore.AddHit(gameInfo.inningType);
			}

			runnerAIMgr.OnHitRunnerState(gameInfo.isFoul, gameInfo.hitBallType);

			if (false == gameInfo.isFoul && defenseCoreMgr.IsCatchInAir(gameInfo.hitBallType) && 0 == gameInfo.hitBases)
				runnerAIMgr.OnCatchRunnerState(true, gameInfo.hitBallType);
		}

		/// <summary>
		/// Runners move on while the ball is in play; a simulated match ends the runs at once.
		/// </summary>
		public void UpdatePlay()
		{
			if (isSimulation)
			{
				for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
				{
					RunnerAI runner = runnerAIMgr.GetRunner(index);
					if (null != runner)
						runner.Arrive();
				}
				return;
			}
			runnerAIMgr.OUpdate();
		}

		public bool IsPlayEnd()
		{
			for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(index);
				if (null != runner && runner.isRunning)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The play is over: the defense's outs are made and the runners who got home are counted.
		/// </summary>
		public void OnPlayEnd()
		{
			defenseCoreMgr.JudgePlay();
		}

		/// <summary>
		/// Clears what the last pitch left behind so the next can be thrown.
		/// </summary>
		public void OnReset()
		{
			DInvokeManager.Clear();
			ballMgr.Reset();
			runnerAIMgr.Reset();
		}

		public void OnAnimatorEvent(AnimatorEventType type, Player player)
		{
			if (type == AnimatorEventType.Hit && null != player)
				player.parameter.SetInt(AnimatorEventType.Hit.ToString(), 1);
		}

		/// <summary>
		/// Applies what the turn (one pitch) did to the count, the bases, the outs and the score,
		/// logs and records it, and picks the state to go on with.
		/// </summary>
		public void OnTurnEnd()
		{
			// A home run brings everyone on the bases home, however far they have gone round.
			if (gameInfo.hitResult == HitResult.Homerun)
			{
				for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
				{
					RunnerAI runner = runnerAIMgr.GetRunner(index);
					if (null != runner)
						runner.Arrive();
				}
			}

			PlayJudge.TurnOutcome outcome = judge.EndTurn();

			if (0 < outcome.runs)
			{
				gameInfo.gameScore.AddScore(outcome.runs, gameInfo.inningType);
				gameRecorder.OnScore(attackTeam, defenseTeam);
			}

			gameKeeper.OnTurnEnd(outcome);

			if (outcome.isAtBatEnd)
			{
				RecordPlayPattern(outcome);
				attackTeam.NextBatter();
			}

			nextTurnState = GetNextState(outcome);
		}

		/// <summary>
		/// The user's play pattern: where his at-bats ended (or his pitchers' at-bats against), and
		/// where his batted balls went.
		/// </summary>
		void RecordPlayPattern(PlayJudge.TurnOutcome outcome)
		{
			if (null == outcome.batter || null == outcome.pitcher)
				return;

			bool isHit = outcome.situation == GameSituationType.HIT || outcome.situation == GameSituationType.HIT_2B
				|| outcome.situation == GameSituationType.HIT_3B || outcome.situation == GameSituationType.HR;

			if (attackTeam.isMyTeam)
			{
				userPlayPattern.AddHotCold(false, outcome.pitcher.isLeftHand, gameInfo.strikezoneType, isHit);
				if (gameInfo.isHit && false == gameInfo.isFoul)
					userPlayPattern.AddDirection(false, gameInfo.hitDirection);
			}
			if (defenseTeam.isMyTeam)
			{
				userPlayPattern.AddHotCold(true, outcome.batter.isLeftHand, gameInfo.strikezoneType, isHit);
				if (gameInfo.isHit && false == gameInfo.isFoul)
					userPlayPattern.AddDirection(true, gameInfo.hitDirection);
			}
		}

		GameStateType GetNextState(PlayJudge.TurnOutcome outcome)
		{
			GameScoreboard score = gameInfo.gameScore;
			bool isLastInning = gameInfo.inningLimit <= gameInfo.inning;
			bool isRegularEnd = dataMgr.setInfo.endInning <= gameInfo.inning;

			// The home side going ahead in the bottom of the last inning ends the match at once.
			if (gameInfo.inningType == InningType.Bottom && isRegularEnd && score.homeScore > score.awayScore)
				return GameStateType.GameEnd;

			if (gameInfo.outCount < 3)
				return outcome.isAtBatEnd ? GameStateType.BatterAdmission : GameStateType.Ready2Hit;

			if (gameInfo.inningType == InningType.Top)
			{
				// No bottom half when the home side already leads.
				if (isRegularEnd && score.homeScore > score.awayScore)
					return GameStateType.GameEnd;
			}
			else if (isRegularEnd)
			{
				if (score.homeScore != score.awayScore || isLastInning)
					return GameStateType.GameEnd;
			}
			return GameStateType.ChangeInning;
		}

		/// <summary>
		/// Three outs: the sides change over, the count and bases are cleared and the next half
		/// inning begins; in extra innings under the tie-break rule it begins with runners on first
		/// and second.
		/// </summary>
		public void OnChangeInning()
		{
			runnerAIMgr.ClearRunner();
			runnerAIMgr.Reset(false);

			int inning = gameInfo.inning;
			InningType type = gameInfo.inningType;
			if (type == InningType.Top)
				type = InningType.Bottom;
			else
			{
				type = InningType.Top;
				inning += 1;
			}
			gameInfo.SetInning(inning, type);
			gameInfo.Clear();

			if (gameInfo.isTieBreaking && dataMgr.setInfo.endInning < inning)
			{
				Team team = attackTeam;
				int order = team.curBattingOrder;
				int count = team.batters.Length;
				playerMgr.PutRunner(team.batters[(order + count - 1) % count], E_PLAYER_POSITION.ePP_RUNNER_2B);
				playerMgr.PutRunner(team.batters[(order + count - 2) % count], E_PLAYER_POSITION.ePP_RUNNER_1B);
			}

			gameKeeper.OnChangeInning();
		}

		/// <summary>
		/// The match is over: the decisions are made and the result is kept in the mode's data. An
		/// online match reports the decisions and its end to the match room, which rules the result.
		/// </summary>
		public void OnGameEnd()
		{
			gameRecorder.OnGameEnd();
			dataMgr.gameResult.GatherBy(this);

			if (isNetworkGame && null != Instance.matchProtocol)
			{
				Instance.matchProtocol.OnSend_N_MATCH_SITUATION();
				Instance.matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.End);
			}
		}

		public void OnGameExit()
		{
			if (null != onGameExit)
				onGameExit();
		}

		/// <summary>
		/// Substitutions of one side; runnerTIDs are the cards on first to third after them.
		/// </summary>
		public void ChangePlayer(FieldType fieldType, List<ChangeData> changeDatas, int[] runnerTIDs)
		{
			Team team = (fieldType == FieldType.Away) ? awayTeam : homeTeam;
			foreach (ChangeData data in changeDatas)
			{
				Player inPlayer = team.Change(data.inCardTID, data.outCardTID);
				if (null == inPlayer)
					continue;

				AddSituation(GameSituationType.CHANGE_OUT, data.outCardTID, PlayerPosition.Max, 0);
				AddSituation(GameSituationType.CHANGE_IN, data.inCardTID, PlayerPosition.Max, 0);

				// A runner taken out leaves his base to the player coming in.
				for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
				{
					RunnerAI runner = runnerAIMgr.GetRunner(index);
					if (null != runner && runner.player.cardTID == data.outCardTID)
						playerMgr.PutRunner(inPlayer, runner.player.playerRole);
				}
			}

			if (GetGameState() != GameStateType.ChangePlayer)
				SetGameState(GameStateType.ChangePlayer);
		}

		public void AddSituation(GameSituationType type, int cardTID, PlayerPosition position, int extraValue)
		{
			GameSituationInfo info = new GameSituationInfo();
			info.sequence = gameSituation.count + 1;
			info.inning = gameInfo.inning;
			info.inningType = gameInfo.inningType;
			info.cardTID = cardTID;
			info.situation = type;
			info.position = position;
			info.index = attackTeam.curBattingOrder;
			info.overall = 0;
			info.extraValue = extraValue;

			gameSituation.Happend(info);
			sendSituation.Happend(info.Clone());
		}
		#endregion
	}
}
