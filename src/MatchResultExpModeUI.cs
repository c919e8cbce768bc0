/*
 * Shows a match result screen made of a shared experience page plus an optional page chosen by the
 * match's sub mode. Load creates or returns one cached instance. Init wires the experience page's
 * callbacks. Apply stores the match data, fills the experience page, then picks and fills the mode
 * page. Each page's button callbacks are forwarded through this class's public Action fields, so a
 * caller subscribes only here. Clear resets the mode page and the experience page and drops the
 * match data, but leaves the cached instance in place.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Match;

/// <summary>
/// 試合経過表示リザルト
/// </summary>
public class MatchResultExpModeUI : UIBase
{
  /// <summary>
  /// 実体
  /// </summary>
  private static MatchResultExpModeUI mInstance = null;

  /// <summary>
  /// リソースID
  /// </summary>
  private const int RESC_TID = 9008;

  [SerializeField]
  MatchResultExpPageUI ui_ExpPage = null;
  [SerializeField]
  GameObject go_ModePage = null;

  /// <summary>
  /// Set once by LoadModePage and kept while non-null; stays null for sub modes that have no page
  /// of their own.
  /// </summary>
  IMatchResultPageUI modePageUI;

  /// <summary>
  /// マッチ情報データマネージャ
  /// </summary>
  Match.DataManager mMatchMgr = null;


  public System.Action onOpenPlayerExpBox;
  public System.Action onOpenVersusDetailBox;
  public System.Action onOpenAccountExpBox;
  public System.Action onOpenGameMissionBox;

  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultExpModeUI Load(GameObject parents = null)
  {
    if (null == mInstance)
    {
      mInstance = UIBase.MakeUI<MatchResultExpModeUI>(parents, new UIResc(RESC_TID), makeCache: true, setActive: false);
    }
    return mInstance;
  }
  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultExpModeUI Load(UIManager uiMgr, int index, GameObject parents = null)
  {
    if (null == mInstance)
    {
      // With no manager and no cached instance, returns null rather than creating one.
      if (null == uiMgr) return null;

      mInstance = uiMgr.Active<MatchResultExpModeUI>(index, new UIResc(RESC_TID), parents, overrideSort: true, makeCache: true);
    }
    return mInstance;
  }

  /// <summary>
  /// 初期化処理
  /// </summary>
  public override void Init()
  {
    base.Init();

    if (null != ui_ExpPage)
    {
      ui_ExpPage.Init();
      ui_ExpPage.onOpenAccountExpBox = OnOpenAccountExpBox;
      ui_ExpPage.onOpenGameMissionBox = OnOpenGameMissionBox;
    }
  }

  /// <summary>
  /// 停止処理
  /// </summary>
  public override void Clear()
  {
    if (modePageUI != null)
    {
      modePageUI.Reset();
    }

    if (null != ui_ExpPage) { ui_ExpPage.Clear(); }

    mMatchMgr = null;

    base.Clear();
  }

  /// <summary>
  /// データを更新する
  /// </summary>
  public void Apply(Match.DataManager matchMgr)
  {
    mMatchMgr = matchMgr;

    // LoadModePage reads mMatchMgr.gameSubMode, so a null manager has to stop here, before that
    // call.
    if (null == mMatchMgr) return;

    if (null != ui_ExpPage)
    {
      ui_ExpPage.Apply(mMatchMgr);
    }

    LoadModePage();
    ApplyModePage();
  }

  void ApplyModePage()
  {
    if (modePageUI == null) return;
    modePageUI.Apply(mMatchMgr);
  }

  /// <summary>
  /// モードごとのページを読み込む
  /// </summary>
  void LoadModePage()
  {
    // Returns at once if a page is already held, so the page chosen on the first Apply is reused
    // on later calls whatever their sub mode.
    if (modePageUI != null) return;
    if (null == go_ModePage) return;

    switch (mMatchMgr.gameSubMode)
    {
      // マイクラ
      case GameSubMode.MyClub_Versus:
        modePageUI = MatchResultMyClubVersusUI.Load(go_ModePage);
        if (modePageUI != null)
        {
          (modePageUI as MatchResultMyClubVersusUI).onOpenVersusDetailBox = OnOpenVersusDetailBox;
        }
        break;
      case GameSubMode.MyClub_Season:
        modePageUI = MatchResultMyClubSeasonUI.Load(go_ModePage);
        if (modePageUI != null)
        {
          (modePageUI as MatchResultMyClubSeasonUI).onOpenPlayeExpBox = OnOpenPlayerExpBox;
        }
        break;
      // Custom championships and official non-preliminary matches get no mode page, which leaves
      // modePageUI null so ApplyModePage does nothing.
      case GameSubMode.Championship_Custom:
        break;
      case GameSubMode.Championship_Official:
        if (mMatchMgr.isPreliminaryMatch)
        {
          modePageUI = MatchResultChampPreliminaryUI.Load(go_ModePage);
        }
        break;
    }
  }

  #region Mode Result Page
  void OnOpenPlayerExpBox()
  {
    // Each of these forwarders does nothing when no listener is subscribed.
    if (onOpenPlayerExpBox == null) return;
    onOpenPlayerExpBox();
  }
  void OnOpenVersusDetailBox()
  {
    if (onOpenVersusDetailBox == null) return;
    onOpenVersusDetailBox();
  }
  #endregion
  #region Exp Page

  void OnOpenAccountExpBox()
  {
    if (onOpenAccountExpBox == null) return;
    onOpenAccountExpBox();
  }
  void OnOpenGameMissionBox()
  {
    if (onOpenGameMissionBox == null) return;
    onOpenGameMissionBox();
  }
  #endregion
}
