using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The lobby's record board: the club's season record in this versus mode.
/// </summary>
public class MyClubVersusRecordRankUI : UIBase
{
	[SerializeField] private Text text_Record;
	[SerializeField] private Text text_WinRate;

	public void Apply(VersusInfo versusInfo)
	{
		VersusRecord record = versusInfo.record;
		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", record.winCount, record.drawCount, record.loseCount));
		UIUtil.SetText(text_WinRate, MyClub.Utility.GetWinRateString(record.winCount, record.loseCount));
	}
}
