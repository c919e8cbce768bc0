/*
 * Runs each match state through one shared timer. Enter restarts the timer and calls the state's
 * enter hook. Update advances the timer, by frame time or by 1 per call in simulation, and calls
 * the update hook. That hook switches state with SetGameState once the state's play time from
 * GetPlayTime has passed. The usual chain is match info, stadium, weather, lineups and air view,
 * then batter admission, pitch, hit or no hit, ball in play, turn end, and whatever state the game
 * manager picks next. Every accessor reads Module.gameMgr, so Initialize must run before any state
 * call.
 */
using UnityEngine;

namespace Match
{
	/// <summary>
	/// A way of playing the match (the user playing, watching, a highlight, online). GameState
	/// calls Enter, Update and Exit for each state; they dispatch to a hook per state. The Enter
	/// hooks do the work of the state; the Update hooks move on to the next state once the state's
	/// play time is up, as a match played on this device goes. Online modules override the Update
	/// hooks to report to the match server instead.
	/// </summary>
	public abstract class BasePlayModule
	{
		public BasePlayModule()
		{
			// One timer per module, shared by every state that module runs.
			timer = new GameTimer();
		}

		protected GameTimer timer;

		protected GameManager gameMgr { get { return Module.gameMgr; } }
		protected GameInfo gameInfo { get { return Module.gameMgr.gameInfo; } }
		protected Team attackTeam { get { return Module.gameMgr.attackTeam; } }
		protected Team defenseTeam { get { return Module.gameMgr.defenseTeam; } }
		protected GameCamera gameCamera { get { return Module.gameMgr.gameCamera; } }
		protected BallManager ballMgr { get { return Module.gameMgr.ballMgr; } }
		/// <summary>
		/// Comes from Instance, not from the game manager like the other accessors.
		/// </summary>
		protected GameInterface gameInterface { get { return Instance.gameInterface; } }

		/// <summary>
		/// The module to hand over to when the turn ends; the module's own type when it stays.
		/// </summary>
		public PlayModuleType nextModuleType { get; set; }

		/// <summary>
		/// The state a pause or a substitution returns to.
		/// </summary>
		protected GameStateType resumeState = GameStateType.BatterAdmission;

		public virtual bool Initialize(GameManager gm)
		{
			// All the protected accessors read this value.
			Module.gameMgr = gm;
			return true;
		}

		public virtual void Destroy() { }

		public abstract PlayModuleType GetModuleType();

		protected virtual float CalcTimeScale(GameStateType state)
		{
			// The base uses a scale of 1 for every state; subclasses may return another.
			return 1f;
		}

		/// <summary>
		/// Seconds a state lasts before play moves on.
		/// </summary>
		protected virtual float GetPlayTime(GameStateType state)
		{
			// States not listed here, such as Ready2Hit or Pause, fall through to the 1 s default
			// below.
			switch (state)
			{
				case GameStateType.MatchInfo:			return 2f;
				case GameStateType.StadiumInfo:
				case GameStateType.WeatherInfo:
				case GameStateType.PitcherAdmission:	return 1f;
				case GameStateType.DefenseLineupInfo:
				case GameStateType.AttackLineupInfo:
				case GameStateType.MissionGamePlayInfo:	return 2f;
				case GameStateType.AirView:				return 1f;
				case GameStateType.BatterAdmission:		return 1.5f;
				case GameStateType.ThrowStart:			return 0.5f;
				case GameStateType.Throw:				return 0.6f;
				case GameStateType.Hit:					return 1f;
				case GameStateType.ThrowEnd:			return 0.8f;
				case GameStateType.Control:				return 1.5f;
				case GameStateType.ControlEnd:			return 0.5f;
				case GameStateType.TurnEnd:				return 0.5f;
				case GameStateType.HomeRun:				return 3f;
				case GameStateType.Score:				return 1.5f;
				case GameStateType.ChangeInning:		return 2f;
				case GameStateType.ChangeInningEnd:		return 0.5f;
				case GameStateType.ChangePlayer:		return 1.5f;
				case GameStateType.GameEnd:				return 2f;
			}
			return 1f;
		}

