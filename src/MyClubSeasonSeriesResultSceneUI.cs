using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end of a series: its name and the user team's standing.
/// </summary>
public class MyClubSeasonSeriesResultSceneUI : UIBase
{
	[SerializeField] private Text text_Series;
	[SerializeField] private Text text_Rank;

	public Action onNext;

	public void Apply(LeagueSeason.ScheduleManager scheduleMgr)
	{
		UIUtil.SetText(text_Series, MyClub.Utility.GetSeriesName(scheduleMgr.seriesType));

		LeagueSeason.Team userTeam = scheduleMgr.userTeam;
		UIUtil.SetText(text_Rank, null == userTeam ? string.Empty : userTeam.rankInfo.ranking.ToString());
	}

	public void OnClickNext()
	{
		if (null != onNext) onNext();
	}
}
