/*
 * Defines the user join-condition row and loads the ChampionshipUserJoinCondition table into a
 * list of these rows, one for each line of ten columns. GetData returns the first row with a
 * matching TID. On a miss it returns a new empty row whose values list and strings are null.
 * Initialize fills the list and Destroy clears it.
 */
using System.Collections.Generic;

public class ChampionshipUserJoinConditionData
{
	public int TID;

	public int conditionType;

	/// <summary>
	/// Holds exactly five integers after loading; it is null on the empty row that GetData returns
	/// on a miss.
	/// </summary>
	public List<int> values;

	public string titleString_1;

	public string titleString_2;

	public string markString;
}
public class ChampionshipUserJoinConditionTBL : Singleton<ChampionshipUserJoinConditionTBL>, ITable
{
	public List<ChampionshipUserJoinConditionData> lst { get; private set; }

	public ChampionshipUserJoinConditionTBL()
	{
		this.lst = new List<ChampionshipUserJoinConditionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipUserJoinCondition");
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
			ChampionshipUserJoinConditionData championshipUserJoinConditionData = new ChampionshipUserJoinConditionData();
			int column = 0;
			championshipUserJoinConditionData.TID = int.Parse(elements[column++]);
			championshipUserJoinConditionData.conditionType = int.Parse(elements[column++]);
			championshipUserJoinConditionData.values = new List<int>();
			// Columns 2 to 6 supply the five values. Columns 7 to 9 are then kept as raw strings
			// without parsing, so a row needs ten columns.
			for (int i = 0; i < 5; i++)
			{
				championshipUserJoinConditionData.values.Add(int.Parse(elements[column++]));
			}
			championshipUserJoinConditionData.titleString_1 = elements[column++];
			championshipUserJoinConditionData.titleString_2 = elements[column++];
			championshipUserJoinConditionData.markString = elements[column++];
			this.lst.Add(championshipUserJoinConditionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipUserJoinConditionData GetData(int TID)
	{
		foreach (ChampionshipUserJoinConditionData current in Singleton<ChampionshipUserJoinConditionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		// A new row is made on each call, so edits to it never reach the table.
		return new ChampionshipUserJoinConditionData();
	}
}