		/// <summary>
		/// The play is over when no runner is still running.
		/// </summary>
		protected bool IsEnabledTurnEnd()
		{
			return gameMgr.IsPlayEnd();
		}

		/// <summary>
		/// Moves on once the state's play time is up.
		/// </summary>
		protected void NextAfterTime(GameStateType state, GameStateType next)
		{
			// The check is strict, and it adds nothing while the timer is inactive. In simulation
			// Update adds 1 per call, so a 1.5 s state moves on at the first update where Time
			// passes 1.5, which is the second update after a start at zero.
			if (timer.Active && GetPlayTime(state) < timer.Time)
			{
				// Cleared before the switch so the state change fires only once, even if Update
				// runs again before the new state's Enter.
				timer.Active = false;
				gameMgr.SetGameState(next);
			}
		}

		#region Life Cycle
		public void Enter(GameStateType state)
		{
			// Restarted before the hook, so each state's times count from its own entry.
			timer.Start();
			OnEnter(state);
		}

		public void Update(GameStateType state)
		{
			// In simulation every update counts as one second, so play times become update counts.
			timer.Update(gameMgr.isSimulation ? 1f : Time.deltaTime);
			OnUpdate(state);
		}

		public void Exit(GameStateType state)
		{
			OnExit(state);
		}

		public virtual void OnChangeInning() { }

		/// <summary>
		/// Leaving TurnEnd: hands the match to the next module when one was asked for.
		/// </summary>
		public virtual void OnChange()
		{
			// A module that should stay must set nextModuleType to its own type; any other value
			// hands the match over.
			if (nextModuleType != GetModuleType())
				gameMgr.ChangeModule(nextModuleType, false);
		}

		public virtual void OnEnter(GameStateType state)
		{
			// States with no case here, such as StadiumInfo, AirView, Control or Score, do no work
			// on entry.
			switch (state)
			{
				case GameStateType.MatchInfo:			OnEnterMatchInfo(); break;
				case GameStateType.MissionGamePlayInfo:	OnEnterMissionGamePlayInfo(); break;
				case GameStateType.BatterAdmission:		OnEnterBatterAdmission(); break;
				case GameStateType.Ready2Hit:			OnEnterReady2Hit(); break;
				case GameStateType.ThrowRelease:		OnEnterThrowRelease(); break;
				case GameStateType.ThrowWait:			OnEnterThrowWait(); break;
				case GameStateType.ThrowStart:			OnEnterThrowStart(); break;
				case GameStateType.Throw:				OnEnterThrow(); break;
				case GameStateType.Hit:					OnEnterHit(); break;
				case GameStateType.ThrowEnd:			OnEnterThrowEnd(); break;
				case GameStateType.ControlEnd:			OnEnterControlEnd(); break;
				case GameStateType.TurnEnd:				OnEnterTurnEnd(); break;
				case GameStateType.HomeRun:				OnEnterHomeRun(); break;
				case GameStateType.ChangeInning:		OnEnterChangeInning(); break;
				case GameStateType.ChangeInningEnd:		OnEnterChangeInningEnd(); break;
				case GameStateType.ChangePlayer:		OnEnterChangePlayer(); break;
				case GameStateType.GameEnd:				OnEnterGameEnd(); break;
				case GameStateType.GameExit:			OnEnterGameExit(); break;
				case GameStateType.Pause:				OnEnterPause(); break;
			}
		}

