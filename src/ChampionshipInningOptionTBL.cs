/*
 * Loads the ChampionshipInningOption table into a list and offers three lookups over it: by TID,
 * by inning count, and a list holding one row per distinct inning. Every lookup scans the list
 * filled by Initialize in file order, so for duplicate keys the first row loaded wins. Destroy
 * clears the list; without it, a repeated Initialize appends duplicates.
 */
using System.Collections.Generic;

public class ChampionshipInningOptionTBL : Singleton<ChampionshipInningOptionTBL>, ITable
{
	public List<ChampionshipInningOptionData> lst { get; private set; }

	public ChampionshipInningOptionTBL()
	{
		this.lst = new List<ChampionshipInningOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipInningOption");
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
			ChampionshipInningOptionData championshipInningOptionData = new ChampionshipInningOptionData();
			int i = 0;
			// Each row needs eight columns in this order; a missing or non-numeric field throws
			// instead of making LoadData return false.
			championshipInningOptionData.TID = int.Parse(elements[i++]);
			championshipInningOptionData.versusKind = int.Parse(elements[i++]);
			championshipInningOptionData.inning = int.Parse(elements[i++]);
			championshipInningOptionData.intervalTime = int.Parse(elements[i++]);
			championshipInningOptionData.singlePlayTime = int.Parse(elements[i++]);
			championshipInningOptionData.shutdownTime = int.Parse(elements[i++]);
			championshipInningOptionData.inningStringID = int.Parse(elements[i++]);
			championshipInningOptionData.align = int.Parse(elements[i++]);
			this.lst.Add(championshipInningOptionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipInningOptionData GetData(int TID)
	{
		foreach (ChampionshipInningOptionData current in Singleton<ChampionshipInningOptionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first row whose inning matches, or null; other rows sharing that inning can only
	/// be reached by TID.
	/// </summary>
	public static ChampionshipInningOptionData GetDataByInning(int inning)
	{
		foreach (ChampionshipInningOptionData current in Singleton<ChampionshipInningOptionTBL>.Inst.lst)
		{
			if (current.inning == inning)
			{
				return current;
			}
		}
		return null;
	}

	public static List<ChampionshipInningOptionData> GetInningList()
	{
		List<ChampionshipInningOptionData> list = new List<ChampionshipInningOptionData>();
		foreach (ChampionshipInningOptionData current in Singleton<ChampionshipInningOptionTBL>.Inst.lst)
		{
			ChampionshipInningOptionData data = current;
			// Keeps only the first row seen for each inning value, in file order: rows with inning
			// 3, 3 and 5 yield two entries, the first 3-inning row and the 5-inning row. The Find
			// for each row makes this quadratic in table size.
			if (list.Find((ChampionshipInningOptionData a) => a.inning == data.inning) == null)
			{
				list.Add(data);
			}
		}
		return list;
	}
}
