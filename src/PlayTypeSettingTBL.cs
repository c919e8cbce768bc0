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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			PlayTypeSettingData data = new PlayTypeSettingData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.playRuleType = (PlayRuleType)int.Parse(array[num++]);
			data.startInning = int.Parse(array[num++]);
			data.endInning = int.Parse(array[num++]);
			data.minPitchCount = int.Parse(array[num++]);
			data.maxPitchCount = int.Parse(array[num++]);
			data.teamUniform = int.Parse(array[num++]);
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
