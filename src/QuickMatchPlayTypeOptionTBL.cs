using System.Collections.Generic;

/// <summary>
/// The match lengths quick match offers, read from the "QuickMatchPlayTypeOption" table file.
/// Columns: tID, playRuleType.
/// </summary>
public class QuickMatchPlayTypeOptionTBL : Singleton<QuickMatchPlayTypeOptionTBL>, ITable
{
	private List<QuickMatchPlayTypeOptionData> lst = new List<QuickMatchPlayTypeOptionData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "QuickMatchPlayTypeOption", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			QuickMatchPlayTypeOptionData data = new QuickMatchPlayTypeOptionData();
			int i = 0;
			data.tID = int.Parse(elements[i++]);
			data.playRuleType = (PlayRuleType)int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static QuickMatchPlayTypeOptionData GetDataByRule(PlayRuleType playRuleType)
	{
		return Inst.lst.Find(a => a.playRuleType == playRuleType);
	}

	public static QuickMatchPlayTypeOptionData GetData(int tID)
	{
		return Inst.lst.Find(a => a.tID == tID);
	}

	/// <summary>
	/// Every row, in table order (the choices the match setting popup cycles through).
	/// </summary>
	public static List<QuickMatchPlayTypeOptionData> GetDataList()
	{
		return Inst.lst;
	}
}
