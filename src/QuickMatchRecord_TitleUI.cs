/*
 * Fills a quick-match record header for one mode with win/draw/lose counts, a win rate, and batter
 * and pitcher sub-records, each read from DataCenter's record info at the mode's integer index.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickMatchRecord_TitleUI : UIBase
{
	[SerializeField]
	private Text text_WDL;

	[SerializeField]
	private Text text_WDLrate;

	[SerializeField]
	private Unit.UnitRecordUI recBatter;

	[SerializeField]
	private Unit.UnitRecordUI recPitcher;

	private DataCenter.QuickMatchManagerX quickMatchMgr
	{
		get
		{
			return DataCenter.Inst.quickMatchMgr;
		}
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override void SetActive(bool value)
	{
		base.SetActive(value);
	}

	public void Apply(QuickMatch.Mode mode)
	{
		Apply_MainRecord(mode);
		Apply_SubRecord(mode);
	}

	private void Apply_MainRecord(QuickMatch.Mode mode)
	{
		QuickMatch.Record record = quickMatchMgr.recordInfo.record[(int)mode];
		if (record != null)
		{
			UIUtil.SetText(text_WDL, Manage.Utility.GetStringFormat(920022, record.win, record.draw, record.lose));
			// Draws are left out of the rate, so 3 wins, 1 draw and 1 loss give 3/4 = "0.750";
			// zero wins shows a text string instead, so a win+lose of 0 is never divided by.
			string str = (record.win != 0) ? ((float)record.win / (float)(record.win + record.lose)).ToString("F3") : Manage.Utility.GetString(930324);
			UIUtil.SetText(text_WDLrate, str);
		}
	}

	private void Apply_SubRecord(QuickMatch.Mode mode)
	{
		QuickMatch.Record record = quickMatchMgr.recordInfo.record[(int)mode];
		recBatter.Apply(quickMatchMgr.recordInfo.batterRecord[(int)mode]);
		recPitcher.Apply(quickMatchMgr.recordInfo.pitcherRecord[(int)mode]);
	}
}
