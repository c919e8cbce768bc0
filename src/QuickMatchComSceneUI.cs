/*
 * Builds the screen for a quick match against the computer out of two team panels, a compare
 * panel, a field selector and a sub-tab bar. Init hooks each child's events to private relays, and
 * each relay forwards to a public Action that the owning scene assigns; an unassigned Action is
 * skipped. Apply draws a blank placeholder state, and Refresh redraws every child from the team
 * and match data. Every child call first checks that the child reference exists, so a panel left
 * unset is skipped. Init has to run first, because the callbacks and the sub-tab are only created
 * there.
 */
using System;
using UnityEngine;
using Lorrotix.UI;

public class QuickMatchComSceneUI : UIBase
{
    [SerializeField] private QuickMatchComTeamUI uiAway = null;
    [SerializeField] private QuickMatchComTeamUI uiHome = null;
    [SerializeField] private QuickMatchComCompareUI uiCompare = null;
    [SerializeField] private QuickMatchFieldSelectUI uiFieldSelct = null;
    [SerializeField] private GameObject go_SubTab = null;
    /// <summary>
    /// Not serialized: LoadSubTabUI in Init creates it from go_SubTab, so it stays null until Init
    /// has run.
    /// </summary>
    private QuickMatchSubTabUI uiSubTab = null;

    public Action<int> onSelectedAwayTeam = null;
    public Action<int> onSelectedHomeTeam = null;
    public Action<int, bool> onClickLineup = null;
    public Action onClickAwayChangePitcher = null;
    public Action onClickHomeChangePitcher = null;
    public Action onClickStart = null;
    public Action onClickGameSetting = null;
    public Action onClickMatchRecord = null;
    public Action onClickStatistic = null;
    public Action onClickUniform = null;
    public Action<QuickMatchSubSceneX.Type> onClickContents = null;
    public Action<FieldType> onClickSwapField = null;

    /// <summary>
    /// Both team panels share one OnClickLineup relay because its arguments (team TID and isMyTeam)
    /// already identify the team. The pitcher buttons pass no arguments, so each side needs its own
    /// relay.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null != uiAway)
        {
            uiAway.onSelTeam = OnSelectedAwayTeam;
            uiAway.onClickLineup = OnClickLineup;
            uiAway.onClickChangePitcher = OnClickAwayChangePitcher;
            uiAway.Init();
        }

        if (null != uiHome)
        {
            uiHome.onSelTeam = OnSelectedHomeTeam;
            uiHome.onClickLineup = OnClickLineup;
            uiHome.onClickChangePitcher = OnClickHomeChangePitcher;
            uiHome.Init();
        }

        if (null != uiCompare)
        {
            uiCompare.onClickStart = OnClickStart;
            uiCompare.onClickGameSetting = OnClickGameSetting;
            uiCompare.Init();
        }

        if (null != uiFieldSelct)
        {
            uiFieldSelct.onClickSwapField = OnClickSwapField;
            uiFieldSelct.Init();
        }

