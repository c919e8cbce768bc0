/*
 * Shows the championship preliminary result page: the remaining and newly added preliminary points
 * come from the match's reward data, and the win/draw/loss record comes from the championship
 * manager's user info. Either Load overload builds the page once and caches it in a static field,
 * and Clear releases it. Init sets the fixed labels, and Apply then fills the values for one
 * match.
 */
using UnityEngine;
using Unit;
using Lorrotix.UI;

public class MatchResultChampPreliminaryUI : UIBase, IMatchResultPageUI
{
    /// <summary>
    /// Shared by both Load overloads. While it is non-null they return it rather than build a
    /// second page, and Clear sets it back to null.
    /// </summary>
    private static MatchResultChampPreliminaryUI mInstance;
    const int RESC_TID = 9011;

    [SerializeField]
    UnitStringUI unit_Strings;
    [SerializeField]
    UILabel label_Record;
    [SerializeField]
    UILabel label_Point;
    [SerializeField]
    UILabel label_AddPoint;

    public Match.DataManager mMatchMgr;

    public static MatchResultChampPreliminaryUI Load(GameObject parents = null)
    {
        if (null == mInstance)
        {
            mInstance = UIBase.MakeUI<MatchResultChampPreliminaryUI>(parents, new UIResc(RESC_TID));
        }
        return mInstance;
    }

    public static MatchResultChampPreliminaryUI Load(UIManager uiMgr, int index, GameObject parents = null)
    {
        if (null == mInstance)
        {
            // A null manager gives null only when nothing is cached yet; an instance that already
            // exists is still returned.
            if (null == uiMgr) { return null; }
            mInstance = uiMgr.Active<MatchResultChampPreliminaryUI>(index, new UIResc(RESC_TID), parents);
        }
        return mInstance;
    }

    private ChampionshipManager champMgr { get { return ChampionshipManager.Inst; } }
    private Championship.User userInfo { get { return champMgr.userInfo; } }

    #region virtual method

    public override void Init()
    {
        base.Init();
        InitStrings();
    }

    public override void Clear()
    {
        mMatchMgr = null;
        mInstance = null;
        base.Clear();
    }

    #endregion virtual method

    public void Apply(Match.DataManager matchMgr)
    {
        // The manager is stored before the null check, so a null argument also clears the stored
        // reference and leaves the point and record labels showing their previous values.
        this.mMatchMgr = matchMgr;
        if (mMatchMgr == null) { return; }

        ApplyPoint();
        ApplyMatchRecord();
    }
    
    public void Reset()
    {
        // Calls Clear, so it drops the cached instance as well as the match data, and the next
        // Load builds a new page.
        Clear();
    }

    void InitStrings()
    {
        UnitStringUI.Set(unit_Strings, 0, 991238);
        UnitStringUI.Set(unit_Strings, 1, 991239);
        UnitStringUI.Set(unit_Strings, 2, 991240);
        UnitStringUI.Set(unit_Strings, 3, 991241);
        UnitStringUI.Set(unit_Strings, 4, 991242);
    }

    void ApplyMatchRecord()
    {
        int totalCnt = userInfo.gameCount;

        int winCnt = userInfo.winCount;
        int lossCnt = userInfo.loseCount;
        int drawCnt = userInfo.drawCount;

        // The counts are passed in total, win, draw, loss order, which differs from the order they
        // were read above.
        UIUtil.SetText(label_Record, 991243, totalCnt, winCnt, drawCnt, lossCnt);
    }

    void ApplyPoint()
    {
        // Rewards come back as long and are cast to int; both labels use the same format, one with
        // the remaining points and one with the added points.
        int remainPoint = (int)mMatchMgr.gameReward.GetReward(Match.GameReward.Type.ChampPreliminaryPoint_Remain);
        int addPoint = (int)mMatchMgr.gameReward.GetReward(Match.GameReward.Type.ChampPreliminaryPoint_Add);
        UIUtil.SetText(label_Point, 991230, remainPoint);
        UIUtil.SetText(label_AddPoint, 991230, addPoint);
    }
}
