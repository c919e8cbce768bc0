/*
 * Defines the lineup-condition row type and loads the ChampionshipLineupCondition table into a
 * list of those rows, one row for each line of eight integer columns. GetData scans the list for
 * the first row with the given TID and returns null when none matches, so callers must check the
 * result. Initialize fills the list and Destroy clears it; a second Initialize without Destroy
 * appends duplicates that GetData never reaches.
 */
using System.Collections.Generic;

/// <summary>
/// One row of the table. Every field is the raw integer from the file, and nothing checks that
/// minValue is at most maxValue or that minCount is at most maxCount.
/// </summary>
public class ChampionshipLineupConditionData
{
	public int TID;

	public int nameID;

	public int toolTipID;

	public int conditionType;

	public int minValue;

	public int maxValue;

	public int minCount;

	public int maxCount;
}
public class ChampionshipLineupConditionTBL : Singleton<ChampionshipLineupConditionTBL>, ITable
{
	public List<ChampionshipLineupConditionData> lst { get; private set; }

	public ChampionshipLineupConditionTBL()
	{
		this.lst = new List<ChampionshipLineupConditionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipLineupCondition");
	}

	public void Destroy()
	{
		this.lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open(path, file, false))
		{
			return false;
		}
		while (true)
		{
			string[] elements;
			if (!tableReader.ReadLine(out elements))
			{
				break;
			}
			ChampionshipLineupConditionData championshipLineupConditionData = new ChampionshipLineupConditionData();
			int i = 0;
			championshipLineupConditionData.TID = int.Parse(elements[i++]);
			championshipLineupConditionData.nameID = int.Parse(elements[i++]);
			championshipLineupConditionData.toolTipID = int.Parse(elements[i++]);
			championshipLineupConditionData.conditionType = int.Parse(elements[i++]);
			championshipLineupConditionData.minValue = int.Parse(elements[i++]);
			championshipLineupConditionData.maxValue = int.Parse(elements[i++]);
			championshipLineupConditionData.minCount = int.Parse(elements[i++]);
			championshipLineupConditionData.maxCount = int.Parse(elements[i++]);
			this.lst.Add(championshipLineupConditionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipLineupConditionData GetData(int TID)
	{
		foreach (ChampionshipLineupConditionData current in Singleton<ChampionshipLineupConditionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}
}
