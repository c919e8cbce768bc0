/*
 * Shows season records through three tab buttons that lead to two views. Tab 0 shows team records,
 * while tabs 1 and 2 show player records for pitchers and batters. Apply sets the top bar title
 * and selects the team tab. Each selection stores the view and tab index, highlights the chosen
 * button, and loads the needed record view on first use. It then applies data from the
 * MyClubManager singleton's season and shows only the current view.
 */
using MyClub;
using League;
using LeagueSeason;
using UnityEngine;
using UnityEngine.UI;

public class MyClubSeasonRecordSceneUI : UIManager
{
    public enum UIType
    {
        Team,
        Player,

        /// <summary>
        /// Max doubles as the starting value of curMainTab. Until the first selection, ApplyTab
        /// matches no case and only hides both views.
        /// </summary>
        Max
    }

    [SerializeField] Unit.UnitStringUI unit_Strings;

    [SerializeField] Button[] button_Tabs;
    LeagueSeasonTeamRecordUI teamRecordUI;
    LeagueSeasonPlayerRecordUI playerRecordUI;

    /// <summary>
    /// Serves both as the index of the highlighted button and as the pitcher (1) or batter (2)
    /// switch for the player view.
    /// </summary>
    int tabIndex;
    UIType curMainTab = UIType.Max;
    //-------------------------------------------------------------------------
    MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
    MyClub.Season seasonMgr { get { return myClubMgr.season; } }
    //-------------------------------------------------------------------------
    public override void Init()
    {
        // The count 2 matches slots 0 and 1, which ApplyTab passes to the two Load calls.
        NewBases(2);
        base.Init();

        InitString();
    }

    void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings,  0, 939039/*ko='팀 기록<color=#39FFF9FF>팀기록</color>'*/);
        Unit.UnitStringUI.Set(unit_Strings,  1, 939040/*ko='투수 타격<color=#39FFF9FF>투타 상세</color>'*/);
        Unit.UnitStringUI.Set(unit_Strings,  2, 939041/*ko='타자 타격<color=#39FFF9FF>타자 상세</color>'*/);
    }

    public void Apply()
    {
        MainTopUI.Active(939038/*ko='시즌 기록'*/);

        OnSelectMainTab(UIType.Team);
    }
    void ApplyTab()
    {
        switch (curMainTab)
        {
        case UIType.Team:
            {
                // Each view is loaded once and then reused. If Load returns null, it is tried
                // again on the next selection.
                if (null == teamRecordUI)
                {
                    teamRecordUI = LeagueSeasonTeamRecordUI.Load(this, 0);
                }

                if (null != teamRecordUI)
                {
                    teamRecordUI.Apply(seasonMgr.scheduleMgr.userTeam);
                }
            }

            break;

        case UIType.Player:
            {
                if (null == playerRecordUI)
                {
                    playerRecordUI = LeagueSeasonPlayerRecordUI.Load(this, 1);
                }

                if (null != playerRecordUI)
                {
                    // Only tab indices 1 and 2 apply player data. The Player view with index 0
                    // would be shown without a fresh Apply.
                    if(tabIndex == 1)
                        playerRecordUI.Apply(seasonMgr.scheduleMgr, RecordType.Pitcher);
                    if (tabIndex == 2)
                        playerRecordUI.Apply(seasonMgr.scheduleMgr, RecordType.Batter);
                }
            }
            break;
        }

        // Only the current view stays active, so switching tabs hides the view that was shown
        // before.
        UIUtil.SetActive(teamRecordUI, (curMainTab == UIType.Team) ? true : false);
        UIUtil.SetActive(playerRecordUI, (curMainTab == UIType.Player) ? true : false);
    }

    void AdjustMainTab(int index)
    {
        for(int i = 0 ; i < button_Tabs.Length ; ++i)
        {
            // For example, with index 2, buttons 0 and 1 become clickable and take the unselected
            // colour. Button 2 becomes unclickable and takes the selected colour.
            bool bCheck = (i == index) ? true : false;
            button_Tabs[i].interactable = !bCheck;

            ColorSetterUtil.SetColorSetter(button_Tabs[i], bCheck ? ColorSetter.State.Sel : ColorSetter.State.Unsel);
        }
    }

    void OnSelectMainTab(UIType uiType, int index = 0)
    {
        curMainTab = uiType;
        tabIndex = index;
        // The highlight is set before ApplyTab, so it reflects the new tab even when no record
        // view could be loaded.
        AdjustMainTab(tabIndex);
        ApplyTab();
    }

    //---------------------------------------------------------------------------
    public void OnClickTab01()
    {
        OnSelectMainTab(UIType.Team, 0);
    }

    public void OnClickTab02()
    {
        OnSelectMainTab(UIType.Player, 1);
    }
    public void OnClickTab03()
    {
        OnSelectMainTab(UIType.Player, 2);
    }
    public void OnSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
    }
    //---------------------------------------------------------------------------
    //--- EOF
    //---------------------------------------------------------------------------
}
