using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season main screen: where the season stands, the summary of the standings and the games
/// ahead, and the buttons to play on.
/// </summary>
public class MyClubSeasonLoadSceneUI : UIBase
{
	[SerializeField] private MyClubSeasonMatchStartSummaryUI	uiSummary;
	[SerializeField] private Text								text_State;

	public Action onPlay;
	public Action<MyClubSubScene.Type> onClickSubScene;

	public override void Init()
	{
		base.Init();

		if (null != uiSummary)
		{
			uiSummary.Init();
			uiSummary.onClickSubScene = (type) => { if (null != onClickSubScene) onClickSubScene(type); };
		}
	}

	public void Apply(LeagueSeason.ScheduleManager scheduleMgr, MyClub.Season season)
	{
		LeagueSeason.Team userTeam = scheduleMgr.userTeam;
		int win = (null == userTeam) ? 0 : userTeam.rankInfo.winCount;
		int lose = (null == userTeam) ? 0 : userTeam.rankInfo.loseCount;
		UIUtil.SetText(text_State, MyClub.Utility.GetSeasonStateDescription(season.gameCount, season.maxGameCount, win, lose, scheduleMgr.seriesType));

		if (null != uiSummary && null != userTeam)
			uiSummary.Apply(scheduleMgr);
	}

	public void OnClickPlay()
	{
		if (null != onPlay) onPlay();
	}

	public void OnClickRecord()
	{
		if (null != onClickSubScene) onClickSubScene(MyClubSubScene.Type.SeasonRecord);
	}
}
