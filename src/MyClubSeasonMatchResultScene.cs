/*
 * Shows the result of a finished season match and then moves the season on. Enter refreshes award
 * players, hides the other scene UI, activates the match-result UI and sets its page-end callback
 * to OnNextMatch. Refresh then shows a waiting indicator until the game reward is valid, and
 * otherwise fills the UI from the match data. NextPage and PrevPage forward paging to that UI.
 * Finishing the last page switches to the season-finish or match-main sub scene, depending on the
 * series type.
 */
using MyClub;
using LeagueSeason;
using League;
using SeriesType = LeagueSeason.SeriesType;
using UnityEngine;
using UnityEngine.UI;

public class MyClubSeasonMatchResultScene : MyClubSubScene
{
    public MatchResultSceneUI subSceneUI { get; private set; }
    /// <summary>
    /// Yields false whenever no result UI is held, so it stays usable after Exit has dropped the
    /// reference.
    /// </summary>
    public bool isEndPage { get { return null != subSceneUI && subSceneUI.isEndPage; } }


    public MyClubSeasonMatchResultScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
    {
    }
    //---------------------------------------------------------------------------

    public override void Enter()
    {
        base.Enter();

        seasonMgr.scheduleMgr.RefreshAwardPlayers(false);

        // Hides every sub UI first so that only the result UI activated next is visible.
        sceneUI.SetActiveAll(false);

        subSceneUI = sceneUI.ActiveSubSceneUI<MatchResultSceneUI>(MyClubSceneUI.UIType.SeasonMatchResult);
        if (null != subSceneUI)
        {
            subSceneUI.Init();
            // The callback is set before Refresh so that reaching the last page always routes
            // through OnNextMatch.
            subSceneUI.onPageEnd = OnNextMatch;

            Refresh();
        }

        MainTopUI.Active(932001);
        MainTopUI.HideBackButton();
        MainTopUI.DisableUserInfo();

        // The schedule is advanced only after Refresh has had its chance to apply the current
        // match data to the UI.
        seasonMgr.scheduleMgr.OnNextRound(true);
    }

    public override void Exit()
    {
        if (null != subSceneUI)
        {
            // Clearing the reference makes isEndPage false and turns NextPage and PrevPage into
            // no-ops.
            subSceneUI = null;
        }

        if (null != sceneUI)
        {
            sceneUI.InactiveSubSceneUI<MatchResultSceneUI>(MyClubSceneUI.UIType.SeasonMatchResult);
        }

        MatchExpBoxUI.Close();
        MissionGuideUI.Active();

        base.Exit();
    }
    public override bool Back()
    {
        return true;
    }


    //---------------------------------------------------------------------------
    public void Refresh()
    {
        // While the reward is not valid, only the waiting indicator is shown and the UI is left
        // untouched. Refresh is public, so it can run again once the reward is valid.
        if (myClubMgr.season.scheduleMgr.matchDataMgr.gameReward.isValid == false)
        {
            WaitingUI.Active(true);

            return;
        }

        WaitingUI.Active(false);

        if (null != subSceneUI)
        {
            subSceneUI.SetActive(true);
            subSceneUI.Apply(myClubMgr.season.scheduleMgr.matchDataMgr);
        }
    }

    public void NextPage()
    {
        if (null == subSceneUI)
            return;

        subSceneUI.OnNextPage();
    }
    public void PrevPage()
    {
        if (null == subSceneUI)
            return;

        subSceneUI.OnPrevPage();
    }

    //---------------------------------------------------------------------------
    void OnOpenPlayerDetail(PlayerBase playerBase)
    {
        // Fills the PlayerDetailBoxUI.setInfo settings for a player of the user's own team, opens
        // in the training view, and passes them to Open.
        PlayerDetailBoxUI.SetInfo setInfo = PlayerDetailBoxUI.setInfo;
        setInfo.isMyPlayer = true;
        setInfo.teamTID = myClubMgr.teamTID;
        setInfo.pBase = playerBase;
        setInfo.currType = PlayerDetailBoxUI.UIType.Training;

        PlayerDetailBoxUI.Open(setInfo);
    }

    void OnNextMatch()
    {
        var scheduleMgr = seasonMgr.scheduleMgr;
        // SeriesResult and SeasonResult both lead to SeasonFinish. Every other series type returns
        // to SeasonMatchMain for the next match.
        switch (scheduleMgr.seriesType)
        {
        case SeriesType.SeriesResult:
            scene.ChangeSubScene(MyClubSubScene.Type.SeasonFinish);
            break;

        case SeriesType.SeasonResult:
            scene.ChangeSubScene(MyClubSubScene.Type.SeasonFinish);
            break;

        default:
            scene.ChangeSubScene(MyClubSubScene.Type.SeasonMatchMain);
            break;
        }
    }
}
