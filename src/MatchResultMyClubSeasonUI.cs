/*
 * Fills the my-club season result page with the best pitcher and the best batter from the match
 * rewards, each with its experience gain, and with the games left in the current season. It
 * implements IMatchResultPageUI so MatchResultExpModeUI can load it into its mode page slot and
 * call Apply and Reset on it. Apply stores the match data and then runs the pitcher, batter and
 * season steps in that order. Reset goes through Clear, which drops both the match data and the
 * cached instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;
using MyClub;
using Match;

/// <summary>
/// 試合経過表示リザルト
/// </summary>
public class MatchResultMyClubSeasonUI : UIBase, IMatchResultPageUI
{
  /// <summary>
  /// 実体
  /// </summary>
  static MatchResultMyClubSeasonUI mInstance = null;

  /// <summary>
  /// リソースID
  /// </summary>
  const int RESC_TID = 9010;

  /// <summary>
  /// Serializable so that each group's card, player view and experience label can be assigned in
  /// the Unity inspector.
  /// </summary>
  [Serializable]
  public class PlayerGroup
  {
    public UnitCardUI unit_Card;
    public UnitPlayerUI unit_Player;
    public UILabel label_AddExp;
  }

  [SerializeField]
  UnitStringUI unit_Strings = null;
  [SerializeField]
  UILabel label_Counts = null;
  [SerializeField]
  PlayerGroup ui_Pitcher;
  [SerializeField]
  PlayerGroup ui_Batter;

  public Action onOpenPlayeExpBox;
  public Match.DataManager mMatchMgr;

  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultMyClubSeasonUI Load(GameObject parents = null)
  {
    if (null == mInstance)
    {
      mInstance = UIBase.MakeUI<MatchResultMyClubSeasonUI>(parents, new UIResc(RESC_TID), makeCache: true, setActive: false);
    }
    return mInstance;
  }
  /// <summary>
  /// ロード処理
  /// </summary>
  public static MatchResultMyClubSeasonUI Load(UIManager uiMgr, int index, GameObject parents = null)
  {
    if (null == mInstance)
    {
      if (null == uiMgr) return null;

      mInstance = uiMgr.Active<MatchResultMyClubSeasonUI>(index, new UIResc(RESC_TID), parents, overrideSort: true, makeCache: true);
    }
    return mInstance;
  }

  /// <summary>
  /// Read from the MyClubManager singleton on every access, so ApplySeason shows the season's
  /// current counts.
  /// </summary>
  Season seasonMgr => Singleton<MyClubManager>.Inst.season;

  /// <summary>
  /// 初期化処理
  /// </summary>
  public override void Init()
  {
    base.Init();

    InitStrings();
  }

  /// <summary>
  /// 停止処理
  /// </summary>
  public override void Clear()
  {
    mMatchMgr = null;
    mInstance = null;
    base.Clear();
  }

  /// <summary>
  /// データを更新する
  /// </summary>
  public void Apply(Match.DataManager matchMgr)
  {
    mMatchMgr = matchMgr;

    if (null == mMatchMgr) return;

    ApplyPitcher();
    ApplyBatter();
    ApplySeason();
  }

  public void Reset()
  {
    Clear();
  }

  /// <summary>
  /// Fills the four fixed text slots, indexes 0 to 3, once during Init.
  /// </summary>
  void InitStrings()
  {
    UnitStringUI.Set(unit_Strings, 0, 991232);
    UnitStringUI.Set(unit_Strings, 1, 991233);
    UnitStringUI.Set(unit_Strings, 2, 991234);
    UnitStringUI.Set(unit_Strings, 3, 991235);
  }
  void ApplyPitcher()
  {
    var pitcherExp = mMatchMgr.gameReward.FindBestPitcherAddEXP();
    var pBase = pitcherExp == null ? null : pitcherExp.pBase;
    var exp_per = pitcherExp == null ? 0f : pitcherExp.addExpPer;

    // With no reward entry or no assigned group, the method returns and leaves whatever the group
    // showed before.
    if (pBase == null || ui_Pitcher == null) return;

    if (null != ui_Pitcher.unit_Card)
    {
      ui_Pitcher.unit_Card.Init();
      ui_Pitcher.unit_Card.Apply(pBase, isNextEvolution: false);
    }
    if (null != ui_Pitcher.unit_Player) { ui_Pitcher.unit_Player.Apply(pBase); }

    UIUtil.SetText(ui_Pitcher.label_AddExp, 991236, exp_per);
  }
  void ApplyBatter()
  {
    var batterExp = mMatchMgr.gameReward.FindBestBatterAddEXP();
    var pBase = batterExp == null ? null : batterExp.pBase;
    var exp_per = batterExp == null ? 0f : batterExp.addExpPer;

    if (pBase == null || ui_Batter == null) return;

    if (null != ui_Batter.unit_Card)
    {
      ui_Batter.unit_Card.Init();
      ui_Batter.unit_Card.Apply(pBase, isNextEvolution: false);
    }
    if (null != ui_Batter.unit_Player) { ui_Batter.unit_Player.Apply(pBase); }

    UIUtil.SetText(ui_Batter.label_AddExp, 991236, exp_per);
  }

  void ApplySeason()
  {
    var curGames = seasonMgr.gameCount;
    var maxGames = seasonMgr.maxGameCount;
    // Shows the games left and the season total; for example, gameCount 12 with maxGameCount 30
    // passes 18 and 30 to the text.
    UIUtil.SetText(label_Counts, 991237, maxGames - curGames, maxGames);
  }

  /// <summary>
  /// Forwards to onOpenPlayeExpBox, which MatchResultExpModeUI sets when it loads this page;
  /// nothing happens if it is unset.
  /// </summary>
  public void OnClickPlayerExpBox()
  {
    if (onOpenPlayeExpBox == null) return;
    onOpenPlayeExpBox();
  }

  public void OnOkSound()
  {
      AppSound.PlayUISound(UIEffectSound.Ok);
  }
}
