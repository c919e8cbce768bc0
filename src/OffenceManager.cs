/*
 * Drives the attacking side's runners during a play. It keeps four runner slots, the batter plus
 * the three base slots, and three parallel role tables: who stands on each base, who is heading to
 * each base, and who is waiting on a scoring judgment. Hit and catch events pass through
 * OnHitRunnerState and OnCatchRunnerState to helper state objects. SetBaseRun and its overloads
 * turn a target base into a run or turn state and send turn changes over the match protocol.
 * Initialize must run first, because it creates the helpers that Reset and most other methods use;
 * swing timing schedules delayed OnHit and OnRun calls.
 */
using Match;
using System;
using System.Diagnostics;
using UnityEngine;
public class OffenceManager
{
	private GameManager gameMgr;

	/// <summary>
	/// Read through gameMgr on each access, so it follows whatever GameInfo the manager holds at
	/// that moment; gameMgr must already be set by Initialize.
	/// </summary>
	private GameInfo gameInfo => gameMgr.gameInfo;

	public OffenceFunction func
	{
		get;
		private set;
	}

	public OffenceGameState gameState
	{
		get;
		private set;
	}

	private OffenceHitState hitState
	{
		get;
		set;
	}

	private OffenceCatchState catchState
	{
		get;
		set;
	}

	public HITBALL_CATCH_TYPE hitBallType
	{
		get;
		private set;
	}

	public int currOutCount
	{
		get;
		private set;
	}

	public bool isCatch
	{
		get;
		private set;
	}

	public bool isStealScene
	{
		get;
		private set;
	}

	public bool isTagupScene
	{
		get;
		private set;
	}

	/// <summary>
	/// Indexed by runnerIndex, and a null slot means no runner. Slot 0 is the batter, which is why
	/// several loops start at index 1 or Runner1B to leave it out.
	/// </summary>
	private RunnerAI[] runnerAI
	{
		get;
		set;
	}

	/// <summary>
	/// Roles waiting on a scoring judgment, each stored at the slot index of its own role; ePP_NONE
	/// marks an empty entry.
	/// </summary>
	private E_PLAYER_POSITION[] JudgewaitScoreRunner
	{
		get;
		set;
	}

	/// <summary>
	/// Role standing on each base, indexed by base value; SetRunner registers a runner at the base
	/// whose value equals its slot index.
	/// </summary>
	private E_PLAYER_POSITION[] onBaseRunner
	{
		get;
		set;
	}

	/// <summary>
	/// Role heading to each base. A role appears here at most once, and any target value at or past
	/// the array length is kept in slot 0.
	/// </summary>
	private E_PLAYER_POSITION[] aheadBaseRunner
	{
		get;
		set;
	}

	private bool isSimulator
	{
		get;
		set;
	}

	public void Destroy()
	{
	}

	/// <summary>
	/// Arrays are allocated only when null, so a second call keeps existing runners and base
	/// tables. The helpers are rebuilt on each call, and func must exist before Reset runs because
	/// Reset calls func.RefreshForcePlayer.
	/// </summary>
	public void Initialize(bool simulator, GameManager gm)
	{
		isSimulator = simulator;
		gameMgr = gm;
		if (runnerAI == null)
		{
			runnerAI = new RunnerAI[4];
		}
		if (JudgewaitScoreRunner == null)
		{
			JudgewaitScoreRunner = new E_PLAYER_POSITION[4];
		}
		if (onBaseRunner == null)
		{
			onBaseRunner = new E_PLAYER_POSITION[4];
		}
		if (aheadBaseRunner == null)
		{
			aheadBaseRunner = new E_PLAYER_POSITION[4];
		}
		hitState = new OffenceHitState(gameMgr);
		catchState = new OffenceCatchState(gameMgr);
		gameState = new OffenceGameState(gameMgr);
		func = new OffenceFunction(gameMgr);
		Reset();
	}

	public void OUpdate()
	{
		// Empty slots are skipped; each runner updates its player before its AI.
		for (int i = 0; i < runnerAI.Length; i++)
		{
			if (runnerAI[i] != null)
			{
				runnerAI[i].player.Update();
				runnerAI[i].Update();
			}
		}
	}

