/*
 * Lets a cheat place runners on base: ActiveRunner clears all three bases through the game
 * manager's runner AI, then reactivates the bases the requested state names. Each runner is tied
 * to a batting-order slot counted back from the current batter by CheckRunnerSlotIndex, so the
 * runner on the most advanced base gets the earliest slot.
 */
using UnityEngine;
using Match;

public class cheat_runner : cheatBase
{
    public void ActiveRunner(BaseRunnerState state)
    {
        // Clearing every base first makes the result depend only on state, not on which runners
        // were already on; a state matching no case leaves the bases empty.
        gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, false);
        gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, false);
        gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, false);

        switch (state)
        {
            case BaseRunnerState.Base1B:
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.Base2B:
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.Base3B:
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.Base1B2B:
                // The lead runner gets the earlier slot: with the batter at 4, the 2B runner is
                // slot 2 and the 1B runner slot 3.
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, true, CheckRunnerSlotIndex(-2));
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.Base2B3B:
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, true, CheckRunnerSlotIndex(-2));
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.Base1B3B:
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, true, CheckRunnerSlotIndex(-2));
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, true, CheckRunnerSlotIndex(-1));
                break;
            case BaseRunnerState.BaseFull:
                // Bases loaded takes the three slots just before the batter; with the batter at 1,
                // 3B gets 7, 2B gets 8 and 1B gets 0.
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, true, CheckRunnerSlotIndex(-3));
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, true, CheckRunnerSlotIndex(-2));
                gameMgr.runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, true, CheckRunnerSlotIndex(-1));
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Returns the batting-order slot nCheck places before the current batter. Example: batter at 4
    /// with nCheck -2 gives 2; batter at 0 with nCheck -1 gives 8.
    /// </summary>
    public int CheckRunnerSlotIndex(int nCheck)
    {
        int curIndex = gameMgr.attackTeam.curBattingOrder;
        // Adding 9 wraps a negative result back into the nine-slot order of 0 to 8.
        if (curIndex + nCheck < 0)
        {
            return 9 + curIndex + nCheck;
        }
        else if(curIndex + nCheck > 8)
        {
            return nCheck - 1;
        }
        else
        {
            return curIndex + nCheck;
        }
    }


}
