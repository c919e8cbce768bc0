/*
 * Drives a two-page post-match screen: a result page and an experience page, moved between with
 * Prev and Next buttons. Init loads the three child panels under one root and wires their
 * box-opening callbacks back to this class. Apply then stores the match data, may open an
 * experience reward effect, and shows the result page. Refresh hides every panel, shows the one
 * for the chosen page and updates the buttons. Stepping past the last page calls onPageEnd instead
 * of changing page, and the sub-mode in the stored data decides which experience panel appears.
 */
using Match;
using MyClub;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MatchResultSceneUI : UIManager
{
    /// <summary>
    /// Slot indices for the child panels; Max is the slot count handed to NewBases.
    /// </summary>
    private enum UIs
    {
        MatchResult = 0,
        ExpPage,
        ExpMode,
        Max,
    }

    /// <summary>
    /// Navigation adds or subtracts one from the current page, so the declared order is the page
    /// order and Max marks one past the last page.
    /// </summary>
    public enum Page
    {
        ResultView = 0,
        ExpView,
        Max,
    }

    private Page currPage
    {
        get;
        set;
    }

    public System.Action onPageEnd
    {
        get;
        set;
    }

    /// <summary>
    /// True only on ExpView, because ExpView + 1 equals Max.
    /// </summary>
    public bool isEndPage
    {
        get { return currPage + 1 == Page.Max; }
    }

    [SerializeField]
    GameObject go_UIRoot;

    [SerializeField]
    Button button_Prev;
    [SerializeField]
    Button button_Next;

    [SerializeField]
    Text text_Prev;
    [SerializeField]
    Text text_Next;

    MatchResultUI uiMatchResult;
    MatchResultExpUI uiExpPage;
    MatchResultExpModeUI uiExpMode;

    private DataManager mMatchMgr;

    bool isOpenBox
    {
        get;
        set;
    }

    #region StateMachine
    /// <summary>
    /// NewBases reserves one slot per UIs entry before panels are loaded into them. The null checks
    /// keep panels that already exist on a repeated Init, while the callbacks are assigned again.
    /// Both buttons and every panel start hidden until Apply or Refresh shows them.
    /// </summary>
    public override void Init()
    {
        NewBases((int)UIs.Max);

        base.Init();

        if (null == uiMatchResult)
            uiMatchResult = MatchResultUI.Load(this, (int)UIs.MatchResult, go_UIRoot);
        if (null == uiExpPage)
            uiExpPage = MatchResultExpUI.Load(this, (int)UIs.ExpPage, go_UIRoot);
        if (null == uiExpMode)
            uiExpMode = MatchResultExpModeUI.Load(this, (int)UIs.ExpMode, go_UIRoot);

        if (null != uiExpPage)
            uiExpPage.onOpenAccountExpBox = OnOpenAccountExpBox;

        if (null != uiExpMode)
        {
            uiExpMode.onOpenPlayerExpBox = OnOpenPlayerExpBox;
            uiExpMode.onOpenVersusDetailBox = OnOpenVersusDetailBox;
            uiExpMode.onOpenAccountExpBox = OnOpenAccountExpBox;
        }
        UIUtil.SetActive(button_Prev, false);
        UIUtil.SetActive(button_Next, false);

        SetActiveAll(false);
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Returns true only on the result page, and only when the result panel itself reports true; on
    /// the experience page it always returns false.
    /// </summary>
    public override bool Shuts()
    {
        return (Page.ResultView == currPage && null != uiMatchResult && uiMatchResult.Shuts());
    }
    #endregion

    /// <summary>
    /// With a null manager, only an OK message box is shown, its callback fires onPageEnd, and no
    /// page is displayed. The reward effect box is skipped while auto play is running.
    /// </summary>
    public void Apply(DataManager matchMgr)
    {
        isOpenBox = false;
        mMatchMgr = matchMgr;

        if (mMatchMgr == null)
        {
            Debug.LogError("!!!========== ERROR ==========!!!");

            MessageBoxUI.Open(MsgType.Ok,
                (id) => { OnPageMax(); },
                "대전 결과를 표시 할 수 없습니다.\n\n"
              + "해당 문제가 지속적으로 발생한다면\n"
              + "고객센터에 문의하여 주시기 바랍니다.",
                "경고");
            return;
        }

        if (false == isOpenBox &&
            false == Singleton<AutoPlayer>.Inst.isPlaying)
        {
            isOpenBox = true;

            //예외 : 경험치를 올리면 보여주고... 없으면 안보여준다.
            var gameReward = mMatchMgr.gameReward;
            // The effect box opens only when experience was gained; an EXP_Add of 0 shows nothing.
            var valueEXP = gameReward.GetReward(Match.GameReward.Type.EXP_Add);
            if (0 < valueEXP)
            {
                // setInfo is a static shared object, so it is cleared before filling to drop
                // values left from an earlier open.
                var setInfo = RewardEffectBoxUI.setInfo;
                setInfo.Clear();
                long prevValue = gameReward.GetReward(Match.GameReward.Type.EXP_Prev);
                {
                    // The start level is derived from the experience held before the match, while
                    // the end level is read from the account's current level.
                    var prevLevel = Manage.Utility.GetCurrLevel(prevValue);
                    var currLevel = Singleton<UserInfo>.Inst.account.accountLevel;

                    setInfo.expSetInfo.startExp = 0L;
                    setInfo.expSetInfo.endExp = valueEXP;
                    setInfo.expSetInfo.prevExp = prevValue;
                    setInfo.expSetInfo.startLevel = prevLevel;
                    setInfo.expSetInfo.endLevel = currLevel;
                    setInfo.expSetInfo.titleID = 991401;
                    setInfo.expSetInfo.descID = 991404;
                    setInfo.expSetInfo.Apply();
                }
                setInfo.SetLevelUp();
                {
                    setInfo.levelUpSetInfo.titleID = 991402;
                    setInfo.levelUpSetInfo.descID = 991403;

                    setInfo.levelUpSetInfo.nameType = Unit.UnitItemUI.NameType.NAMExCOUNT;
                }
                setInfo.startType = RewardEffectBoxUI.Type.Exp;
                RewardEffectBoxUI.Open(setInfo);
            }
        }

        Refresh(Page.ResultView);
    }
    /// <summary>
    /// Hides all panels first so that only the selected page's panel ends up visible.
    /// </summary>
    public void Refresh(Page page)
    {
        currPage = page;

        SetActiveAll(false);
        switch (currPage)
        {
            case Page.ResultView: ActiveResult(); break;
            case Page.ExpView: ActiveExp(); break;
        }

        RefreshButton();
    }
    private void ActiveResult()
    {
        UIUtil.SetActive(uiExpPage, false);
        UIUtil.SetActive(uiExpMode, false);

        if (null == uiMatchResult)
            return;
        uiMatchResult.SetActive(true);
        uiMatchResult.SetResult(mMatchMgr);
    }
    /// <summary>
    /// MyClub Versus and Season use the mode panel. Championship Official uses it only for
    /// preliminary matches and otherwise uses the plain experience panel, as every other sub-mode
    /// does. If the needed panel is missing, the page is left empty.
    /// </summary>
    private void ActiveExp()
    {
        UIUtil.SetActive(uiMatchResult, false);

        switch (mMatchMgr.gameSubMode)
        {
            case GameSubMode.MyClub_Versus:
            case GameSubMode.MyClub_Season:
                if (null == uiExpMode)
                    return;
                uiExpMode.SetActive(true);
                uiExpMode.Apply(mMatchMgr);
                break;
            //챔피언십
            case GameSubMode.Championship_Official:
                if (mMatchMgr.isPreliminaryMatch)
                {
                    if (null == uiExpMode)
                        return;
                    uiExpMode.SetActive(true);
                    uiExpMode.Apply(mMatchMgr);
                }
                else
                {
                    if (null == uiExpPage)
                        return;
                    uiExpPage.SetActive(true);
                    uiExpPage.Apply(mMatchMgr);
                }
                break;
            default:
                if (null == uiExpPage)
                    return;
                uiExpPage.SetActive(true);
                uiExpPage.Apply(mMatchMgr);
                break;
        }
    }
    /// <summary>
    /// Prev is shown from the second page on. Next stays visible, and on ExpView its label switches
    /// to the end text because pressing it there ends paging.
    /// </summary>
    private void RefreshButton()
    {
        UIUtil.SetActive(button_Prev, 0 < currPage);
        UIUtil.SetActive(button_Next, true);
        UIUtil.SetText(text_Prev, 991218);//이전
        UIUtil.SetText(text_Next, (Page.ExpView != currPage) ? 991219 : 991220);//다음,끝
    }
    private void OnPageMax()
    {
        if (null == onPageEnd)
            return;

        onPageEnd();
    }

    /// <summary>
    /// On ExpView, currPage + 1 equals Max, so onPageEnd is called and the current page stays
    /// shown.
    /// </summary>
    public void OnNextPage()
    {
        Page navPage = currPage + 1;

        if (navPage == Page.Max)
        {
            OnPageMax();
            return;
        }

        Refresh(navPage);
    }
    /// <summary>
    /// Does nothing on the first page.
    /// </summary>
    public void OnPrevPage()
    {
        if (currPage <= Page.ResultView)
            return;

        Refresh(currPage - 1);
    }

    public void OnOkSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    public void OnClickPrev()
    {
        OnPrevPage();
    }
    public void OnClickNext()
    {
        OnNextPage();
    }

    void OnOpenPlayerExpBox()
    {
        MatchExpBoxUI.Open(mMatchMgr.gameReward);
    }

    /// <summary>
    /// Works only for MyClub Versus. The result defaults to Win, becomes Draw when awayDeltaScore
    /// is zero, and becomes Lose when the losing user id matches the local account; the Draw check
    /// runs first.
    /// </summary>
    void OnOpenVersusDetailBox()
    {
        if (mMatchMgr.gameSubMode != GameSubMode.MyClub_Versus)
            return;

        var pop = MatchRewardUI.Open(null);
        if (pop == null)
            return;

        var gameResult = mMatchMgr.gameResult;
        var gameReward = mMatchMgr.gameReward;

        var versusMgr = Singleton<MyClubManager>.Inst.versus;
        // The current versus value, cast to int, selects the info whose type and current-rank win
        // point are passed to the reward popup.
        var versusInfo = versusMgr.GetVersusInfo((int)versusMgr.curVersus);

        var matchResult = MatchResult.Win;

        if (0 == gameResult.awayDeltaScore) matchResult = MatchResult.Draw;
        else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID) matchResult = MatchResult.Lose;

        // The away team is passed before the home team here, and likewise in SetScore.
        pop.SetTeam(gameResult.awayTeamRecord.teamTID, gameResult.homeTeamRecord.teamTID);
        pop.SetScore(matchResult, gameResult.awayScore, gameResult.homeScore);
        pop.SetMatchReward(gameReward, (byte)versusInfo.type, versusInfo.curRank.winPoint);
    }

    void OnOpenAccountExpBox()
    {
        MatchResultAccountExpBoxUI.Open(mMatchMgr.gameReward);
    }

    void OnOpenGameMissionBox()
    {
    }
}
