/*
 * Tracks one runner through a run. Start places him on a base in the wait state. SetTargetBase and
 * SetRunnerState then begin a run or a return. Update adds frame time each tick until the run's
 * computed length is reached, then calls Arrive, which stands him on the target base or scores him
 * at home. SetOut and SetScore end his play, and from then on Update and isRunning ignore him.
 * Update also pauses while enableRun is false or isCatchHold is set.
 */
using Match;
using UnityEngine;

/// <summary>
/// A batter or runner on the bases: where he stands, where he runs and what became of him. A run
/// takes the distance between the bases over the runner's speed; the runner stands on the target
/// base when it ends.
/// </summary>
public class RunnerAI
{
	/// <summary>
	/// Only enableRun is set here. Call Start before any run so that the bases, state and flags
	/// hold real values.
	/// </summary>
	public RunnerAI(Match.Player player)
	{
		this.player = player;
		motion = new RunnerMotion(this);
		enableRun = true;
	}

	public Match.Player player { get; private set; }
	public RunnerMotion motion { get; private set; }

	public runnerState currState { get; private set; }
	public runDirection runState { get; private set; }

	public BaseType startBase { get; private set; }
	public BaseType currentBase { get; private set; }
	public BaseType targetBase { get; private set; }
	public BaseType reserveBase { get; private set; }

	public bool isOut { get; private set; }
	public bool isScore { get; private set; }
	public bool isSteal { get; private set; }
	public bool isForce { get; set; }
	public bool isAdvance { get; private set; }
	public bool isMustReturn { get; private set; }
	public bool isCatchHold { get; private set; }
	public bool enableRun { get; private set; }
	public float stealDelay { get; private set; }
	public float runTime { get; private set; }

	/// <summary>
	/// Puts the runner on a base, or in the batter's box for BaseType.None, waiting.
	/// </summary>
	public void Start(BaseType onBase)
	{
		startBase = onBase;
		currentBase = onBase;
		targetBase = onBase;
		reserveBase = onBase;
		// On a base, runState is the on-base direction for that base, not a running direction.
		runState = MatchUtility.GetOnBaseDirection(onBase);
		currState = runnerState.wait;
		isOut = false;
		isScore = false;
		isSteal = false;
		isAdvance = false;
		isMustReturn = false;
		isCatchHold = false;
		enableRun = true;
		stealDelay = 0f;
		runTime = 0f;
	}

	public void SetRunnerState(runnerState state, bool bForce = false)
	{
		// A repeat of the current state is ignored unless bForce is set, so a repeat call does not
		// restart runTime.
		if (currState == state && false == bForce)
			return;

		currState = state;
		switch (state)
		{
			case runnerState.run:
			case runnerState.turn:
				runTime = 0f;
				// A target below the current base in enum order means running back, so the return
				// direction is used. For example, from Base_2 to Base_1 this gives RunTo1B_1P_J.
				runState = (targetBase < currentBase) ? GetReturnDirection(targetBase) : MatchUtility.GetRunDirection(targetBase);
				break;
			case runnerState.returnbase:
			case runnerState.halfway_return:
				// Both return states always head to startBase and overwrite any target set before.
				targetBase = startBase;
				runTime = 0f;
				runState = GetReturnDirection(startBase);
				break;
			case runnerState.wait:
			case runnerState.reach:
				runState = MatchUtility.GetOnBaseDirection(currentBase);
				break;
		}
	}

	static runDirection GetReturnDirection(BaseType onBase)
	{
		switch (onBase)
		{
			case BaseType.Base_1: return runDirection.RunTo1B_1P_J;
			case BaseType.Base_2: return runDirection.RunTo2B_1P_J;
			case BaseType.Base_3: return runDirection.RunTo3B_1P_J;
			// Base_H, None and every other value fall to OnBatterBox.
			default:			  return runDirection.OnBatterBox;
		}
	}

	public void SetTargetBase(BaseType target)
	{
		// reserveBase follows every new target. Start resets it to the start base.
		targetBase = target;
		reserveBase = target;
	}

	public void SetAdvanceRun(bool bAdvance) { isAdvance = bAdvance; }
	public void SetCatchHold(bool bActive) { isCatchHold = bActive; }
	public void SetEnableRun(bool isEnable) { enableRun = isEnable; }
	public void SetMustReturn(bool bState) { isMustReturn = bState; }
	public void SetTime(float time) { runTime = time; }

	public void SetSteal(float delay)
	{
		isSteal = true;
		stealDelay = delay;
	}

	public void SetOut()
	{
		// Only the flag and state change. currentBase and runState stay where the out happened.
		isOut = true;
		currState = runnerState.reach;
	}

	public void SetScore()
	{
		isScore = true;
		currentBase = BaseType.Base_H;
		runState = runDirection.OnBaseH;
		currState = runnerState.reach;
	}

	/// <summary>
	/// Seconds the run to the target takes at the runner's speed.
	/// </summary>
	public float GetRunTime()
	{
		// Bases are counted by enum difference, 27.43 per base. For example, Base_1 to Base_3 is a
		// difference of 2, giving 54.86; at speed 7 that is about 7.84 seconds. A speed of zero
		// gives infinity, so Update never arrives.
		int bases = Mathf.Abs((int)targetBase - (int)currentBase);
		return bases * 27.43f / Instance.gameMgr.runnerAIMgr.func.CalcRunnerSpeed(this, true, -1);
	}

	/// <summary>
	/// Ends a run at once, on the target base.
	/// </summary>
	public void Arrive()
	{
		switch (currState)
		{
			case runnerState.run:
			case runnerState.turn:
			case runnerState.returnbase:
			case runnerState.halfway_return:
				// runTime takes the full length, so an early Arrive reads as a finished run.
				runTime = GetRunTime();
				// A run that ends at home scores, and the runner is not stood on a base.
				if (targetBase == BaseType.Base_H)
				{
					SetScore();
				}
				else
				{
					currentBase = targetBase;
					currState = runnerState.reach;
					runState = MatchUtility.GetOnBaseDirection(currentBase);
				}
				break;
		}
	}

	public bool isRunning
	{
		get
		{
			// Out or scored runners count as not running, whatever currState holds.
			if (isOut || isScore)
				return false;
			return currState == runnerState.run || currState == runnerState.turn || currState == runnerState.returnbase || currState == runnerState.halfway_return;
		}
	}

	public void Update()
	{
		// The runner is frozen while out, scored, disabled or held; runTime does not grow.
		if (isOut || isScore || false == enableRun || isCatchHold)
			return;

		switch (currState)
		{
			case runnerState.run:
			case runnerState.turn:
			case runnerState.returnbase:
			case runnerState.halfway_return:
				// GetRunTime is recomputed every frame, so a change in speed during a run moves
				// its end.
				runTime += Time.deltaTime;
				if (GetRunTime() <= runTime)
					Arrive();
				break;
		}
	}
}