	/// <summary>
	/// Puts every runner back into wait at its reset position and rebuilds the role tables. With
	/// bTurnEnd true the runners are kept and each role is written into onBaseRunner at its slot.
	/// With false every slot is emptied: a runner in slot 2 leaves onBaseRunner[2] as ePP_NONE and
	/// runnerAI[2] null. The ahead and judgment tables are cleared either way.
	/// </summary>
	public void Reset(bool bTurnEnd = true)
	{
		isCatch = false;
		isStealScene = false;
		isTagupScene = false;
		hitBallType = HITBALL_CATCH_TYPE.None;
		for (int i = 0; i < 4; i++)
		{
			runnerIndex type = (runnerIndex)i;
			RunnerAI runner = GetRunner(type);
			if (runner != null)
			{
				runner.SetRunnerState(runnerState.wait, true);
				gameMgr.playerMgr.ResetPosition(runner.player);
				if (runner.player.parts != null)
				{
					runner.player.parts.SwitchPartsRole();
				}
				if (runner.player.animator != null)
				{
					runner.player.animator.Initialize();
				}
				if (runner.player.parameter != null)
				{
					runner.player.parameter.SetBool("bLeft", runner.player.isLeftHand);
				}
			}
			// This reads the slot before it is cleared below; on a non-turn-end reset the base
			// entry is emptied because its runner is removed.
			onBaseRunner[(int)type] = (E_PLAYER_POSITION)((runner != null && bTurnEnd) ? runner.player.playerRole : E_PLAYER_POSITION.ePP_NONE);
			aheadBaseRunner[(int)type] = E_PLAYER_POSITION.ePP_NONE;
			JudgewaitScoreRunner[(int)type] = E_PLAYER_POSITION.ePP_NONE;
			if (!bTurnEnd)
			{
				runnerAI[(int)type] = null;
			}
		}
		// Runs after the slots change, so force state matches the runners now present.
		func.RefreshForcePlayer();
	}

