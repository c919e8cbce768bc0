/*
 * Loads the ChampionshipStartTimeOption table, three integer columns per row, into a list and
 * finds a row by TID with a linear scan. A miss returns a new ChampionshipStartTimeOptionData
 * whose fields are all zero instead of null, so a caller reading minute for an unknown TID gets 0.
 * Destroy clears the list; an Initialize without it appends duplicates, which GetData never
 * reaches.
 */
using System.Collections.Generic;

public class ChampionshipStartTimeOptionData
{
	public int TID;

	public int minute;

	public int align;
}
public class ChampionshipStartTimeOptionTBL : Singleton<ChampionshipStartTimeOptionTBL>, ITable
{
	public List<ChampionshipStartTimeOptionData> lst { get; private set; }

	public ChampionshipStartTimeOptionTBL()
	{
		this.lst = new List<ChampionshipStartTimeOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipStartTimeOption");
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
			ChampionshipStartTimeOptionData championshipStartTimeOptionData = new ChampionshipStartTimeOptionData();
			int i = 0;
			championshipStartTimeOptionData.TID = int.Parse(elements[i++]);
			championshipStartTimeOptionData.minute = int.Parse(elements[i++]);
			championshipStartTimeOptionData.align = int.Parse(elements[i++]);
			this.lst.Add(championshipStartTimeOptionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipStartTimeOptionData GetData(int TID)
	{
		foreach (ChampionshipStartTimeOptionData current in Singleton<ChampionshipStartTimeOptionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		// A new object is made on each miss, so editing it does not touch the table.
		return new ChampionshipStartTimeOptionData();
	}
}
