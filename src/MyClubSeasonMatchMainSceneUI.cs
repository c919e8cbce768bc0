/*
 * Shows the round and the two teams of the user's current season game, and hands a tap on play to
 * whoever set onPlay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's current game: the two teams of the user's game and the play button.
/// </summary>
public class MyClubSeasonMatchMainSceneUI : UIBase
{
	[SerializeField] private Unit.UnitTeamUI	uiAwayTeam;
	[SerializeField] private Unit.UnitTeamUI	uiHomeTeam;
	[SerializeField] private Text				text_Round;

	public Action onPlay;

	public void Apply(LeagueSeason.ScheduleManager scheduleMgr)
	{
		// The round shows one above roundNumber: a roundNumber of 2 reads 3.
		UIUtil.SetText(text_Round, (scheduleMgr.roundNumber + 1).ToString());

		LeagueSeason.MatchPlay matchPlay = scheduleMgr.GetUserMatchPlay();
		// With no user game, both team panels hide and Apply stops before filling them.
		UIUtil.SetActive(uiAwayTeam, null != matchPlay);
		UIUtil.SetActive(uiHomeTeam, null != matchPlay);
		if (null == matchPlay)
			return;

		uiAwayTeam.SetTeamInformationByTeamTID(matchPlay.matchInfo.awayTeamID);
		uiHomeTeam.SetTeamInformationByTeamTID(matchPlay.matchInfo.homeTeamID);
	}

	public void OnClickPlay()
	{
		if (null != onPlay) onPlay();
	}
}
