/*
 * A popup with five tabbed panels showing versus records: team, pitcher, batter, user ranking and
 * top five. Static helpers look up the instance registered with MainUI to open, refresh or close
 * it, and Open stores the given VersusInfo for the tab handlers to use later. Apply picks the
 * first tab from the record's page number. Each tab switch hides every panel and recolours the
 * toggles, then either fills the chosen panel from the stored info or raises a public callback so
 * outside code can fetch data and push it back through the Refresh helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyClubVersusRecordBoxUI : UIBase
{
    public class SetInfo
    {
        private MyClubVersusRecordBoxUI.Type startTabType;

        public SetInfo(MyClubVersusRecordBoxUI.Type startTabType) {}
    }

    /// <summary>
    /// Apply casts a 1-based page number minus one to this enum, so the order of values is
    /// significant: page 2 gives 1, which is Team.
    /// </summary>
    public enum Type : int
    {
        UserRank = 0,
        Team,
        Pitcher,
        Batter,
        Top5
    }

	/// <summary>
	/// Holds eight text slots, 0 to 7, which SetStaticUIs fills by text id.
	/// </summary>
	[SerializeField] Unit.UnitStringUI stringUIs;

    [SerializeField] private PopupFrameUI uiFrame;

    [SerializeField] private MyClubVersusRecordTeamUI uiTeam;
    [SerializeField] private MyClubVersusRecordPlayerUI uiPitcher;
    [SerializeField] private MyClubVersusRecordPlayerUI uiBatter;
    [SerializeField] private MyClubVersusRecordUserRankUI uiUserRank;
    [SerializeField] private MyClubVersusRecordTopRankUI uiTop5;

    [SerializeField] private Toggle toggle_Team;
    [SerializeField] private Toggle toggle_Pitcher;
    [SerializeField] private Toggle toggle_Batter;
    [SerializeField] private Toggle toggle_UserRank;
    [SerializeField] private Toggle toggle_Top5;

    /// <summary>
    /// Its local position is reset to zero each time the user rank tab opens.
    /// </summary>
    [SerializeField] private GameObject go_weekRankContent;


    /// <summary>
    /// Outgoing requests for data. Each one is raised only when it is set, and most of them carry
    /// the stored versus type as an argument.
    /// </summary>
    public System.Action<byte, int> onClickTeamSeasonChangeRecord;
    public System.Action<byte> onClickTeamTotalRecord;
    public System.Action<int> onClickLineup;
    public System.Action<int, int, int> onClickUserRankFilter;
    public System.Action<int, int, int> onClickTop5Pitcher;
    public System.Action<int, int, int> onClickTop5Batter;

    /// <summary>
    /// Set at the end of Init and cleared by Clear. Apply checks it for null, but the click
    /// forwarders read vsInfo.type directly, so they need Init to have run.
    /// </summary>
    private MyClub.VersusInfo vsInfo;

    public MyClubVersusRecordBoxUI() { }

    /// <summary>
    /// True only when the instance exists and its own GameObject is active. The activeSelf check
    /// ignores whether parent objects are active.
    /// </summary>
    public static bool IsActive()
    {
        MyClubVersusRecordBoxUI ui = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
        return (null != ui && ui.gameObject.activeSelf);
    }

    public static MyClubVersusRecordBoxUI Open(MyClub.VersusInfo info)
    {
        // When it succeeds, Init runs on every Open, binding the panel callbacks again and storing
        // the info. Open does not select a tab; Apply does that.
        MyClubVersusRecordBoxUI ui = MainUI.ActiveUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI, new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusRecordBoxUI"), 950, true);
        if (null != ui)
        {
            ui.Init(info);
        }
        return ui;
    }

    /// <summary>
    /// Uses the info passed in rather than the stored vsInfo. If no instance exists it does nothing
    /// and returns null.
    /// </summary>
    public static MyClubVersusRecordBoxUI Refresh_TeamTotal(MyClub.VersusInfo info)
    {
        MyClubVersusRecordBoxUI ui = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
        if (null != ui)
        {
            ui.SetTeamTotalRecord(info);
        }
        return ui;
    }

    public static MyClubVersusRecordBoxUI Refresh_UserRank(MyClub.VersusInfo info, List<MyClub.VersusMatchTeam> lst, int rankType, int rankPoint, int ranking)
    {
        MyClubVersusRecordBoxUI ui = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
        if (null != ui)
        {
            ui.SetUserRank(info, lst, rankType, rankPoint, ranking);
        }
        return ui;
    }

    public static MyClubVersusRecordBoxUI Refresh_Top5(MyClub.VersusTopRank data)
    {
        MyClubVersusRecordBoxUI ui = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
        if (null != ui)
        {
            ui.SetTop5(data);
        }
        return ui;
    }

    /// <summary>
    /// Does nothing when no instance is registered. Otherwise it plays the cancel sound and hides
    /// the popup.
    /// </summary>
    public static void Close()
    {
        MyClubVersusRecordBoxUI ui = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
        if (null != ui)
        {
            ui.Closed();
        }
    }

    /// <summary>
    /// Base initialisation runs first. Each panel that is present is then initialised and its
    /// events are bound with plain assignment, so a repeated Init replaces the handlers instead of
    /// stacking them.
    /// </summary>
    public void Init(MyClub.VersusInfo vsInfo)
    {
        base.Init();

        if (null != uiTeam)
        {
            uiTeam.Init();
            uiTeam.onClickSeasonRecordChange = OnClickTeamSeasonRecordChange;
            uiTeam.onClickTotalRecord = OnClickTeamTotalRecord;
        }

        if (null != uiPitcher)
        {
            uiPitcher.Init();
        }

        if (null != uiBatter)
        {
            uiBatter.Init();
        }

        if (null != uiUserRank)
        {
            uiUserRank.Init();
            uiUserRank.onClickFilter = OnClickUserRankFilter;
            uiUserRank.onClickLineup = OnClickLineup;
        }

        if (null != uiTop5)
        {
            uiTop5.Init();
            uiTop5.onClickPitcher = OnClickTop5Pitcher;
            uiTop5.onClickBatter = OnClickTop5Batter;
            uiTop5.onClickPitcherFilter = OnClickTop5PitcherFilter;
            uiTop5.onClickBatterFilter = OnClickTop5BatterFilter;
        }

        SetFrame();
        SetStaticUIs();

        this.vsInfo = vsInfo;
    }

    /// <summary>
    /// Drops the stored info before the base cleanup runs.
    /// </summary>
    public override void Clear()
    {
        vsInfo = null;
        base.Clear();
    }

    /// <summary>
    /// Always closes through Closed and reports true.
    /// </summary>
    public override bool Shuts()
    {
        Closed();
        return true;
    }

	/// <summary>
	/// Slots 3 and 4 are given the same text id.
	/// </summary>
	void SetStaticUIs()
	{
		Unit.UnitStringUI.Set(stringUIs, 0, 930337);
		Unit.UnitStringUI.Set(stringUIs, 1, 930338);
		Unit.UnitStringUI.Set(stringUIs, 2, 930339);
		Unit.UnitStringUI.Set(stringUIs, 3, 930340);
		Unit.UnitStringUI.Set(stringUIs, 4, 930340);
		Unit.UnitStringUI.Set(stringUIs, 5, 930607);
		Unit.UnitStringUI.Set(stringUIs, 6, 930608);
		Unit.UnitStringUI.Set(stringUIs, 7, 930609);
	}


    // 固有処理
    public void Apply()
    {
        // Without stored info no tab can be chosen, so Apply returns early.
        if (null == vsInfo) return;
        // teamSeasonRecordPage is treated as 1-based: 1 gives UserRank, 2 Team, 3 Pitcher, 4
        // Batter and 5 Top5. Any other value matches no case, and no tab is shown.
        switch ((MyClubVersusRecordBoxUI.Type)(vsInfo.record.teamSeasonRecordPage - 1))
        {
        case MyClubVersusRecordBoxUI.Type.Team: OnClickTeam(); break;
        case MyClubVersusRecordBoxUI.Type.Pitcher: OnClickPitcher(); break;
        case MyClubVersusRecordBoxUI.Type.Batter: OnClickBatter(); break;
        case MyClubVersusRecordBoxUI.Type.UserRank: OnClickUserRank(); break;
        // Passes true because OnClickTop5 acts only when isOn is true.
        case MyClubVersusRecordBoxUI.Type.Top5: OnClickTop5(true); break;
        }
    }

    void SetFrame()
    {
        if (null != uiFrame)
        {
            uiFrame.Init();
            uiFrame.SetTitle(930300);
        }
    }

    void SetTeamSeasonRecord(MyClub.VersusInfo info)
    {
        if (null != uiTeam)
        {
            uiTeam.Apply_Season(info);
        }
    }

    void SetTeamTotalRecord(MyClub.VersusInfo info)
    {
        if (null != uiTeam)
        {
            uiTeam.Apply_Total(info);
        }
    }

    void SetPlayerRecord(MyClubVersusRecordPlayerUI ui, MyClub.VersusInfo info)
    {
        if (null != ui)
        {
            ui.Apply(info);
        }
    }

    void SetUserRank(MyClub.VersusInfo info, List<MyClub.VersusMatchTeam> lst, int rankType, int rankPoint, int ranking)
    {
        if (null != uiUserRank)
        {
            uiUserRank.Apply(info, lst, rankType, rankPoint, ranking);
        }
    }

    void SetTop5(MyClub.VersusTopRank data)
    {
        if (null != uiTop5)
        {
            uiTop5.Refresh(data);
        }
    }


    // 分岐処理
    public void OnClickTeam()
    {
        // A click on the team tab while it is already showing returns here, with no sound and no
        // reload.
        if (uiTeam.isActive) return;

        // The season data is loaded before the tab switch, so the panel is filled when it becomes
        // active.
        SetTeamSeasonRecord(vsInfo);  // タブクリック時にデータを乗せ直す. タブUI内データ不正表示防止.
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
        OnChangeTab(MyClubVersusRecordBoxUI.Type.Team);
        UIUtil.SetActive(uiTeam, true);
    }

    public void OnClickPitcher()
    {
        // This handler has no early return, so clicking the tab again replays the sound and
        // applies the record again.
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
        OnChangeTab(MyClubVersusRecordBoxUI.Type.Pitcher);
        SetPlayerRecord(uiPitcher, vsInfo);
    }

    public void OnClickBatter()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
        OnChangeTab(MyClubVersusRecordBoxUI.Type.Batter);
        SetPlayerRecord(uiBatter, vsInfo);
    }

    public void OnClickUserRank()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
        OnChangeTab(MyClubVersusRecordBoxUI.Type.UserRank);
        if (null != go_weekRankContent) { go_weekRankContent.transform.localPosition = Vector3.zero; }
        UIUtil.SetActive(uiUserRank, true);
        // Every time the tab opens, ranking data is requested with rank type 2.
        OnClickUserRankFilter(2);
    }

    /// <summary>
    /// Only the true case does anything. A call with false is ignored.
    /// </summary>
    public void OnClickTop5(bool isOn)
    {
        if (isOn == true)
        {
            AppSound.PlayUISound(UIEffectSound.MenuSelect);
            OnChangeTab(MyClubVersusRecordBoxUI.Type.Top5);
            UIUtil.SetActive(uiTop5, true);
            // Opening the tab always requests the pitcher list with filter 0.
            OnClickTop5Pitcher();
        }
    }


    /// <summary>
    /// All panels are hidden and the toggles recoloured first. Then any player panel other than the
    /// chosen one is reset. For example, choosing Pitcher resets only the batter panel, and the
    /// pitcher panel keeps its state.
    /// </summary>
    void OnChangeTab(MyClubVersusRecordBoxUI.Type type)
    {
        SetActiveAll(false);
        SetToggleColor(type);

        switch (type)
        {
        case MyClubVersusRecordBoxUI.Type.UserRank:
        case MyClubVersusRecordBoxUI.Type.Team:
        case MyClubVersusRecordBoxUI.Type.Top5:
            if (null != uiPitcher)
            {
                uiPitcher.Reset();
            }

            if (null != uiBatter)
            {
                uiBatter.Reset();
            }
            break;

        case MyClubVersusRecordBoxUI.Type.Pitcher:
            if (null != uiBatter)
            {
                uiBatter.Reset();
            }
            break;

        case MyClubVersusRecordBoxUI.Type.Batter:
            if (null != uiPitcher)
            {
                uiPitcher.Reset();
            }
            break;
        }
    }

    /// <summary>
    /// Every toggle that is present is set to Custom0, and then only the selected tab's toggle is
    /// set to Custom1. A missing toggle is skipped.
    /// </summary>
    void SetToggleColor(MyClubVersusRecordBoxUI.Type type)
    {
        if (null != toggle_Team) { ColorSetterUtil.SetColorSetter(toggle_Team, ColorSetter.State.Custom0); }
        if (null != toggle_Pitcher) { ColorSetterUtil.SetColorSetter(toggle_Pitcher, ColorSetter.State.Custom0); }
        if (null != toggle_Batter) { ColorSetterUtil.SetColorSetter(toggle_Batter, ColorSetter.State.Custom0); }
        if (null != toggle_UserRank) { ColorSetterUtil.SetColorSetter(toggle_UserRank, ColorSetter.State.Custom0); }
        if (null != toggle_Top5) { ColorSetterUtil.SetColorSetter(toggle_Top5, ColorSetter.State.Custom0); }

        switch (type)
        {
        case MyClubVersusRecordBoxUI.Type.Team: if (null != toggle_Team) { ColorSetterUtil.SetColorSetter(toggle_Team, ColorSetter.State.Custom1); } break;
        case MyClubVersusRecordBoxUI.Type.Pitcher: if (null != toggle_Pitcher) { ColorSetterUtil.SetColorSetter(toggle_Pitcher, ColorSetter.State.Custom1); } break;
        case MyClubVersusRecordBoxUI.Type.Batter: if (null != toggle_Batter) { ColorSetterUtil.SetColorSetter(toggle_Batter, ColorSetter.State.Custom1); } break;
        case MyClubVersusRecordBoxUI.Type.UserRank: if (null != toggle_UserRank) { ColorSetterUtil.SetColorSetter(toggle_UserRank, ColorSetter.State.Custom1); } break;
        case MyClubVersusRecordBoxUI.Type.Top5: if (null != toggle_Top5) { ColorSetterUtil.SetColorSetter(toggle_Top5, ColorSetter.State.Custom1); } break;
        }
    }

    /// <summary>
    /// The team, user rank and top five panels are switched through UIUtil.SetActive. The two
    /// player panels use their own SetActive and are null-checked here.
    /// </summary>
    void SetActiveAll(bool isActive)
    {
        UIUtil.SetActive(uiTeam, isActive);

        if (null != uiPitcher)
        {
            uiPitcher.SetActive(isActive);
        }

        if (null != uiBatter)
        {
            uiBatter.SetActive(isActive);
        }

        UIUtil.SetActive(uiUserRank, isActive);
        UIUtil.SetActive(uiTop5, isActive);
    }


    /// <summary>
    /// Plays the cancel sound and hides the popup. The stored info is kept; only Clear drops it.
    /// </summary>
    public void Closed()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);
        SetActive(false);
    }

    void OnClickTeamSeasonRecordChange(int page)
    {
        // Sends the versus type, cast to byte, together with the page chosen in the team panel.
        if (null != onClickTeamSeasonChangeRecord) { onClickTeamSeasonChangeRecord((byte)vsInfo.type, page); }
    }

    void OnClickTeamTotalRecord()
    {
        // Total figures come from the stored info, and no outgoing callback is raised.
        SetTeamTotalRecord(vsInfo);
    }

    void OnClickUserRankFilter(int rankType)
    {
        if (null != onClickUserRankFilter) { 
            // Sends the rank type, then the versus type, then a fixed third argument of 1.
            onClickUserRankFilter(rankType, (int)vsInfo.type, 1);
        }
    }

    void OnClickLineup(MyClub.VersusMatchTeam data)
    {
        // Only the team's userKey is passed on.
        if (null != onClickLineup) { onClickLineup(data.userKey); }
    }

    void OnClickTop5Pitcher()
    {
        // The pitcher button resets the filter by requesting filter 0.
        OnClickTop5PitcherFilter(0);
    }

    void OnClickTop5Batter()
    {
        // The batter button resets the filter by requesting filter 0.
        OnClickTop5BatterFilter(0);
    }

    void OnClickTop5PitcherFilter(int type)
    {
        // Sends the versus type first, then the filter value, then a fixed 1.
        if (null != onClickTop5Pitcher) { onClickTop5Pitcher((int)vsInfo.type, type, 1); }
    }

    void OnClickTop5BatterFilter(int type)
    {
        // Builds the same argument order as the pitcher request, but through the batter callback.
        if (null != onClickTop5Batter) { onClickTop5Batter((int)vsInfo.type, type, 1); }
    }
}