        // LoadSubTabUI fills uiSubTab through the ref argument and is given the record, statistic
        // and uniform handlers directly. The null check that follows covers the case where nothing
        // was assigned.
        QuickMatch.Utility.LoadSubTabUI(ref uiSubTab, go_SubTab, OnClickMatchRecord, OnClickStatistic, OnClickUniform);
        if (null != uiSubTab)
        {
            uiSubTab.onClickSubScene = OnClickContents;
            uiSubTab.Apply(QuickMatchSubSceneX.Type.vsCom);
        }
    }
    /// <summary>
    /// Only the two team panels are cleared here. The base Clear runs last, after the children.
    /// </summary>
    public override void Clear()
    {
        if(null != uiAway)
        {
            uiAway.Clear();
        }
        if(null != uiHome)
        {
            uiHome.Clear();
        }
        base.Clear();
    }
    /// <summary>
    /// Placeholder state: both teams get TID 0, an empty name and no starter. Away is flagged as
    /// not the player's team and home as the player's. The compare panel shows "-" for weather and
    /// time, and the field button starts on Home.
    /// </summary>
    public void Apply()
    {
        SetTeam(uiAway, 0, 0, string.Empty, false, FieldType.Away, null);
        SetTeam(uiHome, 0, 0, string.Empty, true, FieldType.Home, null);
        SetCompare(true, string.Empty, string.Empty, @"-", @"-", string.Empty);
        SetFieldButton(FieldType.Home);
    }
    /// <summary>
    /// away, home and matchInfo are dereferenced directly, so none of them may be null. The
    /// player's own team shows its stored name; any other team's name is looked up from its
    /// teamTID.
    /// </summary>
    public void Refresh(QuickMatch.Team away, QuickMatch.Team home, QuickMatch.MatchInfo matchInfo, bool isReady)
    {
        string awayName = away.isMyTeam ? away.name : Manage.Utility.GetTeamNameFromTeamTID(away.teamTID, false, false);
        string homeName = home.isMyTeam ? home.name : Manage.Utility.GetTeamNameFromTeamTID(home.teamTID, false, false);
        SetTeam(uiAway, away.teamTID, away.emblemTID, awayName, away.isMyTeam, FieldType.Away, away.starterPitcher);
        SetTeam(uiHome, home.teamTID, home.emblemTID, homeName, home.isMyTeam, FieldType.Home, home.starterPitcher);
        // The stadium argument comes from matchInfo.prevStadiumID.
        Refresh_GameSetting(matchInfo.prevStadiumID, matchInfo.weatherTID, matchInfo.timeTID, matchInfo.playRuleType, isReady);
        Refresh_Compare(away.roster, home.roster);
        // The field button follows the player's side: when home.isMyTeam is false the button is
        // set to Away, and when it is true the button is set to Home, as in Apply.
        SetFieldButton(home.isMyTeam ? FieldType.Home : FieldType.Away); 
    }
    public void Refresh_GameSetting(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type, bool isReady)
    {
        if (null != uiCompare)
        {
            uiCompare.Refresh_GameSetting(stadiumTID, weatherTID, timeTID, type, isReady);
        }
    }

    private void Refresh_Compare(Roster awayRoster, Roster homeRoster)
    {
        if (null != uiCompare)
        {
            uiCompare.Refrehs_Compare(awayRoster, homeRoster);
        }
    }    

    /// <summary>
    /// Shared by both sides; the FieldType argument tells the panel which side it shows.
    /// </summary>
    private void SetTeam(QuickMatchComTeamUI ui, int selTeamTID, int emblemTID, string name, bool isMyTeam, FieldType type, PlayerBase starterPb)
    {
        if(null != ui)
        {
            ui.Apply(selTeamTID, emblemTID, name, isMyTeam, type, starterPb);
        }
    }
    private void SetCompare(bool isAbleChange, string homeTown, string stadium, string weather, string time, string inning)
    {
        if(null != uiCompare)
        {
            uiCompare.Apply(isAbleChange, homeTown, stadium, weather, time, inning);
        }
    }
    private void SetFieldButton(FieldType type)
    {
        if (null != uiFieldSelct)
        {
            uiFieldSelct.Apply(type);
        }
    }
    #region OnEvents

    /// <summary>
    /// Each relay below invokes its public Action only when that Action is assigned, so the scene
    /// may leave any of them unset.
    /// </summary>
    private void OnSelectedAwayTeam(int teamTID)
    {
        if (null != onSelectedAwayTeam) { onSelectedAwayTeam(teamTID); }
    }
    
    private void OnSelectedHomeTeam(int teamTID)
    {
        if (null != onSelectedHomeTeam) { onSelectedHomeTeam(teamTID); }
    }
    private void OnClickLineup(int teamTID, bool isMyTeam)
    {
        if (null != onClickLineup) { onClickLineup(teamTID, isMyTeam); }
    }
    private void OnClickStart()
    {
        if (null != onClickStart) { onClickStart(); }
    }

    private void OnClickGameSetting()
    {
        if (null != onClickGameSetting) { onClickGameSetting(); }
    }
    private void OnClickAwayChangePitcher()
    {
        if (null != onClickAwayChangePitcher) { onClickAwayChangePitcher(); }
    }
    private void OnClickHomeChangePitcher()
    {
        if (null != onClickHomeChangePitcher) { onClickHomeChangePitcher(); }
    }
    private void OnClickMatchRecord()
    {
        if (null != onClickMatchRecord) { onClickMatchRecord(); }
    }
    private void OnClickStatistic()
    {
        if (null != onClickStatistic) { onClickStatistic(); }
    }
    private void OnClickUniform()
    {
        if (null != onClickUniform) { onClickUniform(); }
    }
    private void OnClickContents(QuickMatchSubSceneX.Type type)
    {
        if (null != onClickContents) { onClickContents(type); }
    }
    private void OnClickSwapField(FieldType type)
    {
        if(null != onClickSwapField) { onClickSwapField(type); }
    }

    #endregion
}
