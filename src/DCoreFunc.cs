/*
 * Helpers for a defensive play on a base: GetBaseAheadRunner picks the runner heading there,
 * GetRunnerRemainTime turns that runner's distance into seconds, and SetRunnerReachMotion starts a
 * reach motion.
 */
using Match;
using UnityEngine;

public class DCoreFunc
{
    /// <summary>
    /// At Base1, if no runner is found and no steal, hold or wild pitch is flagged, the batter
    /// counts while not out and running to first or still in the box. Other values up to 3 use the
    /// ahead-runner lookup, BaseH passes bJudge to the target-base lookup, and anything else gives
    /// null.
    /// </summary>
    public static RunnerAI GetBaseAheadRunner(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase, bool bJudge = false)
    {
        RunnerAI rai = null;

        if (TargetBase == DEFENSE_ACTION_BASE.Base1)
        {
            E_PLAYER_POSITION ePos = gameMgr.runnerAIMgr.GetRunnerAheadToBase((BaseType)TargetBase);
            rai = gameMgr.runnerAIMgr.GetRunner(ePos);

            if (rai == null)
            {
                if (gameMgr.defenseCoreMgr.StealOrHoldOrWildPitch == true)
                {
                    return null;
                }
                RunnerAI bRai = gameMgr.runnerAIMgr.GetRunner(runnerIndex.Batter);
                if (bRai != null && bRai.isOut == false)
                {
                    if (bRai.runState == runDirection.RunTo1B || bRai.runState == runDirection.OnBatterBox)
                    {
                        rai = bRai;
                    }
                }
            }
        }

        else if ((int)TargetBase <= 3)
        {
            E_PLAYER_POSITION ePos = gameMgr.runnerAIMgr.GetRunnerAheadToBase((BaseType)TargetBase);
            rai = gameMgr.runnerAIMgr.GetRunner(ePos);
        }
        else if (TargetBase == DEFENSE_ACTION_BASE.BaseH)
        {
            rai = gameMgr.runnerAIMgr.GetRunnerByCurrentTargetBase(BaseType.Base_H, bJudge);
        }

        return rai;
    }

    public static float GetRunnerRemainTime(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase)
    {
        RunnerAI rai = GetBaseAheadRunner(gameMgr, TargetBase);
        if (rai == null)
        {
            // -1 means no runner is heading to this base.
            return -1;
        }
        float fDistance = Vector3.Distance(MatchUtility.GetBasePos(TargetBase), rai.player.model.GetFootStepPos_YZero());
        // Distance uses the foot position at Y zero, so 9 units at speed 6 gives 1.5.
        float fTime = fDistance / gameMgr.runnerAIMgr.func.CalcRunnerSpeed(rai, true, -1);
        return fTime;
    }

    public static void SetRunnerReachMotion(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase)
    {
        RunnerAI rai = GetBaseAheadRunner(gameMgr, TargetBase);
        if (rai != null && rai.player != null)
        {
            // A runner already in the reach state keeps its current motion.
            if (rai.currState == runnerState.reach)
            {
                return;
            }
            Match.Instance.gameMgr.runnerAIMgr.SetEnableRun_Throw(rai.player.playerRole, (BaseType)TargetBase);
            rai.motion.SetReachMotion_ThrowBase();
        }
    }
}
