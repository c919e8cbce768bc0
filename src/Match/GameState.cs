/*
 * Queues game state changes and applies them on the fixed-update tick. Each change calls the exit
 * hooks of the game module and its UI for the old state, then the enter hooks for the new one.
 * SetState only records the request unless forced. FixedUpdate runs the module update first and
 * then applies any pending change, while Update only drives the UI.
 */
using UnityEngine;

namespace Match {
  public class GameState {

    public GameState(GameManager gm) {
      gameMgr = gm;
      state = GameStateType.None;
      nextState = GameStateType.None;
    }

    GameManager gameMgr { get; set; }
    public GameStateType state { get; private set; }
    public GameStateType nextState { get; private set; }

    #region --- state ---
    public void SetState(GameStateType type, bool force = false) {

      // A second request before the next tick replaces the first one; only a warning is logged.
      if (nextState != GameStateType.None) {
        Debug.LogWarning("Already Change GameState : " + nextState);
      }
      nextState = type;

      if (force) {
        OnNextState();
      }
    }

    private void OnNextState() {

      if (nextState == GameStateType.None) {
        return;
      }

      if (state != nextState) {
        // Exit
        gameMgr.gameModule.Exit(state);
        gameMgr.gameModuleUI.Exit(state);

        if (nextState == GameStateType.ChangeInning) {
          gameMgr.gameModule.OnChangeInning();
        }

        // When leaving TurnEnd, the module switches and the UI is changed toward nextModuleType
        // before state is overwritten.
        if (state == GameStateType.TurnEnd) {
          gameMgr.gameModule.OnChange();

          gameMgr.gameModuleUI.Change(gameMgr.gameModule.nextModuleType, true, nextState);
        }

        state = nextState;

      }
      else {
        Debug.LogWarning("Same GameState : " + state);
      }

      nextState = GameStateType.None;

      // Enter
      gameMgr.gameModule.Enter(state);
      gameMgr.gameModuleUI.Enter(state);
    }
    #endregion

    public void Update() {
      gameMgr.gameModuleUI.Update(state);
    }

    public void FixedUpdate() {
      gameMgr.gameModule.Update(state);

      OnNextState();
    }

  } // End of class GameState
} // End of namespace Match
