/*
 * Fills one row of the match record screen: the player's name and a list of column values, one
 * string per record type asked for, built by GetPitcherValue or GetBatterValue in the order of the
 * types. SetPage then copies a window of those strings into the fixed row of Text cells, so one
 * row can show any number of columns. Both setters rebuild the values and go back to page 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's row of the match record: his name, then a value for each column the record
/// screen asks for. The columns scroll in pages of the row's cells.
/// </summary>
public class MatchResult_RecordItemUI : MonoBehaviour
{
	[SerializeField] private Text text_Name;
	[SerializeField] private Text[] text_Values;

	/// <summary>
	/// Column strings of the current player, in the order of the types passed in; each setter
	/// rebuilds them.
	/// </summary>
	List<string> values = new List<string>();

	public void SetPitcherRecord(List<MatchResult_RecordUI.RecordType> types, int cardTID, PitcherRecord.Type resultWL, PitcherRecord record)
	{
		UIUtil.SetText(text_Name, Manage.Utility.GetPlayerNameText(cardTID));

		values.Clear();
		foreach (MatchResult_RecordUI.RecordType type in types)
			values.Add(GetPitcherValue(type, resultWL, record));
		SetPage(0);
	}

	public void SetBatterRecord(List<MatchResult_RecordUI.RecordType> types, int cardTID, List<Match.GameSituationInfo> situations, BatterRecord record)
	{
		UIUtil.SetText(text_Name, Manage.Utility.GetPlayerNameText(cardTID));

		values.Clear();
		foreach (MatchResult_RecordUI.RecordType type in types)
			values.Add(GetBatterValue(type, situations, record));
		SetPage(0);
	}

	/// <summary>
	/// Shows the columns of the page: page n starts at column n times the cell count.
	/// </summary>
	public void SetPage(int index)
	{
		if (null == text_Values)
			return;

		// With 5 cells, page 2 covers columns 10 to 14; columns past the end of values are shown
		// empty.
		int start = index * text_Values.Length;
		for (int i = 0; i < text_Values.Length; ++i)
		{
			int column = start + i;
			UIUtil.SetText(text_Values[i], (column < values.Count) ? values[column] : string.Empty);
		}
	}

	// Plays the screen leaves unnamed, as a score sheet writes them.
	static readonly Dictionary<Match.GameSituationType, string> sheetNames = new Dictionary<Match.GameSituationType, string>
	{
		{ Match.GameSituationType.BB, "BB" }, { Match.GameSituationType.HBP, "HBP" }, { Match.GameSituationType.SF, "SF" },
		{ Match.GameSituationType.SAC, "SH" }, { Match.GameSituationType.GO, "GO" }, { Match.GameSituationType.AO, "FO" },
	};

	/// <summary>
	/// The fixed columns come from the record itself; every other type is taken as an inning
	/// column.
	/// </summary>
	static string GetBatterValue(MatchResult_RecordUI.RecordType type, List<Match.GameSituationInfo> situations, BatterRecord record)
	{
		switch (type)
		{
			case MatchResult_RecordUI.RecordType.Position:	return Manage.Utility.GetPositionName((PlayerPosition)record.position);
			case MatchResult_RecordUI.RecordType.AB:		return record.AB.ToString();
			case MatchResult_RecordUI.RecordType.H:			return record.HIT.ToString();
			case MatchResult_RecordUI.RecordType.RBI:		return record.GetRecord(BatterRecord.Type.RBI).ToString();
			case MatchResult_RecordUI.RecordType.R:			return record.GetRecord(BatterRecord.Type.Runs).ToString();
			case MatchResult_RecordUI.RecordType.BA:		return record.AVG.ToString("0.000");
		}

		// Inning columns: what the batter did in that inning.
		int inning = type - MatchResult_RecordUI.RecordType.Inning01 + 1;
		// Inning01 gives inning 1 and Inning03 gives inning 3. When several situations share the
		// inning, the last one in the list wins, and an inning with none stays empty.
		string inningText = string.Empty;
		foreach (Match.GameSituationInfo info in situations)
		{
			// Plays missing from sheetNames fall back to the record screen's own name for the
			// situation.
			if (info.inning == inning)
				inningText = sheetNames.TryGetValue(info.situation, out string name) ? name : MatchResult_RecordUI.GetRecordName(info.situation);
		}
		return inningText;
	}

	static string GetPitcherValue(MatchResult_RecordUI.RecordType type, PitcherRecord.Type resultWL, PitcherRecord record)
	{
		// The pitcher's recorded outs feed both the innings-pitched column and the ERA column.
		int outs = record.GetRecord(PitcherRecord.Type.Outs);
		switch (type)
		{
			case MatchResult_RecordUI.RecordType.WinLose:
				// PitcherRecord.Type.Max marks no decision and shows a dash.
				return (resultWL == PitcherRecord.Type.Max) ? "-" : Manage.Record.Utility.GetRecordName(ToPlayerRecord(resultWL));
			case MatchResult_RecordUI.RecordType.Game:			return record.GetRecord(PitcherRecord.Type.Game).ToString();
			case MatchResult_RecordUI.RecordType.Win:			return record.GetRecord(PitcherRecord.Type.Win).ToString();
			case MatchResult_RecordUI.RecordType.Lose:			return record.GetRecord(PitcherRecord.Type.Lose).ToString();
			case MatchResult_RecordUI.RecordType.Save:			return record.GetRecord(PitcherRecord.Type.Save).ToString();
			// Innings pitched are shown as whole innings and leftover outs: 17 outs shows as 5.2.
			case MatchResult_RecordUI.RecordType.Inning:		return string.Format("{0}.{1}", outs / 3, outs % 3);
			case MatchResult_RecordUI.RecordType.OpponentBat:	return record.GetRecord(PitcherRecord.Type.OpponentBat).ToString();
			case MatchResult_RecordUI.RecordType.PitchCount:	return record.GetRecord(PitcherRecord.Type.PitchCount).ToString();
			case MatchResult_RecordUI.RecordType.PHit:			return record.GetRecord(PitcherRecord.Type.PHit).ToString();
			// PBalls and PBallD are summed into one column.
			case MatchResult_RecordUI.RecordType.BSD:			return (record.GetRecord(PitcherRecord.Type.PBalls) + record.GetRecord(PitcherRecord.Type.PBallD)).ToString();
			case MatchResult_RecordUI.RecordType.HRA:			return record.GetRecord(PitcherRecord.Type.PHomerun).ToString();
			case MatchResult_RecordUI.RecordType.SO_K:			return record.GetRecord(PitcherRecord.Type.PStrikeOut).ToString();
			case MatchResult_RecordUI.RecordType.RunsAllowed:	return record.GetRecord(PitcherRecord.Type.PRuns).ToString();
			case MatchResult_RecordUI.RecordType.ER:			return record.GetRecord(PitcherRecord.Type.PER).ToString();
			case MatchResult_RecordUI.RecordType.ERA:
				// ERA is earned runs per 27 outs: 3 earned runs over 18 outs gives 4.50, and with
				// no outs it shows 0.00 instead of dividing by zero.
				return (0 < outs ? record.GetRecord(PitcherRecord.Type.PER) * 27f / outs : 0f).ToString("0.00");
		}
		// Types that are not pitcher columns leave the cell empty.
		return string.Empty;
	}

	static UnitEnum.PlayerRecord ToPlayerRecord(PitcherRecord.Type type)
	{
		switch (type)
		{
			case PitcherRecord.Type.Win:	return UnitEnum.PlayerRecord.P_Win;
			case PitcherRecord.Type.Lose:	return UnitEnum.PlayerRecord.P_Lose;
			case PitcherRecord.Type.Save:	return UnitEnum.PlayerRecord.P_Save;
			// Any type other than Win, Lose and Save maps to P_Hold.
			default:						return UnitEnum.PlayerRecord.P_Hold;
		}
	}
}
