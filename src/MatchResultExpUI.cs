/*
 * Shows the match result experience page on its own, without a page for a particular mode. Load
 * creates or returns a single cached instance. Init wires the page's two callbacks to this class's
 * public Actions. Apply hands the match data straight to the page. Clear drops the cached
 * instance, so the next Load builds a new one.
 */
using System;
using UnityEngine;
using Lorrotix.UI;

/// <summary>
/// 試合経過表示リザルト
/// </summary>
public class MatchResultExpUI : UIBase
{
  /// <summary>
  /// 実体
  /// </summary>
  private static MatchResultExpUI mInstance = null;

  /// <summary>
  /// リソースID
  /// </summary>
  private const int RESC_TID = 9007;

  [SerializeField]
  MatchResultExpPageUI ui_ExpPage = null;

  public Action onOpenAccountExpBox;
  public Action onOpenGameMissionBox;

  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultExpUI Load(GameObject parent = null)
  {
    if (null == mInstance)
    {
      mInstance = UIBase.MakeUI<MatchResultExpUI>(parent, new UIResc(RESC_TID), makeCache: true, setActive: false);
    }
    return mInstance;
  }
  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultExpUI Load(UIManager uiMgr, int index, GameObject parents = null)
  {
    if (null == mInstance)
    {
      if (null == uiMgr) return null;

      mInstance = uiMgr.Active<MatchResultExpUI>(index, new UIResc(RESC_TID), parents, overrideSort: true, makeCache: true);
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
    // Clearing the static reference lets the next Load create a fresh instance instead of
    // returning this one.
    mInstance = null;

    base.Clear();
  }

  /// <summary>
  /// データを更新する
  /// </summary>
  public void Apply(Match.DataManager matchMgr)
  {
    // There is no null check on matchMgr here; the page receives whatever is passed.
    if (null != ui_ExpPage) { ui_ExpPage.Apply(matchMgr); }
  }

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
