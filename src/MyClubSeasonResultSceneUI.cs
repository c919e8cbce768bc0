/*
 * Fills the season result texts from the user team's rank info. It forwards the next-season and
 * main-menu buttons to the owner's callbacks, and each button does nothing while its callback is
 * unset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season result screen: the club's final record and rank.
/// </summary>
public class MyClubSeasonResultSceneUI : UIBase
{
	[SerializeField] private Text text_Record;
	[SerializeField] private Text text_Rank;

	public Action onNextSeason;
	public Action onMainMenu;

	public void Apply(LeagueSeason.Team userTeam)
	{
		// A null team blanks both texts, so values from an earlier Apply don't linger.
		if (null == userTeam)
		{
			UIUtil.SetText(text_Record, string.Empty);
			UIUtil.SetText(text_Rank, string.Empty);
			return;
		}

		LeagueSeason.TeamRankInfo rankInfo = userTeam.rankInfo;
		// The record reads win-draw-loss; for example, 10 wins, 2 draws and 5 losses show as
		// 10-2-5.
		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", rankInfo.winCount, rankInfo.drawCount, rankInfo.loseCount));
		UIUtil.SetText(text_Rank, rankInfo.ranking.ToString());
	}

	public void OnClickNextSeason()
	{
		if (null != onNextSeason)
			onNextSeason();
	}

	public void OnClickMainMenu()
	{
		if (null != onMainMenu)
			onMainMenu();
	}
}