		public virtual void OnUpdate(GameStateType state)
		{
			switch (state)
			{
				// The intro chain runs MatchInfo 2 s, StadiumInfo 1 s, WeatherInfo 1 s,
				// DefenseLineupInfo 2 s and PitcherAdmission 1 s, then AttackLineupInfo.
				case GameStateType.MatchInfo:			NextAfterTime(state, GameStateType.StadiumInfo); break;
				case GameStateType.StadiumInfo:			NextAfterTime(state, GameStateType.WeatherInfo); break;
				case GameStateType.WeatherInfo:			NextAfterTime(state, GameStateType.DefenseLineupInfo); break;
				case GameStateType.DefenseLineupInfo:	NextAfterTime(state, GameStateType.PitcherAdmission); break;
				case GameStateType.PitcherAdmission:	NextAfterTime(state, GameStateType.AttackLineupInfo); break;
				case GameStateType.AttackLineupInfo:	OnUpdateAttackLineupInfo(); break;
				case GameStateType.MissionGamePlayInfo:	OnUpdateMissionGamePlayInfo(); break;
				case GameStateType.AirView:				NextAfterTime(state, GameStateType.BatterAdmission); break;
				case GameStateType.BatterAdmission:		OnUpdateBatterAdmission(); break;
				case GameStateType.Ready2Hit:			OnUpdateReady2Hit(); break;
				case GameStateType.ThrowRelease:		OnUpdateThrowRelease(); break;
				case GameStateType.ThrowWait:			OnUpdateThrowWait(); break;
				case GameStateType.ThrowStart:			NextAfterTime(state, GameStateType.Throw); break;
				case GameStateType.Throw:				OnUpdateThrow(); break;
				case GameStateType.Hit:					OnUpdateHit(); break;
				case GameStateType.ThrowEnd:			OnUpdateThrowEnd(); break;
				case GameStateType.Control:				OnUpdateControl(); break;
				case GameStateType.ControlEnd:			OnUpdateControlEnd(); break;
				case GameStateType.TurnEnd:				OnUpdateTurnEnd(); break;
				case GameStateType.HomeRun:				OnUpdateHomeRun(); break;
				case GameStateType.Score:				OnUpdateScore(); break;
				case GameStateType.ChangeInning:		OnUpdateChangeInning(); break;
				case GameStateType.ChangeInningEnd:		OnUpdateChangeInningEnd(); break;
				case GameStateType.ChangePlayer:		OnUpdateChangePlayer(); break;
				case GameStateType.GameEnd:				NextAfterTime(state, GameStateType.GameExit); break;
				case GameStateType.Pause:				OnUpdatePause(); break;
			}
		}

		public virtual void OnExit(GameStateType state)
		{
			// Only Hit, TurnEnd and HomeRun have exit work.
			switch (state)
			{
				case GameStateType.Hit:					OnExitHit(); break;
				case GameStateType.TurnEnd:				OnExitTurnEnd(); break;
				case GameStateType.HomeRun:				OnExitHomeRun(); break;
			}
		}
		#endregion

		#region GameState Processors
		protected virtual void OnEnterMatchInfo()
		{
			gameCamera.ActiveCamera(CameraType.GameStart_Wait_01);
		}

		protected virtual void OnUpdateAttackLineupInfo()
		{
			if (timer.Active && GetPlayTime(GameStateType.AttackLineupInfo) < timer.Time)
			{
				timer.Active = false;
				// Mission matches add MissionGamePlayInfo before AirView; others go straight to
				// AirView after 2 s.
				gameMgr.SetGameState(Instance.dataMgr.gameMission.isUseMission ? GameStateType.MissionGamePlayInfo : GameStateType.AirView);
			}
		}

		protected virtual void OnEnterMissionGamePlayInfo() { }

		protected virtual void OnUpdateMissionGamePlayInfo()
		{
			NextAfterTime(GameStateType.MissionGamePlayInfo, GameStateType.AirView);
		}

		/// <summary>
		/// The next batter comes up; the computer managing the defense may first bring in a fresh
		/// pitcher.
		/// </summary>
		protected virtual void OnEnterBatterAdmission()
		{
			gameMgr.OnBatterAdmission();
			gameMgr.defenseCoreMgr.ResetPlay();
		}

		protected virtual void OnUpdateBatterAdmission()
		{
			// Waits until the timer passes 1.5 s and does nothing once it is inactive.
			if (false == timer.Active || timer.Time <= GetPlayTime(GameStateType.BatterAdmission))
				return;

			timer.Active = false;
			// Only a computer-managed defense in a match that is not networked is checked for a
			// relief pitcher.
			if (defenseTeam.isAI && false == gameMgr.isNetworkGame)
			{
				Player relief = gameMgr.aiPlayerFunc.CheckPitcherChange();
				if (null != relief)
				{
					ChangeManager changeMgr = gameMgr.changeMgr;
					changeMgr.Start(false);
					changeMgr.Change(relief.cardTID, defenseTeam.pitcher.cardTID);
					System.Collections.Generic.List<ChangeData> dataList;
					// When the change completes, play does not move to Ready2Hit here. The change
					// is sent on, and ChangePlayer later returns to resumeState. resumeState keeps
					// Ready2Hit until SetResumeState or another change overwrites it.
					if (changeMgr.ChangeComplete(out dataList))
					{
						resumeState = GameStateType.Ready2Hit;
						GameKeeper.OnSend_INGAME_PLAYER_CHANGE(defenseTeam.fieldType, dataList);
						return;
					}
				}
			}
			// Reached with no relief pitcher, or when the change did not complete.
			gameMgr.SetGameState(GameStateType.Ready2Hit);
		}

