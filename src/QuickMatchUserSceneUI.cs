using System;

/// <summary>
/// The screen of a quick match against a random user: the friend match's screen, with the
/// matching button on the player's team in place of the invite, until an opponent is found.
/// </summary>
public class QuickMatchUserSceneUI : QuickMatchFriendSceneUI
{
	public Action<bool> onClickMatching = null;

	/// <summary>
	/// The player's team is in the random queue.
	/// </summary>
	public bool isMatching { get; set; }

	protected override QuickMatchSubSceneX.Type subSceneType { get { return QuickMatchSubSceneX.Type.vsUser; } }

	public override void Init()
	{
		base.Init();

		foreach (QuickMatchUserTeamUI ui in new[] { uiAway, uiHome })
		{
			if (null != ui)
				ui.onClickMatching = (isSearch) => { if (null != onClickMatching) onClickMatching(isSearch); };
		}
	}

	public override void Refresh(QuickMatch.Team away, QuickMatch.Team home, QuickMatch.MatchInfo matchInfo, bool isAwayReady, bool isHomeReady, bool isCreater)
	{
		base.Refresh(away, home, matchInfo, isAwayReady, isHomeReady, isCreater);
		UIUtil.SetActive(go_Invite, false);
	}

	/// <summary>
	/// The player's team may look for an opponent while it has none.
	/// </summary>
	protected override void SetTeam(QuickMatchUserTeamUI ui, QuickMatch.Team team, bool isReady)
	{
		if (null == ui || null == team)
			return;

		bool isAbleMatching = team.isMyTeam && false == DataCenter.Inst.quickMatchMgr.matchInfo.isAblePlay;
		string name = team.isMyTeam ? team.name : Manage.Utility.GetTeamNameFromTeamTID(team.teamTID, false, false);
		ui.Apply(team.teamTID, team.emblemTID, name, team.isMyTeam, team.fieldType, team.starterPitcher, isAbleMatching, isReady, isAbleMatching && isMatching);
	}
}
