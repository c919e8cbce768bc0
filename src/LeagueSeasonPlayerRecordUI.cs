/*
 * Fills a fixed set of name and record rows with the user team's season player records, fetched
 * from the schedule manager's user team. Each row shows a name and one figure: a batting average
 * for batters or an ERA for pitchers. Rows beyond the fetched records are blanked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's player records of the user team: its pitchers' or batters' lines.
/// </summary>
public class LeagueSeasonPlayerRecordUI : UIBase
{
	[SerializeField] private Text[] text_Names;
	[SerializeField] private Text[] text_Records;

	public static LeagueSeasonPlayerRecordUI Load(UIManager uiMgr, int index)
	{
		// With no manager there is nothing to activate, and the caller gets null.
		if (null == uiMgr)
			return null;

		return uiMgr.Active<LeagueSeasonPlayerRecordUI>(index, new UIResc("LeagueSeason", typeof(LeagueSeasonPlayerRecordUI).Name));
	}

	public void Apply(LeagueSeason.ScheduleManager scheduleMgr, RecordType recType)
	{
		List<SeasonPlayerRecord> records = new List<SeasonPlayerRecord>();
		LeagueSeason.Team team = scheduleMgr.userTeam;
		// With no user team the list stays empty, so every row below is blanked.
		if (null != team)
			MyClub.Utility.GetPlayerRecord(team, recType, ref records);

		// Row count follows text_Names; if text_Records is shorter, the extra rows get a name but
		// no record.
		for (int i = 0; i < text_Names.Length; ++i)
		{
			SeasonPlayerRecord record = (i < records.Count) ? records[i] : null;
			UIUtil.SetText(text_Names[i], null == record ? string.Empty : record.pBase.name);
			if (i < text_Records.Length)
				UIUtil.SetText(text_Records[i], null == record ? string.Empty : GetRecordText(record.record));
		}
	}

	/// <summary>
	/// Batters show three decimals and pitchers two, rounded by the format: an AVG of 0.3125 gives
	/// "0.313" and an ERA of 3.456 gives "3.46". Any other record type gives an empty string.
	/// </summary>
	private static string GetRecordText(IRecord record)
	{
		BatterRecord batter = record as BatterRecord;
		if (null != batter)
			return string.Format("{0:0.000}", batter.AVG);

		PitcherRecord pitcher = record as PitcherRecord;
		return (null == pitcher) ? string.Empty : string.Format("{0:0.00}", pitcher.ERA);
	}
}
