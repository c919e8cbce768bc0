using System.Collections.Generic;

/// <summary>
/// Match lengths: the innings each PlayRuleType plays and its pitch count limits, read from the "PlayTypeSetting" table file.
/// Columns: TID, playRuleType, startInning, endInning, minPitchCount, maxPitchCount, teamUniform.
/// </summary>
public class PlayTypeSettingTBL : Singleton<PlayTypeSettingTBL>, ITable
{
	private List<PlayTypeSettingData> lst = new List<PlayTypeSettingData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayTypeSetting", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayTypeSettingData data = new PlayTypeSettingData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.playRuleType = (PlayRuleType)int.Parse(elements[i++]);
			data.startInning = int.Parse(elements[i++]);
			data.endInning = int.Parse(elements[i++]);
			data.minPitchCount = int.Parse(elements[i++]);
			data.maxPitchCount = int.Parse(elements[i++]);
			data.teamUniform = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayTypeSettingData GetData(PlayRuleType playRuleType)
	{
		return Inst.lst.Find(a => a.playRuleType == playRuleType);
	}

	public static PlayTypeSettingData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}

	public static PlayTypeSettingData GetDataByStartInning(int startInning)
	{
		return Inst.lst.Find(a => a.startInning == startInning && a.playRuleType != PlayRuleType.TieBreaking);
	}

	public static List<PlayTypeSettingData> GetListData()
	{
		return Inst.lst;
	}

	/// <summary>
	/// The inning count the server uses for a match length: 1, 4, 9, and 0 for a tie-break.
	/// </summary>
	public static int ConvertInning(PlayRuleType playRuleType)
	{
		switch (playRuleType)
		{
			case PlayRuleType.Inning1: return 1;
			case PlayRuleType.Inning4: return 4;
			case PlayRuleType.Inning9: return 9;
		}
		return 0;
	}

	public static PlayRuleType ConvertPlayType(byte inning)
	{
		switch (inning)
		{
			case 1: return PlayRuleType.Inning1;
			case 4: return PlayRuleType.Inning4;
			case 9: return PlayRuleType.Inning9;
		}
		return PlayRuleType.TieBreaking;
	}
}
