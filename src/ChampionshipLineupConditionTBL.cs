using System.Collections.Generic;

/// <summary>
/// One lineup rule row; fields are raw integers read in this order from the table file.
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
/// <summary>
/// Singleton table of lineup conditions, loaded from the "ChampionshipLineupCondition" table file.
/// </summary>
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
			string[] array;
			if (!tableReader.ReadLine(out array))
			{
				break;
			}
			ChampionshipLineupConditionData championshipLineupConditionData = new ChampionshipLineupConditionData();
			int num = 0;
			// Eight integer columns read by position; the file must supply them in exactly this
			// order.
			championshipLineupConditionData.TID = int.Parse(array[num++]);
			championshipLineupConditionData.nameID = int.Parse(array[num++]);
			championshipLineupConditionData.toolTipID = int.Parse(array[num++]);
			championshipLineupConditionData.conditionType = int.Parse(array[num++]);
			championshipLineupConditionData.minValue = int.Parse(array[num++]);
			championshipLineupConditionData.maxValue = int.Parse(array[num++]);
			championshipLineupConditionData.minCount = int.Parse(array[num++]);
			championshipLineupConditionData.maxCount = int.Parse(array[num++]);
			this.lst.Add(championshipLineupConditionData);
		}
		tableReader.Close();
		return true;
	}

	/// <summary>
	/// Returns the first row with this TID, or null when the TID is absent.
	/// </summary>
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
