/*
 * Initialize reads the ChampionshipCostOption file from the TBL folder into a list, one row per
 * entry fee option, and Destroy empties it. GetData scans that list for a TID and returns null
 * when none matches.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of room entry fee options, filled from the "ChampionshipCostOption" table file.
/// </summary>
public class ChampionshipCostOptionTBL : Singleton<ChampionshipCostOptionTBL>, ITable
{
	public List<ChampionshipCostOptionData> lst { get; private set; }

	public ChampionshipCostOptionTBL()
	{
		this.lst = new List<ChampionshipCostOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipCostOption");
	}

	public void Destroy()
	{
		this.lst.Clear();
	}

	/// <summary>
	/// A file that fails to open returns false with the list untouched; a short or non-numeric row
	/// throws from int.Parse.
	/// </summary>
	private bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open(path, file, false))
		{
			return false;
		}
		string[] elements;
		// Columns: TID, align, guestCostType, guestCost.
		while (tableReader.ReadLine(out elements))
		{
			ChampionshipCostOptionData data = new ChampionshipCostOptionData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.align = int.Parse(elements[i++]);
			data.guestCostType = int.Parse(elements[i++]);
			data.guestCost = int.Parse(elements[i++]);
			// Rows are appended, so calling Initialize again without Destroy holds every row
			// twice.
			this.lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipCostOptionData GetData(int TID)
	{
		// Linear scan; with duplicate TIDs the first row in file order wins.
		foreach (ChampionshipCostOptionData current in Singleton<ChampionshipCostOptionTBL>.Inst.lst)
		{
			if (current != null && current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}
}
