/*
 * Fills one record tab, pitcher or batter as set on the component, from the club's player season
 * records. Each row shows the card's name from the club roster next to its ERA or batting average.
 */
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The pitcher or batter tab of the versus record box: the club's players' season records.
/// </summary>
public class MyClubVersusRecordPlayerUI : UIBase
{
	[SerializeField] private bool isPitcher;
	[SerializeField] private Text[] text_Names;
	[SerializeField] private Text[] text_Records;

	public void Apply(VersusInfo info)
	{
		// Every row is cleared first, so rows beyond the record count stay blank.
		Reset();
		SetActive(true);

		TeamRecord teamRecord = info.record.playerSeasonRecord;
		// With no season record the tab stays shown but empty.
		if (null == teamRecord)
			return;

		if (isPitcher)
		{
			// The rows stop at whichever is shorter, the name slots or the record list.
			for (int i = 0; i < text_Names.Length && i < teamRecord.pitcherRecords.Count; ++i)
				SetRow(i, teamRecord.pitcherRecords[i].uniqueID, string.Format("{0:0.00}", teamRecord.pitcherRecords[i].ERA));
		}
		else
		{
			for (int i = 0; i < text_Names.Length && i < teamRecord.batterRecords.Count; ++i)
				SetRow(i, teamRecord.batterRecords[i].uniqueID, string.Format("{0:0.000}", teamRecord.batterRecords[i].AVG));
		}
	}

	public void Reset()
	{
		for (int i = 0; i < text_Names.Length; ++i)
			UIUtil.SetText(text_Names[i], string.Empty);
		for (int i = 0; i < text_Records.Length; ++i)
			UIUtil.SetText(text_Records[i], string.Empty);
	}

	private void SetRow(int index, int cardUID, string record)
	{
		// The record's uniqueID is looked up as a card UID; a card not in the roster shows a blank
		// name but keeps its record.
		PlayerBase pBase = Singleton<MyClubManager>.Inst.roster.FindCard(cardUID);
		UIUtil.SetText(text_Names[index], null == pBase ? string.Empty : pBase.name);
		// There may be fewer record slots than name slots; the extra rows get only a name.
		if (index < text_Records.Length)
			UIUtil.SetText(text_Records[index], record);
	}
}
