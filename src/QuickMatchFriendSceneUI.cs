/*
 * Runs the friend quick match screen by wiring its child views to public Action fields and pushing
 * state into them. Init hooks each child's events to lambdas that read the matching Action only
 * when the event fires. Because of this, callers may assign the Actions after Init, and a null
 * Action is skipped. Apply and Refresh fill both team panels; Refresh also updates the game
 * settings, the roster comparison and the invite button. Derived screens change the screen through
 * subSceneType, Refresh and SetTeam.
 */
using System;
using UnityEngine;

/// <summary>
/// The screen of a quick match against a friend: both teams, each with its ready state, the match
/// settings and the start count, the invite button and the sub tabs.
/// </summary>
public class QuickMatchFriendSceneUI : UIBase
{
	[SerializeField] protected QuickMatchUserTeamUI uiAway = null;
	[SerializeField] protected QuickMatchUserTeamUI uiHome = null;
	[SerializeField] private QuickMatchFriendCompareUI uiCompare = null;
	[SerializeField] protected GameObject go_Invite = null;
	[SerializeField] private GameObject go_SubTab = null;
	private QuickMatchSubTabUI uiSubTab = null;

	public Action<int> onSelectedAwayTeam = null;
	public Action<int> onSelectedHomeTeam = null;
	public Action<int, bool> onClickLineup = null;
	public Action onClickAwayChangePitcher = null;
	public Action onClickHomeChangePitcher = null;
	public Action onClickInvite = null;
	public Action onClickReady = null;
	public Action onClickGameSetting = null;
	public Action onExpireStartCount = null;
	public Action onClickMatchRecord = null;
	public Action onClickStatistic = null;
	public Action onClickUniform = null;
	public Action<QuickMatchSubSceneX.Type> onClickContents = null;

	public override void Init()
	{
		base.Init();

		if (null != uiAway)
		{
			uiAway.onSelTeam = (teamTID) => { if (null != onSelectedAwayTeam) onSelectedAwayTeam(teamTID); };
			// Both panels share OnClickLineup, which passes on the team TID and whether it is the
			// user's team.
			uiAway.onClickLineup = OnClickLineup;
			uiAway.onClickChangePitcher = () => { if (null != onClickAwayChangePitcher) onClickAwayChangePitcher(); };
			// The callbacks are assigned before the panel's Init, so they are in place from its
			// first use.
			uiAway.Init();
		}

		if (null != uiHome)
		{
			uiHome.onSelTeam = (teamTID) => { if (null != onSelectedHomeTeam) onSelectedHomeTeam(teamTID); };
			uiHome.onClickLineup = OnClickLineup;
			uiHome.onClickChangePitcher = () => { if (null != onClickHomeChangePitcher) onClickHomeChangePitcher(); };
			uiHome.Init();
		}

		if (null != uiCompare)
		{
			uiCompare.onClickGameSetting = () => { if (null != onClickGameSetting) onClickGameSetting(); };
			uiCompare.onClickReady = () => { if (null != onClickReady) onClickReady(); };
			uiCompare.onExpireStart = () => { if (null != onExpireStartCount) onExpireStartCount(); };
			uiCompare.Init();
		}

		// LoadSubTabUI fills uiSubTab through ref from go_SubTab. uiSubTab can still be null
		// afterwards, which is why it is checked below.
		QuickMatch.Utility.LoadSubTabUI(ref uiSubTab, go_SubTab,
			() => { if (null != onClickMatchRecord) onClickMatchRecord(); },
			() => { if (null != onClickStatistic) onClickStatistic(); },
			() => { if (null != onClickUniform) onClickUniform(); });
		if (null != uiSubTab)
		{
			uiSubTab.onClickSubScene = (type) => { if (null != onClickContents) onClickContents(type); };
			// Reads the virtual subSceneType, so a derived screen applies its own type here
			// without overriding Init.
			uiSubTab.Apply(subSceneType);
		}
	}

	public override void Clear()
	{
		if (null != uiAway)
			uiAway.Clear();
		if (null != uiHome)
			uiHome.Clear();
		base.Clear();
	}

	public void Apply(QuickMatch.Team away, QuickMatch.Team home)
	{
		// Shows both teams with ready off. Refresh is the path that carries real ready states and
		// match settings.
		SetTeam(uiAway, away, false);
		SetTeam(uiHome, home, false);
	}

	/// <summary>
	/// The sub-scene this screen is of, whose sub tab is shown disabled.
	/// </summary>
	protected virtual QuickMatchSubSceneX.Type subSceneType { get { return QuickMatchSubSceneX.Type.vsFriend; } }

	public virtual void Refresh(QuickMatch.Team away, QuickMatch.Team home, QuickMatch.MatchInfo matchInfo, bool isAwayReady, bool isHomeReady, bool isCreater)
	{
		SetTeam(uiAway, away, isAwayReady);
		SetTeam(uiHome, home, isHomeReady);
		// matchInfo, away and home must all be non-null: unlike SetTeam, this line and the compare
		// refresh read them without checks. isAblePlay goes in as isReady and isCreater as
		// isChangeGameSetting, so only the creator gets the setting flag.
		Refresh_GameSetting(matchInfo.prevStadiumID, matchInfo.weatherTID, matchInfo.timeTID, matchInfo.playRuleType, matchInfo.isAblePlay, isCreater);
		if (null != uiCompare)
			uiCompare.Refrehs_Compare(away.roster, home.roster);
		// Only the room's creator invites.
		UIUtil.SetActive(go_Invite, isCreater);
	}

	/// <summary>
	/// Forwards to the compare view. When uiCompare is missing, this and the other forwarders below
	/// do nothing.
	/// </summary>
	public void Refresh_GameSetting(int stadiumTID, int weatherTID, int timeTID, PlayRuleType type, bool isReady, bool isChangeGameSetting)
	{
		if (null != uiCompare)
			uiCompare.Refresh_GameSetting(stadiumTID, weatherTID, timeTID, type, isReady, isChangeGameSetting);
	}

	public void OnHomeReady(bool isReady, bool isMyTeam)
	{
		if (null != uiHome)
			uiHome.OnReady(isReady, isMyTeam);
	}

	public void OnAwayReady(bool isReady, bool isMyTeam)
	{
		if (null != uiAway)
			uiAway.OnReady(isReady, isMyTeam);
	}

	public void OnStartCount(bool isStart)
	{
		if (null != uiCompare)
			uiCompare.OnStart(isStart);
	}

	protected virtual void SetTeam(QuickMatchUserTeamUI ui, QuickMatch.Team team, bool isReady)
	{
		// A missing panel or team leaves that side as it was.
		if (null == ui || null == team)
			return;

		// The user's own team shows its stored name. Any other team shows the name looked up from
		// its team TID.
		string name = team.isMyTeam ? team.name : Manage.Utility.GetTeamNameFromTeamTID(team.teamTID, false, false);
		// The three literal false arguments are fixed for this screen; a derived screen can
		// override SetTeam to pass other values.
		ui.Apply(team.teamTID, team.emblemTID, name, team.isMyTeam, team.fieldType, team.starterPitcher, false, isReady, false);
	}

	void OnClickLineup(int teamTID, bool isMyTeam)
	{
		if (null != onClickLineup)
			onClickLineup(teamTID, isMyTeam);
	}

	public void OnClickInvite()
	{
		// With no handler set, the click does nothing.
		if (null != onClickInvite)
			onClickInvite();
	}
}