	/// <summary>
	/// Replays the hit. Base runners restart their clocks: a stealer with hitTime 2.0 and
	/// stealDelay 0.5 restarts at 1.5, and others restart at 0. The swing step is then reapplied
	/// with rewind so OnRun can be rescheduled, the hit reaction is recomputed from the defense's
	/// on-hit judgment, and the batter returns to the default batter spot for its hand.
	/// </summary>
	public void Rewind()
	{
		for (int i = 1; i < 4; i++)
		{
			runnerIndex type = (runnerIndex)i;
			RunnerAI runner = GetRunner(type);
			if (runner != null)
			{
				if (runner.isSteal)
				{
					runner.SetTime(gameMgr.hitTime - runner.stealDelay);
				}
				else
				{
					runner.SetTime(0f);
				}
			}
		}
		SetBatterHitStep(batter_hitstep.swing, true);
		OnHitRunnerState(gameInfo.isFoul, gameMgr.defenseCoreMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnHit));
		RunnerAI runner2 = GetRunner(runnerIndex.Batter);
		if (runner2 != null)
		{
			runner2.player.model.RepositionFootStep(true);
			runner2.player.model.SetPosition(MatchUtility.GetDefaultPosition(E_PLAYER_POSITION.ePP_BATTER, runner2.player.isLeftHand), bInterpolationFlag: true, bInitPostion: false);
		}
	}

	public void SetHitBalltype(HITBALL_CATCH_TYPE type)
	{
		hitBallType = type;
	}

	public void SetStealScene(bool bScene)
	{
		isStealScene = bScene;
	}

	public void SetTagupScene(bool bScene)
	{
		isTagupScene = bScene;
	}

	public void SetIsCatch(bool bCatch)
	{
		isCatch = bCatch;
	}

	/// <summary>
	/// Force state is refreshed and the out count captured before the hit state runs. currOutCount
	/// is set only here, so it keeps the count from the moment of the hit even if gameInfo.outCount
	/// changes later in the play.
	/// </summary>
	public void OnHitRunnerState(bool bFoul, HITBALL_CATCH_TYPE defType)
	{
		func.RefreshForcePlayer();
		currOutCount = gameInfo.outCount;
		hitBallType = defType;
		isStealScene = false;
		hitState.OnHitRunnerState(bFoul, defType);
	}

	public void OnCatchRunnerState(bool bSuccessCatch, HITBALL_CATCH_TYPE defType)
	{
		isCatch = bSuccessCatch;
		catchState.OnCatchRunnerState(bSuccessCatch, defType);
	}

	/// <summary>
	/// A role that maps outside the batter to third-base range yields no runner from GetRunner, so
	/// nothing happens.
	/// </summary>
	public void SetBaseRun(E_PLAYER_POSITION position, BaseType targetBase, runner_reach motion = runner_reach.none)
	{
		SetBaseRun(func.ConvertType2Index(position), targetBase, motion);
	}

	public void SetBaseRun(runnerIndex index, BaseType targetBase, runner_reach motion = runner_reach.none)
	{
		SetBaseRun(GetRunner(index), targetBase, motion);
	}

	/// <summary>
	/// Ignores the request for a missing runner, when the runner already targets that base and is
	/// not halfway, when the target lies behind its start base, or when func.IsAdvancedRun refuses
	/// it. A runner in halfway_return is always sent backward. Without a turn the runner simply
	/// runs, with an optional reach motion. With a turn it is recorded as heading to the base, the
	/// change is sent over the match protocol, and it enters the turn state.
	/// </summary>
	public void SetBaseRun(RunnerAI runner, BaseType targetBase, runner_reach motion = runner_reach.none)
	{
		if (runner == null)
		{
			return;
		}
		if (runner.targetBase == targetBase && runner.currState != runnerState.halfway)
		{
			return;
		}
		if (runner.startBase > targetBase)
		{
			return;
		}
		if (!func.IsAdvancedRun(runner, targetBase, out var isTurn, out var isForward))
		{
			return;
		}
		if (runner.currState == runnerState.halfway_return)
		{
			isForward = false;
		}
		runner.SetAdvanceRun(isForward);
		runner.SetTargetBase(targetBase);
		if (!isTurn)
		{
			runner.SetRunnerState(runnerState.run);
			if (motion != 0)
			{
				runner.motion.SetReachMotion(motion);
			}
		}
		else
		{
			SetAheadBaseRunner(runner.player.playerRole, targetBase);
			SetChangeToBase(runner.player.playerRole, isForward, targetBase);
			runner.SetRunnerState(runnerState.turn);
		}
	}

	/// <summary>
	/// Network variant: it skips the same-target and start-base checks and takes no reach motion.
	/// It also replaces the direction from IsAdvancedRun with a plain base comparison, so a runner
	/// on Base_2 sent to Base_1 runs backward.
	/// </summary>
	public void SetBaseRun_Network(E_PLAYER_POSITION eType, BaseType targetBase)
	{
		RunnerAI runner = GetRunner(eType);
		if (runner == null)
		{
			return;
		}
		bool isTurn = false;
		bool isForward = true;
		if (func.IsAdvancedRun(runner, targetBase, out isTurn, out isForward))
		{
			isForward = runner.currentBase < targetBase;
			runner.SetAdvanceRun(isForward);
			runner.SetTargetBase(targetBase);
			if (isTurn)
			{
				SetAheadBaseRunner(eType, runner.targetBase);
				SetChangeToBase(runner.player.playerRole, isForward, runner.targetBase);
				runner.SetRunnerState(runnerState.turn);
			}
			else
			{
				runner.SetRunnerState(runnerState.run);
			}
		}
	}

	/// <summary>
	/// First, second and third base each have a forward and a backward direction. Every other
	/// target, None included, maps to RunToH whatever isFoward says. The result is sent at once
	/// through the match protocol together with pathStartBase.
	/// </summary>
	public void SetChangeToBase(E_PLAYER_POSITION position, bool isFoward, BaseType targetBase, BaseType pathStartBase = BaseType.None)
	{
		runDirection runDirection = runDirection.None;
		switch (targetBase)
		{
		case BaseType.Base_1:
			runDirection = ((!isFoward) ? runDirection.RunTo1B_1P_J : runDirection.RunTo1B);
			break;
		case BaseType.Base_2:
			runDirection = ((!isFoward) ? runDirection.RunTo2B_1P_J : runDirection.RunTo2B);
			break;
		case BaseType.Base_3:
			runDirection = ((!isFoward) ? runDirection.RunTo3B_1P_J : runDirection.RunTo3B);
			break;
		default:
			runDirection = runDirection.RunToH;
			break;
		}
		Instance.matchProtocol.OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(position, runDirection, pathStartBase);
	}

	/// <summary>
	/// Always marks the runner as having to return, but switches it to returnbase only when
	/// gameState.IsStealStopState reports true for it.
	/// </summary>
	public void SetReturnRunner(RunnerAI runner, bool isTagup = false)
	{
		if (runner != null)
		{
			runner.SetMustReturn(bState: true);
			if (gameState.IsStealStopState(runner, true))
			{
				runner.SetRunnerState(runnerState.returnbase);
			}
		}
	}

	/// <summary>
	/// Starts at index 1, so the batter slot is left out.
	/// </summary>
	public void SetReturnRunner(bool isTagup = false)
	{
		for (int i = 1; i < 4; i++)
		{
			runnerIndex index = (runnerIndex)i;
			SetReturnRunner(GetRunner(index), isTagup);
		}
	}

	/// <summary>
	/// Does nothing for a missing runner, with two outs, or when the steal-stop check is true. A
	/// halfway runner switches to halfway_return. Any other runner is sent to its start base, which
	/// passes SetBaseRun's behind-start check because the two bases are equal.
	/// </summary>
	public void SetReturnBase(RunnerAI runner)
	{
		if (runner == null || gameMgr.gameInfo.outCount == 2 || gameState.IsStealStopState(runner, true))
		{
			return;
		}
		if (runner.currState == runnerState.halfway)
		{
			runner.SetRunnerState(runnerState.halfway_return);
			return;
		}
		SetBaseRun(runner, runner.startBase);
	}

	/// <summary>
	/// Looks at the role one below position. If that runner targets the same base, is neither
	/// heading to nor targeting first, and is not forced, the method first recurses one role and
	/// one base lower. It then sends that runner back to its current base and returns true, so a
	/// chain of preceding runners is pushed back, the lowest first. Any other case changes nothing
	/// and returns false.
	/// </summary>
	public bool ForceBackRun_PrevRunner(E_PLAYER_POSITION position, BaseType targetBase)
	{
		RunnerAI runner = GetRunner(position);
		RunnerAI runner2 = GetRunner(position - 1);
		if (runner == null || runner2 == null)
		{
			return false;
		}
		if (runner2.targetBase == targetBase)
		{
			if (runner2.runState != runDirection.RunTo1B && runner2.targetBase != BaseType.Base_1 && !runner2.isForce)
			{
				ForceBackRun_PrevRunner(position - 1, (BaseType)(targetBase - 1));
				SetBaseRun(runner2, runner2.currentBase);
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Ignores the zero value and roles already listed. Otherwise it stores the role at its runner
	/// slot, skipping roles that convert to a negative index.
	/// </summary>
	public void SetJudgewaitScoreRunner(E_PLAYER_POSITION addPosition)
	{
		if (addPosition != 0 && Array.IndexOf(JudgewaitScoreRunner, addPosition) == -1)
		{
			runnerIndex runnerIndex = func.ConvertType2Index(addPosition);
			if (0 <= runnerIndex)
			{
				JudgewaitScoreRunner[(int)runnerIndex] = addPosition;
			}
		}
	}

	public E_PLAYER_POSITION GetJudgewaitScoreRunner(int index)
	{
		return JudgewaitScoreRunner[index];
	}

	/// <summary>
	/// -1 clears every entry; any other value clears only that index and must lie within 0 to 3.
	/// </summary>
	public void ResetJudgewaitScoreRunner(int index = -1)
	{
		if (index == -1)
		{
			for (int i = 0; i < JudgewaitScoreRunner.Length; i++)
			{
				JudgewaitScoreRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			}
		}
		else
		{
			JudgewaitScoreRunner[index] = E_PLAYER_POSITION.ePP_NONE;
		}
	}

	/// <summary>
	/// With isIgnore nothing changes. Registering moves the role to targetBase only when that base
	/// is in range and empty, and clears the role's old entry. If the base is taken, the role stays
	/// where it was. With isReg false the role is just removed.
	/// </summary>
	public void SetOnBaseRunner(BaseType targetBase, E_PLAYER_POSITION position, bool isIgnore, bool isReg = true)
	{
		if (!isIgnore)
		{
			int oldBase = Array.IndexOf(onBaseRunner, position);
			if (isReg)
			{
				if (((int)targetBase >= 0 && (int)targetBase < onBaseRunner.Length) && onBaseRunner[(int)targetBase] == E_PLAYER_POSITION.ePP_NONE)
				{
					if (oldBase != -1)
					{
						onBaseRunner[oldBase] = E_PLAYER_POSITION.ePP_NONE;
					}
					onBaseRunner[(int)targetBase] = position;
				}
			}
			else if (oldBase != -1)
			{
				onBaseRunner[oldBase] = E_PLAYER_POSITION.ePP_NONE;
			}
		}
	}

	/// <summary>
	/// Targets with value 4 or more read as empty.
	/// </summary>
	public E_PLAYER_POSITION GetOnBaseRunner(BaseType targetBase)
	{
		if ((int)targetBase < 4)
		{
			return onBaseRunner[(int)targetBase];
		}
		return E_PLAYER_POSITION.ePP_NONE;
	}

	/// <summary>
	/// Every entry holding this role is cleared first, so a runner heads to at most one base.
	/// isInit only clears. Otherwise the role is stored, with out-of-range targets going to slot 0,
	/// and the defense is told which base is being run to.
	/// </summary>
	public void SetAheadBaseRunner(E_PLAYER_POSITION position, BaseType targetBase = BaseType.Base_1, bool isInit = false)
	{
		for (int i = 0; i < aheadBaseRunner.Length; i++)
		{
			if (aheadBaseRunner[i] == position)
			{
				aheadBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			}
		}
		if (!isInit)
		{
			if ((int)targetBase >= aheadBaseRunner.Length)
			{
				aheadBaseRunner[0] = position;
			}
			else
			{
				aheadBaseRunner[(int)targetBase] = position;
			}
			gameMgr.defenseCoreMgr.OnRunnerRun(targetBase);
		}
	}

	/// <summary>
	/// Returns the array index, so 0 can mean a target stored in the overflow slot; returns -1 when
	/// the role is heading nowhere.
	/// </summary>
	public int GetRunnerAheadToBase(E_PLAYER_POSITION position)
	{
		for (int i = 0; i < aheadBaseRunner.Length; i++)
		{
			if (aheadBaseRunner[i] == position)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Slot 0 answers for any target past the array. For first base with no registered runner
	/// during a hit, the batter is reported while it is not out and still in the box or running to
	/// first.
	/// </summary>
	public E_PLAYER_POSITION GetRunnerAheadToBase(BaseType targetBase)
	{
		if ((int)targetBase >= aheadBaseRunner.Length)
		{
			return aheadBaseRunner[0];
		}
		if (targetBase == BaseType.Base_1 && aheadBaseRunner[(int)targetBase] == E_PLAYER_POSITION.ePP_NONE && gameInfo.isHit)
		{
			RunnerAI runner = GetRunner(runnerIndex.Batter);
			if (runner != null && runner.player != null && !runner.isOut && (runner.runState == runDirection.OnBatterBox || runner.runState == runDirection.RunTo1B))
			{
				return E_PLAYER_POSITION.ePP_BATTER;
			}
		}
		return aheadBaseRunner[(int)targetBase];
	}

	/// <summary>
	/// The slot is assigned from player.aiRunner inside the condition. A player without one
	/// therefore leaves a valid slot null and skips registration. A runner in slot 2 is registered
	/// on the base whose value is 2.
	/// </summary>
	public void SetRunner(Player player)
	{
		if (player == null)
		{
			return;
		}
		runnerIndex runnerIndex = func.ConvertType2Index(player.playerRole);
		if (-1 < (int)runnerIndex && (runnerAI[(int)runnerIndex] = player.aiRunner) != null)
		{
			SetOnBaseRunner((BaseType)runnerIndex, player.playerRole, isIgnore: false);
			func.RefreshForcePlayer();
		}
	}

	/// <summary>
	/// Indexes outside Batter to Runner3B return null instead of throwing.
	/// </summary>
	public RunnerAI GetRunner(runnerIndex index)
	{
		if (index < runnerIndex.Batter || index > runnerIndex.Runner3B)
		{
			return null;
		}
		return runnerAI[(int)index];
	}

	public RunnerAI GetRunner(E_PLAYER_POSITION position)
	{
		return GetRunner(func.ConvertType2Index(position));
	}

	/// <summary>
	/// For home, the method scans from third base down to the batter for a runner that is not out,
	/// is heading home or on home, and has not scored, unless isJudge is set. Failing that, it
	/// returns a stealing third-base runner. Other bases use the run-state offsets below and do not
	/// check out or score flags; the first match from the batter up wins.
	/// </summary>
	public RunnerAI GetRunnerByCurrentTargetBase(BaseType currBase, bool isJudge = false)
	{
		if (currBase == BaseType.Base_H)
		{
			for (runnerIndex runnerIndex = runnerIndex.Runner3B; runnerIndex >= runnerIndex.Batter; runnerIndex--)
			{
				RunnerAI runner = GetRunner(runnerIndex);
				if (runner != null && !runner.isOut && (isJudge || !runner.isScore) && (runner.runState == runDirection.OnBaseH || runner.runState == runDirection.RunToH))
				{
					return runner;
				}
			}
			RunnerAI runner2 = GetRunner(runnerIndex.Runner3B);
			if (runner2 != null && runner2.isSteal)
			{
				return runner2;
			}
		}
		else
		{
			// With first base as 1, baseOffset is the base offset. Offsets 1, 5 and 9 assume runDirection
			// lays out three groups of four per base, so for second base (baseOffset 1) the states 2, 6
			// and 10 match.
			int baseOffset = (int)currBase - 1;
			for (runnerIndex index = runnerIndex.Batter; (int)index < 4; index++)
			{
				RunnerAI runner3 = GetRunner(index);
				if (runner3 != null && ((int)runner3.runState == 1 + baseOffset || (int)runner3.runState == 5 + baseOffset || (int)runner3.runState == 9 + baseOffset))
				{
					return runner3;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Slots are checked from the batter up, so if several runners reserve the same base, the
	/// lowest slot is returned.
	/// </summary>
	public RunnerAI GetNextBasePlayer(BaseType nextBase)
	{
		for (runnerIndex runnerIndex = runnerIndex.Batter; runnerIndex <= runnerIndex.Runner3B; runnerIndex++)
		{
			RunnerAI runner = GetRunner(runnerIndex);
			if (runner != null && nextBase == runner.reserveBase)
			{
				return runner;
			}
		}
		return null;
	}

	/// <summary>
	/// The batter slot is not counted; true means all three base slots are empty.
	/// </summary>
	public bool IsEmptyRunner()
	{
		for (runnerIndex runnerIndex = runnerIndex.Runner1B; runnerIndex <= runnerIndex.Runner3B; runnerIndex++)
		{
			RunnerAI runner = GetRunner(runnerIndex);
			if (runner != null)
			{
				return false;
			}
		}
		return true;
	}

	public void ClearRunner()
	{
		DestroyRunner(E_PLAYER_POSITION.ePP_RUNNER_1B);
		DestroyRunner(E_PLAYER_POSITION.ePP_RUNNER_2B);
		DestroyRunner(E_PLAYER_POSITION.ePP_RUNNER_3B);
	}

	/// <summary>
	/// The player is hidden before the slot is cleared. Roles that map to IndexError and slots that
	/// are already empty are ignored.
	/// </summary>
	public void DestroyRunner(E_PLAYER_POSITION position)
	{
		runnerIndex runnerIndex = func.ConvertType2Index(position);
		if (runnerIndex != runnerIndex.IndexError && runnerAI[(int)runnerIndex] != null)
		{
			runnerAI[(int)runnerIndex].player.SetActive(bActive: false);
			runnerAI[(int)runnerIndex] = null;
		}
	}

	/// <summary>
	/// Activating asks the player manager to set up the role, then resets the player, places it,
	/// sets the AI lead position from its start base and turns on the bLead animator flag.
	/// ePP_RUNNER_TOTAL with isActive false clears all three base runners. Force state is refreshed
	/// in every case.
	/// </summary>
	public void ActiveRunner(E_PLAYER_POSITION position, bool isActive, int order = 0)
	{
		if (isActive)
		{
			gameMgr.playerMgr.SetRunner(position, order);
			Player player = gameMgr.playerMgr.GetPlayer(position);
			if (player != null)
			{
				player.Reset();
				gameMgr.playerMgr.ResetPosition(player);
				func.SetAILeadPosition((int)player.aiRunner.startBase);
				player.animator.parameter.SetBool(atk_runner.bLead.ToString(), value: true);
			}
		}
		else if (position == E_PLAYER_POSITION.ePP_RUNNER_TOTAL)
		{
			ClearRunner();
		}
		else
		{
			DestroyRunner(position);
		}
		func.RefreshForcePlayer();
	}

	/// <summary>
	/// Moves a runner's AI from the src slot to the dst slot, then renames its role and its scene
	/// object. Only the dst entry of onBaseRunner is written. A batter moving on has its parts
	/// switched to the runner set. If dst converts to the Destroy index, the src runner is removed
	/// instead.
	/// </summary>
	public void RefreshRunnerRole(E_PLAYER_POSITION src, E_PLAYER_POSITION dst, bool isOut = false)
	{
		if (src == dst)
		{
			return;
		}
		runnerIndex runnerIndex = func.ConvertType2Index(src);
		runnerIndex runnerIndex2 = func.ConvertType2Index(dst);
		if (runnerIndex2 != runnerIndex.Destroy)
		{
			runnerAI[(int)runnerIndex2] = runnerAI[(int)runnerIndex];
			runnerAI[(int)runnerIndex] = null;
			RunnerAI runner = runnerAI[(int)runnerIndex2];
			if (runner != null)
			{
				runner.player.playerRole = dst;
				if (runner.player.model != null)
				{
					runner.player.model.gameObject.name = dst.ToString();
				}
				onBaseRunner[(int)runnerIndex2] = dst;
				if (src == E_PLAYER_POSITION.ePP_BATTER && runner != null && runner.player != null && runner.player.parts != null)
				{
					runner.player.parts.SwitchPartsRole();
				}
			}
		}
		else
		{
			DestroyRunner(src);
			runnerAI[(int)runnerIndex] = null;
		}
	}

	/// <summary>
	/// ePP_NONE applies the flag to every runner; any other role affects only the runner holding
	/// that role.
	/// </summary>
	public void SetEnableRun(bool isEnable, E_PLAYER_POSITION position = E_PLAYER_POSITION.ePP_NONE)
	{
		for (int i = 0; i < 4; i++)
		{
			runnerIndex index = (runnerIndex)i;
			RunnerAI runner = GetRunner(index);
			if (runner != null && (position == E_PLAYER_POSITION.ePP_NONE || position == runner.player.playerRole))
			{
				runner.SetEnableRun(isEnable);
			}
		}
	}

	/// <summary>
	/// The runner for playerRole is stopped, and it gets targetBase only when its stealDelay is
	/// exactly 0. Every other runner is allowed to run.
	/// </summary>
	public void SetEnableRun_Throw(E_PLAYER_POSITION playerRole, BaseType targetBase)
	{
		runnerIndex runnerIndex = func.ConvertType2Index(playerRole);
		for (int i = 0; i < runnerAI.Length; i++)
		{
			if (runnerAI[i] == null)
			{
				continue;
			}
			if ((int)runnerIndex == i)
			{
				if (runnerAI[i].stealDelay == 0f)
				{
					runnerAI[i].SetTargetBase(targetBase);
				}
				runnerAI[i].SetEnableRun(isEnable: false);
			}
			else
			{
				runnerAI[i].SetEnableRun(isEnable: true);
			}
		}
	}

	/// <summary>
	/// runnerIndex.Total applies the hold to each occupied slot the loop visits, starting at
	/// Runner1B; any other index affects that runner alone.
	/// </summary>
	public void SetRunnerCatchHold(bool bActive, runnerIndex index)
	{
		if (index == runnerIndex.Total)
		{
			for (runnerIndex runnerIndex = runnerIndex.Runner1B; (int)runnerIndex < 3; runnerIndex++)
			{
				RunnerAI runner = GetRunner(runnerIndex);
				if (runner != null)
				{
					runner.SetCatchHold(bActive);
				}
			}
		}
		else
		{
			RunnerAI runner2 = GetRunner(index);
			if (runner2 != null)
			{
				runner2.SetCatchHold(bActive);
			}
		}
	}

	/// <summary>
	/// Each of the eight occupied or empty combinations of the three base slots maps to one value;
	/// the batter slot plays no part.
	/// </summary>
	public BaseRunnerState GetBaseRunnerState()
	{
		bool has1B = null != GetRunner(runnerIndex.Runner1B);
		bool has2B = null != GetRunner(runnerIndex.Runner2B);
		bool has3B = null != GetRunner(runnerIndex.Runner3B);
		if (!has1B && !has2B && !has3B)
		{
			return BaseRunnerState.None;
		}
		if (has1B && !has2B && !has3B)
		{
			return BaseRunnerState.Base1B;
		}
		if (!has1B && has2B && !has3B)
		{
			return BaseRunnerState.Base2B;
		}
		if (!has1B && !has2B && has3B)
		{
			return BaseRunnerState.Base3B;
		}
		if (has1B && has2B && !has3B)
		{
			return BaseRunnerState.Base1B2B;
		}
		if (has1B && !has2B && has3B)
		{
			return BaseRunnerState.Base1B3B;
		}
		if (!has1B && has2B && has3B)
		{
			return BaseRunnerState.Base2B3B;
		}
		if (has1B && has2B && has3B)
		{
			return BaseRunnerState.BaseFull;
		}
		return BaseRunnerState.Total;
	}

	/// <summary>
	/// score counts from the batter slot, so a scoring batter is included; the other types count
	/// base runners only. With the batter and a second-base runner both scored, score gives 2,
	/// while alive counts neither.
	/// </summary>
	public int GetRunnerCount(runnerCountType type)
	{
		int count = 0;
		runnerIndex index = ((type == runnerCountType.score) ? runnerIndex.Batter : runnerIndex.Runner1B);
		for (runnerIndex runnerIndex = index; (int)runnerIndex < 4; runnerIndex++)
		{
			RunnerAI runner = GetRunner(runnerIndex);
			if (runner == null)
			{
				continue;
			}
			switch (type)
			{
			case runnerCountType.normal:
				count++;
				break;
			case runnerCountType.alive:
				if (!runner.isOut && !runner.isScore)
				{
					count++;
				}
				break;
			case runnerCountType.dead:
				if (runner.isOut)
				{
					count++;
				}
				break;
			case runnerCountType.score:
				if (runner.isScore)
				{
					count++;
				}
				break;
			}
		}
		return count;
	}

	/// <summary>
	/// Reads the batter's nHitStep animator integer and applies it as a batter_hitstep, so the
	/// logic follows the animation.
	/// </summary>
	public void UpdateBatterHitStep()
	{
		RunnerAI runner = GetRunner(runnerIndex.Batter);
		if (runner != null && !(runner.motion == null))
		{
			SetBatterHitStep((batter_hitstep)runner.player.parameter.GetInt(atk_batter.nHitStep.ToString()));
		}
	}

	/// <summary>
	/// Plays the step motion first. For hit, it schedules OnHit after the hit event delay and sums
	/// the hit-to-swing section time. For swing, it takes the swing time and notes a homerun swing.
	/// OnRun is scheduled after runDelay only on rewind for a fair, non-homerun hit, so the swing
	/// call made from OnHit never schedules it.
	/// </summary>
	public void SetBatterHitStep(batter_hitstep hitstep, bool rewind = false)
	{
		RunnerAI runner = GetRunner(runnerIndex.Batter);
		if (runner != null && runner.motion != null)
		{
			runner.motion.OnBatterHitStepMotion(hitstep);
		}
		bool isHomerun = false;
		float runDelay = 0f;
		switch (hitstep)
		{
		case batter_hitstep.hit:
			DInvokeManager.Invoke("offence_OnHit", OnHit, RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_hit_event_delay));
			runDelay = GetHitStepSectionTime(batter_hitstep.hit, batter_hitstep.swing, gameInfo.swingType, gameInfo.isBuntReady, runner.player.isLeftHand);
			break;
		case batter_hitstep.swing:
			runDelay = GetHitStepTime(batter_hitstep.swing, gameInfo.swingType, gameInfo.isBuntReady, runner.player.isLeftHand);
			isHomerun = gameInfo.swingType == batter_swing.hit_homerun_1 || gameInfo.swingType == batter_swing.hit_homerun_2;
			break;
		}
		if (rewind && gameInfo.isHit && !gameInfo.isFoul && !isHomerun)
		{
			DInvokeManager.Invoke("offence_OnRun", OnRun, runDelay);
		}
	}

	public void OnBunt(bool bBunt)
	{
		RunnerAI runner = GetRunner(runnerIndex.Batter);
		if (runner != null && !(runner.motion == null))
		{
			runner.player.parameter.SetBool(atk_batter.bBunt.ToString(), bBunt);
		}
	}

	/// <summary>
	/// With a bunt readied, the batter moves straight to the swing step after the hit event.
	/// </summary>
	public void OnHit()
	{
		gameMgr.OnAnimatorEvent(AnimatorEventType.Hit, gameMgr.attackTeam.curBatter);
		if (gameInfo.isBuntReady)
		{
			SetBatterHitStep(batter_hitstep.swing);
		}
	}

	/// <summary>
	/// Switches the batter's parts to the runner set. A batter already out plays the first-base out
	/// ending; otherwise it is sent to first base.
	/// </summary>
	public void OnRun()
	{
		RunnerAI runner = GetRunner(runnerIndex.Batter);
		if (runner != null)
		{
			runner.player.parts.SwitchBatter2Runner();
			if (runner.isOut)
			{
				runner.motion.SetRunEndMotion(runner_reach.base1_out, true);
			}
			else
			{
				SetBaseRun(runnerIndex.Batter, BaseType.Base_1);
			}
		}
	}

	/// <summary>
	/// Bunting changes only the hit step time; steps other than ready, hit and swing take 0.
	/// </summary>
	public float GetHitStepTime(batter_hitstep step, batter_swing swingType, bool bBunt, bool isLeft)
	{
		switch (step)
		{
		case batter_hitstep.ready:
			return RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_hit_ready);
		case batter_hitstep.hit:
			if (bBunt)
			{
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_bunt_hit);
			}
			return RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_hit);
		case batter_hitstep.swing:
			return GetSwingTime(swingType, isLeft);
		default:
			return 0f;
		}
	}

	/// <summary>
	/// Adds GetHitStepTime for every step from start to end inclusive, in enum order; a start after
	/// end gives 0.
	/// </summary>
	public float GetHitStepSectionTime(batter_hitstep start, batter_hitstep end, batter_swing swingType, bool bBunt, bool isLeft)
	{
		float totalTime = 0f;
		for (batter_hitstep batter_hitstep = start; batter_hitstep <= end; batter_hitstep++)
		{
			totalTime += GetHitStepTime(batter_hitstep, swingType, bBunt, isLeft);
		}
		return totalTime;
	}

	/// <summary>
	/// A normal swing picks one of nine timings by the current strike zone and the batter's hand,
	/// and a zone outside those nine breaks out to 0. Power and bunt swings use one value each, and
	/// other swing types give 0.
	/// </summary>
	public float GetSwingTime(batter_swing swingType, bool isLeft)
	{
		switch (swingType)
		{
		case batter_swing.hit_normal:
			switch (gameInfo.strikezoneType)
			{
			case strikezoneArea.top_left:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_1);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_1);
			case strikezoneArea.top_center:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_2);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_2);
			case strikezoneArea.top_right:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_3);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_3);
			case strikezoneArea.mid_left:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_4);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_4);
			case strikezoneArea.mid_center:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_5);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_5);
			case strikezoneArea.mid_right:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_6);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_6);
			case strikezoneArea.bottom_left:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_7);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_7);
			case strikezoneArea.bottom_center:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_8);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_8);
			case strikezoneArea.bottom_right:
				if (isLeft)
				{
					return RunnerMotionConstTBL.GetData(RunnerMotionConstType.L_time_normal_swing_9);
				}
				return RunnerMotionConstTBL.GetData(RunnerMotionConstType.R_time_normal_swing_9);
			}
			break;
		case batter_swing.hit_power:
			return RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_power_swing);
		case batter_swing.bunt_swing:
			return RunnerMotionConstTBL.GetData(RunnerMotionConstType.time_bunt_swing);
		}
		return 0f;
	}

	/// <summary>
	/// Without a batter, the outputs fall back to no swing in the middle-center zone.
	/// </summary>
	public void GetSwingMotion(bool isBunt, out batter_swing swingType, out strikezoneArea zoneType)
	{
		Player batter = gameMgr.playerMgr.batter;
		if (batter != null)
		{
			batter.aiRunner.motion.GetHitSwingMotion(isBunt, out swingType, out zoneType);
		}
		else
		{
			swingType = batter_swing.none;
			zoneType = strikezoneArea.mid_center;
		}
	}

	/// <summary>
	/// Null runners are ignored.
	/// </summary>
	public void SetRunnerRunStep(RunnerAI runner, runner_runstep step)
	{
		if (runner != null)
		{
			runner.motion.SetRunStepMotion(step, true);
		}
	}

	/// <summary>
	/// The Conditional attribute removes calls, including the evaluation of their arguments, from
	/// builds without DEBUG defined; the same holds for the two methods below.
	/// </summary>
	[Conditional("DEBUG")]
	public void _Log(string _log)
	{
		UnityEngine.Debug.Log(_log);
	}

	[Conditional("DEBUG")]
	public void _LogWarning(string _log)
	{
		UnityEngine.Debug.LogWarning(_log);
	}

	[Conditional("DEBUG")]
	public void _LogError(string _log)
	{
		UnityEngine.Debug.LogError(_log);
	}
}
