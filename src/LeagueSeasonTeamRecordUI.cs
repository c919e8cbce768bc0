using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's team record: the user team's standing and its batting and pitching totals.
/// </summary>
public class LeagueSeasonTeamRecordUI : UIBase
{
	[SerializeField] private Text text_Rank;
	[SerializeField] private Text text_Record;
	[SerializeField] private Text text_WinRate;
	[SerializeField] private Text text_AVG;
	[SerializeField] private Text text_Homerun;

	/// <summary>
	/// Made in the owner's slot the first time.
	/// </summary>
	public static LeagueSeasonTeamRecordUI Load(UIManager uiMgr, int index)
	{
		if (null == uiMgr)
			return null;

		return uiMgr.Active<LeagueSeasonTeamRecordUI>(index, new UIResc("LeagueSeason", typeof(LeagueSeasonTeamRecordUI).Name));
	}

	public void Apply(LeagueSeason.Team team)
	{
		if (null == team)
			return;

		LeagueSeason.TeamRankInfo rankInfo = team.rankInfo;
		UIUtil.SetText(text_Rank, rankInfo.ranking.ToString());
		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", rankInfo.winCount, rankInfo.drawCount, rankInfo.loseCount));
		UIUtil.SetText(text_WinRate, string.Format("{0:0.000}", rankInfo.winRate));

		BatterRecord batter = team.recordInfo.totalRecord.batterRecords;
		UIUtil.SetText(text_AVG, string.Format("{0:0.000}", batter.AVG));
		UIUtil.SetText(text_Homerun, batter.GetRecord(BatterRecord.Type.Homerun).ToString());
	}
}
