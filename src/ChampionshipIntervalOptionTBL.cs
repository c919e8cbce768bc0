/*
 * Loads the ChampionshipIntervalOption table into a list and finds rows by TID with a linear scan,
 * where the first match wins. Unlike most sibling tables, a miss returns a newly constructed
 * ChampionshipIntervalOptionData instead of null, so a caller always gets an object back. Destroy
 * clears the list; a second Initialize without it appends duplicate rows.
 */
using System.Collections.Generic;

public class ChampionshipIntervalOptionTBL : Singleton<ChampionshipIntervalOptionTBL>, ITable
{
	public List<ChampionshipIntervalOptionData> lst { get; private set; }

	public ChampionshipIntervalOptionTBL()
	{
		this.lst = new List<ChampionshipIntervalOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipIntervalOption");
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
			ChampionshipIntervalOptionData championshipIntervalOptionData = new ChampionshipIntervalOptionData();
			int i = 0;
			// Each row needs five columns in this order; a shorter row throws
			// IndexOutOfRangeException during loading.
			championshipIntervalOptionData.TID = int.Parse(elements[i++]);
			championshipIntervalOptionData.minute = int.Parse(elements[i++]);
			championshipIntervalOptionData.singlePlayTime = int.Parse(elements[i++]);
			championshipIntervalOptionData.shutdownTime = int.Parse(elements[i++]);
			championshipIntervalOptionData.align = int.Parse(elements[i++]);
			this.lst.Add(championshipIntervalOptionData);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipIntervalOptionData GetData(int TID)
	{
		foreach (ChampionshipIntervalOptionData current in Singleton<ChampionshipIntervalOptionTBL>.Inst.lst)
		{
			if (current.TID == TID)
			{
				return current;
			}
		}
		// A new object is made on each miss, so changes to it never reach the table.
		return new ChampionshipIntervalOptionData();
	}
}