		protected virtual void OnEnterReady2Hit()
		{
			gameInfo.ResetResult();
			gameInfo.isSwing = false;
			gameInfo.isBuntReady = false;
			// The countdown starts at the full action limit; the update hook lowers it.
			gameInfo.pitchAndStealTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
		}

		/// <summary>
		/// The computer pitches at once; a user pitcher has the action time to choose his pitch,
		/// after which one is picked for him.
		/// </summary>
		protected virtual void OnUpdateReady2Hit()
		{
			if (gameInfo.pause)
				return;

			float limit = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
			// A countdown: with a limit of 10 and 3 s elapsed it reads 7. It keeps updating after
			// the pitch starts.
			gameInfo.pitchAndStealTime = limit - timer.Time;

			if (gameInfo.isPitchStart)
				return;

			// The computer and simulations pick a random pitch on the first update; a user pitcher
			// gets one once the limit is passed.
			if (defenseTeam.isAI || gameMgr.isSimulation || (timer.Active && limit < timer.Time))
			{
				timer.Active = false;
				gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
				gameMgr.OnSelectPitchType();
				gameMgr.SetGameState(GameStateType.ThrowWait);
			}
		}

		protected virtual void OnEnterThrowRelease() { }

		protected virtual void OnUpdateThrowRelease() { }

		protected virtual void OnEnterThrowWait() { }

		protected virtual void OnUpdateThrowWait()
		{
			// ThrowWait lasts a single update in the base module.
			timer.Active = false;
			gameMgr.SetGameState(GameStateType.ThrowStart);
		}

		protected virtual void OnEnterThrowStart()
		{
			gameCamera.ActiveViewCamera();
		}

		/// <summary>
		/// The pitch reaches the plate.
		/// </summary>
		protected virtual void OnEnterThrow()
		{
			gameMgr.defenseCoreMgr.ResetPlay();
			gameMgr.OnThrow();
		}

		protected virtual void OnUpdateThrow()
		{
			// The next state is read on every update but applied only after 0.6 s, so a hit flag
			// set during the pitch still counts.
			NextAfterTime(GameStateType.Throw, gameInfo.isHit ? GameStateType.Hit : GameStateType.ThrowEnd);
		}

		protected virtual void OnEnterHit()
		{
			gameMgr.OnHit();
			gameCamera.ActiveCamera(CameraType.TraceCamera_01);
			gameCamera.SetTarget(ballMgr.ballObject);
		}

		protected virtual void OnUpdateHit()
		{
			// A foul goes to ThrowEnd, a home run to HomeRun, and any other hit to Control.
			GameStateType next = GameStateType.Control;
			if (gameInfo.isFoul)
				next = GameStateType.ThrowEnd;
			else if (gameInfo.hitBallType == HITBALL_CATCH_TYPE.HomeRun)
				next = GameStateType.HomeRun;
			NextAfterTime(GameStateType.Hit, next);
		}

		protected virtual void OnExitHit() { }

		protected virtual void OnEnterThrowEnd() { }

		protected virtual void OnUpdateThrowEnd()
		{
			NextAfterTime(GameStateType.ThrowEnd, GameStateType.TurnEnd);
		}

		/// <summary>
		/// The ball is in play until the runners stop.
		/// </summary>
		protected virtual void OnUpdateControl()
		{
			if (false == IsEnabledTurnEnd())
			{
				// Holding the timer at zero means the 1.5 s are counted from when the runners
				// stop, not from the hit.
				timer.Time = 0f;
				return;
			}
			NextAfterTime(GameStateType.Control, GameStateType.ControlEnd);
		}

