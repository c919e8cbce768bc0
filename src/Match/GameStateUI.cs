/*
 * Fans enter, update and exit calls out to a list of child state UIs, skipping null entries.
 * Update and exit also skip inactive children, but enter reaches every non-null child. Because the
 * composite is itself an IGameStateUI, composites can be nested.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match {
  public class GameStateUI: IGameStateUI {

    protected List<IGameStateUI> gsUIs = new List<IGameStateUI>();

    public GameStateUI() {}

    public void Add(IGameStateUI gsUI) {
      if (gsUI == null) {
        return;
      }
      gsUIs.Add(gsUI);
    }

    public void Clear() {
      gsUIs.Clear();
    }

    public void Del(IGameStateUI gsUI) {
      if (gsUI == null) {
        return;
      }
      gsUIs.Remove(gsUI);
    }

    /// <summary>
    /// Always true, so a nested composite is never skipped by its parent's update or exit loop.
    /// </summary>
    public bool isActive { get { return true; } }

    public void OnEnter(GameStateType type) {
      foreach (var obj in gsUIs) {
        if (obj == null) {
          continue;
        }
        
        obj.OnEnter(type);
      }
    }

    public void OnUpdate(GameStateType type) {
      foreach (var obj in gsUIs) {
        if (obj == null || !obj.isActive) {
          continue;
        }

        obj.OnUpdate(type);
      }
    }

    public void OnExit(GameStateType type) {
      foreach (var obj in gsUIs) {
        if (obj == null || !obj.isActive) {
          continue;
        }

        obj.OnExit(type);
      }
    }
  } // End of class GameStateUI
} // End of namespace Match
