using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's settings: its level and how far the series has gone.
/// </summary>
public class MyClubSeasonInfoSceneUI : UIBase
{
	[SerializeField] private Text text_Level;
	[SerializeField] private Text text_Series;
	[SerializeField] private Text text_Round;

	public void Apply(LeagueSeason.ScheduleManager scheduleMgr)
	{
		SeasonSettingDifficult setting = SeasonSettingDifficultTBL.GetData(scheduleMgr.level);
		UIUtil.SetText(text_Level, null == setting ? scheduleMgr.level.ToString() : setting.levelName);
		UIUtil.SetText(text_Series, MyClub.Utility.GetSeriesName(scheduleMgr.seriesType));
		UIUtil.SetText(text_Round, scheduleMgr.roundNumber.ToString());
	}
}
