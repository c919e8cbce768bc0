using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The top 5 tab of the versus record box: the best pitchers or batters of a record, with
/// their clubs.
/// </summary>
public class MyClubVersusRecordTopRankUI : UIBase
{
	[SerializeField] private Text[] text_Names;
	[SerializeField] private Text[] text_Players;
	[SerializeField] private Text[] text_Points;

	public Action onClickPitcher;
	public Action onClickBatter;
	public Action<int> onClickPitcherFilter;
	public Action<int> onClickBatterFilter;

	private bool isPitcher = true;

	public void Refresh(VersusTopRank data)
	{
		isPitcher = data.isPitcher;

		for (int i = 0; i < text_Names.Length; ++i)
		{
			VersusTopRankInfo info = i < data.lst.Count ? data.lst[i] : null;
			UIUtil.SetText(text_Names[i], null == info ? string.Empty : info.name);
			if (i < text_Players.Length)
				UIUtil.SetText(text_Players[i], null == info ? string.Empty : Manage.Utility.GetPlayerYearNameText(info.cardTID));
			if (i < text_Points.Length)
				UIUtil.SetText(text_Points[i], null == info ? string.Empty : info.point.ToString());
		}
	}

	public void OnClickPitcher()
	{
		if (null != onClickPitcher)
			onClickPitcher();
	}

	public void OnClickBatter()
	{
		if (null != onClickBatter)
			onClickBatter();
	}

	/// <summary>
	/// Asks for the shown list again under another record type.
	/// </summary>
	public void OnClickFilter(int recordType)
	{
		if (isPitcher)
		{
			if (null != onClickPitcherFilter)
				onClickPitcherFilter(recordType);
		}
		else
		{
			if (null != onClickBatterFilter)
				onClickBatterFilter(recordType);
		}
	}
}
