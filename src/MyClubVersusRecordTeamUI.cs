/*
 * Shows the team record tab in one of two modes. Season mode fills the match slots from the
 * current page and shows that page's number. Total mode blanks the slots and shows the career
 * totals. The page is never changed here: the next button asks the owner for the following page
 * through onClickSeasonRecordChange, and the owner must apply the new record.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The team tab of the versus record box: the season's match list by page, or the totals.
/// </summary>
public class MyClubVersusRecordTeamUI : UIBase
{
	[SerializeField] private MyClubVersusRecentMatchSlotUI[] uiSlots;
	[SerializeField] private Text text_Record;
	[SerializeField] private Text text_Page;

	public Action<int> onClickSeasonRecordChange;
	public Action onClickTotalRecord;

	private VersusInfo info;

	public void Apply_Season(VersusInfo info)
	{
		this.info = info;
		VersusRecord record = info.record;

		for (int i = 0; i < uiSlots.Length; ++i)
			uiSlots[i].Apply(i < record.teamSeasonRecords.Count ? record.teamSeasonRecords[i] : null);

		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", record.winCount, record.drawCount, record.loseCount));
		UIUtil.SetText(text_Page, record.teamSeasonRecordPage.ToString());
	}

	public void Apply_Total(VersusInfo info)
	{
		this.info = info;
		VersusRecord record = info.record;

		for (int i = 0; i < uiSlots.Length; ++i)
			uiSlots[i].Apply(null);

		// Total mode doesn't touch text_Page, which keeps whatever it showed last.
		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", record.totalWinCount, record.totalDrawCount, record.totalLostCount));
	}

	public void OnClickNextPage()
	{
		// Nothing is asked before a record has been applied, or on the last page.
		if (null == info || info.record.isTeamSeasonRecordMaxPage)
			return;

		if (null != onClickSeasonRecordChange)
			onClickSeasonRecordChange(info.record.teamSeasonRecordPage + 1);
	}

	public void OnClickTotal()
	{
		if (null != onClickTotalRecord)
			onClickTotalRecord();
	}
}
