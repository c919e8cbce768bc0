/*
 * Loads the ChampionshipPlayTypeOption table, four integer columns per row, into a list and
 * returns the first row matching a TID, or null when no row matches. Initialize must run before
 * GetData finds anything. Destroy clears the list; calling Initialize twice without it duplicates
 * every row, though lookups still return the earlier copy.
 */
using System.Collections.Generic;

public class ChampionshipPlayTypeOptionTBL : Singleton<ChampionshipPlayTypeOptionTBL>, ITable
{
	public List<ChampionshipPlayTypeOptionData> lst { get; private set; }

	public ChampionshipPlayTypeOptionTBL()
	{
		this.lst = new List<ChampionshipPlayTypeOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipPlayTypeOption");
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
			ChampionshipPlayTypeOptionData championshipPlayTypeOptionData = new ChampionshipPlayTypeOptionData();
			int i = 0;
			// A missing or non-numeric column throws out of Initialize instead of making it return
			// false.
			championshipPlayTypeOptionData.TID = int.Parse(elements[i++]);
			championshipPlayTypeOptionData.playType = int.Parse(elements[i++]);
			championshipPlayTypeOptionData.playTypeStringID = int.Parse(elements[i++]);
			championshipPlayTypeOptionData.align = int.Parse(elements[i++]);
			this.lst.Add(championshipPlayTypeOptionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipPlayTypeOptionData GetData(int TID)
	{
		foreach (ChampionshipPlayTypeOptionData current in Singleton<ChampionshipPlayTypeOptionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}
}
