/*
 * Runs registered resource-load callbacks in order while counting progress for callers to poll.
 * RescLoader does the whole pass inside one Loading call. RescAsyncLoader runs the same pass as a
 * coroutine, waiting one frame before, between and after the loads. GameResc pairs a RescType with
 * its load delegate, and the static ADD helpers register entries on the shared loader.
 */
using UnityEngine;
using System.Collections;

namespace Match {

  public class RescAsyncLoader: RescLoader {

    public RescAsyncLoader(MonoBehaviour gc)
      : base() {
      gcLoad = gc;
    }

    public MonoBehaviour gcLoad { get; private set; }

    private Coroutine loadRoutine;

    /// <summary>
    /// Returns at once while loading continues over later frames; callers poll isDone or loadRatio.
    /// </summary>
    public override bool Loading() {
      loadRoutine = gcLoad.StartCoroutine(LoadAsync());
      return true;
    }

    /// <summary>
    /// An interrupted load leaves isDone false and loadCount at the last finished step.
    /// </summary>
    public override void Break() {
      if (loadRoutine != null) {
        gcLoad.StopCoroutine(loadRoutine);
        loadRoutine = null;
      }

      base.Break();
    }

    IEnumerator LoadAsync() {
      LOG("[LOAD.A] {0} : game resc({1:00}) loadB starting.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);

      isDone = false;
      loadCount = 0;

      yield return null;  // 한 텀 쉬고~~

      for (int i = 0; i < rescCount; i++) {
        IGameResc resc = rescList[i];

        // A failed load still advances loadCount; the failure only shows in the log.
        bool bResult = resc.Load();
        loadCount += 1;  // 로딩끝!!

        LOG("[LOAD.A] {0} : game resc({1:00}.{2}) load step {3}", Now(), loadCount, resc.type.ToString(), bResult ? "ok!" : "failed!");
        yield return null;  // 한 텀 쉬고~~
      }

      LOG("[LOAD.A] {0} : game resc({1:00}) load complete.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);
      yield return null;  // 한 텀 쉬고~~

      isDone = true;
    }

  } // End of class RescAsyncLoader



  public class GameResc : IGameResc {
    public GameResc(RescType rcType, dgRescLoad rcLoad) {
      type = rcType;
      load = rcLoad;
    }

    public RescType type { get; private set; }
    public dgRescLoad load { get; private set; }

    /// <summary>
    /// A missing delegate counts as a failed load.
    /// </summary>
    public bool Load() {
      if (load == null) {
        return false;
      }
      return load();
    }
  } // End of class GameResc



  public class RescLoader { 
    
    public RescLoader() {
      isDone = false;

      // The property starts out null, so this check always creates the list here.
      if (rescList == null) {
        rescList = new System.Collections.Generic.List<IGameResc>(5);
      }
    }

    public bool isDone { get; protected set; }

    public System.Collections.Generic.List<IGameResc> rescList { get; protected set; }
    public int rescCount { get { return rescList.Count; } }

    public int loadCount { get; protected set; }
    /// <summary>
    /// Both counts are offset by one so the ratio starts above zero. For example, with 4 resources
    /// it is 1/5 = 0.2 before loading and 5/5 = 1.0 when done, and an empty list gives 1/1 = 1.
    /// </summary>
    public float loadRatio { get { return Mathf.Clamp01((loadCount + 1) / (rescCount + 1.0f)); } }

    public virtual void AddResc(IGameResc resc) {
      if (resc != null) {
        rescList.Add(resc);
      }
    }

    public virtual bool Loading() {

      LOG("[LOAD.N] {0} : game resc({1:00}) load starting.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);

      isDone = false;
      loadCount = 0;
      for (int i = 0; i < rescCount; i++) {
        IGameResc resc = rescList[i];

        bool bResult = resc.Load();
        loadCount += 1;

        LOG("[LOAD.N] {0} : game resc({1:00}.{2}) load step {3}", Now(), loadCount, resc.type.ToString(), bResult ? "ok!" : "failed!");
      }

      LOG("[LOAD.N] {0} : game resc({1:00}) load complete.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);

      isDone = true;
      return true;
    }

    /// <summary>
    /// Clearing the list means a later Loading call runs nothing until resources are added again.
    /// </summary>
    public virtual void Break() {
      if (rescList != null) {
        rescList.Clear();
      }
    }

    #region GLOBAL Interface 
    /// <summary>
    /// The resource is dropped without notice when Instance.rescLoader is null.
    /// </summary>
    public static void ADD(IGameResc gResc) {
      if (Instance.rescLoader != null) {
        Instance.rescLoader.AddResc(gResc);
      }
    }

    public static void ADD(RescType rcType, dgRescLoad rcLoad) {
      ADD(new GameResc(rcType, rcLoad));
    }
    #endregion


    #region GLOBAL helper functions
    public static void LOG(string format, params object[] args) {
      Debug.LogFormat(format, args);
    }

    /// <summary>
    /// Minutes, seconds and milliseconds, used to time steps in the load log.
    /// </summary>
    public static string Now() {
      return System.DateTime.Now.ToString("mm:ss.fff");
    }

    #endregion
  } // End of class RescLoader
} // End of namespace Match