		protected virtual void OnEnterControlEnd()
		{
			gameMgr.OnPlayEnd();
		}

		protected virtual void OnUpdateControlEnd()
		{
			bool isScore = false;
			// Checks the batter and each runner through third; one scoring runner is enough to
			// show Score.
			for (runnerIndex index = runnerIndex.Batter; index <= runnerIndex.Runner3B; ++index)
			{
				RunnerAI runner = gameMgr.runnerAIMgr.GetRunner(index);
				if (null != runner && runner.isScore)
					isScore = true;
			}
			NextAfterTime(GameStateType.ControlEnd, isScore ? GameStateType.Score : GameStateType.TurnEnd);
		}

		protected virtual void OnEnterTurnEnd()
		{
			gameMgr.OnTurnEnd();
		}

		protected virtual void OnUpdateTurnEnd()
		{
			// The game manager decides the following state, such as the next batter, an inning
			// change or the game's end.
			NextAfterTime(GameStateType.TurnEnd, gameMgr.nextTurnState);
		}

		protected virtual void OnExitTurnEnd() { }

		protected virtual void OnEnterHomeRun()
		{
			gameMgr.gameDirection.PlayDirection(IngameDirectionType.HomeRun, false);
			gameCamera.ActiveCamera(CameraType.HomeRun);
		}

		protected virtual void OnUpdateHomeRun()
		{
			// The batter and the runners round the bases.
			if (false == IsEnabledTurnEnd())
				return;
			// Unlike Control, the timer keeps running while the runners circle, so once they stop
			// the 3 s may already be past and play moves on at once.
			NextAfterTime(GameStateType.HomeRun, GameStateType.TurnEnd);
		}

		protected virtual void OnExitHomeRun()
		{
			gameMgr.gameDirection.Stop();
		}

		protected virtual void OnUpdateScore()
		{
			NextAfterTime(GameStateType.Score, GameStateType.TurnEnd);
		}

		protected virtual void OnEnterChangeInning()
		{
			gameMgr.OnChangeInning();
			gameMgr.gameDirection.PlayDirection(IngameDirectionType.ChangeInning, false);
		}

		/// <summary>
		/// Waits for the server that follows the match to take the new half inning.
		/// </summary>
		protected virtual void OnUpdateChangeInning()
		{
			// The timer keeps running while waiting, so the 2 s may already be spent when the wait
			// ends.
			if (gameMgr.gameKeeper.isWaitInningChange)
				return;
			NextAfterTime(GameStateType.ChangeInning, GameStateType.ChangeInningEnd);
		}

		protected virtual void OnEnterChangeInningEnd()
		{
			gameMgr.gameDirection.Stop();
		}

		protected virtual void OnUpdateChangeInningEnd()
		{
			// ChangeInningEnd lasts one update and then brings up the next batter.
			timer.Active = false;
			gameMgr.SetGameState(GameStateType.BatterAdmission);
		}

		protected virtual void OnEnterChangePlayer() { }

		protected virtual void OnUpdateChangePlayer()
		{
			// After 1.5 s play returns to resumeState, which is BatterAdmission unless set
			// otherwise.
			NextAfterTime(GameStateType.ChangePlayer, resumeState);
		}

		protected virtual void OnEnterGameEnd()
		{
			gameMgr.OnGameEnd();
			gameMgr.gameDirection.PlayDirection(IngameDirectionType.GameEnd, false);
		}

		protected virtual void OnEnterGameExit()
		{
			gameMgr.OnGameExit();
		}

		protected virtual void OnEnterPause() { }

		/// <summary>
		/// The match stays paused until the pause is lifted.
		/// </summary>
		protected virtual void OnUpdatePause()
		{
			// Pause ignores the timer and resumes at resumeState as soon as the pause flag clears.
			if (false == gameInfo.pause)
				gameMgr.SetGameState(resumeState);
		}

		public void SetResumeState(GameStateType state)
		{
			// Sets where both Pause and ChangePlayer return.
			resumeState = state;
		}
		#endregion
	}
}
