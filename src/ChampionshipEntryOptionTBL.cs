using System.Collections.Generic;

/// <summary>
/// Singleton table of tournament entry options, filled from the "ChampionshipEntryOption" table
/// file on Initialize and emptied on Destroy.
/// </summary>
public class ChampionshipEntryOptionTBL : Singleton<ChampionshipEntryOptionTBL>, ITable
{
	public List<ChampionshipEntryOptionData> lst { get; private set; }

	public ChampionshipEntryOptionTBL()
	{
		this.lst = new List<ChampionshipEntryOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipEntryOption");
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
			ChampionshipEntryOptionData championshipEntryOptionData = new ChampionshipEntryOptionData();
			int num = 0;
			// Columns are read by position, so the file's column order must match this sequence; a
			// missing or non-numeric cell throws instead of skipping the row.
			championshipEntryOptionData.TID = int.Parse(array[num++]);
			championshipEntryOptionData.entryMin = int.Parse(array[num++]);
			championshipEntryOptionData.entryMax = int.Parse(array[num++]);
			championshipEntryOptionData.maxRound = int.Parse(array[num++]);
			championshipEntryOptionData.align = int.Parse(array[num++]);
			// Any value above zero counts as true; zero or a negative value is false.
			championshipEntryOptionData.isOnlyOfficial = (int.Parse(array[num++]) > 0);
			this.lst.Add(championshipEntryOptionData);
		}
		tableReader.Close();
		return true;
	}

	/// <summary>
	/// Linear search returning the first row with this TID, or null when none matches; duplicate
	/// TIDs shadow later rows.
	/// </summary>
	public static ChampionshipEntryOptionData GetData(int TID)
	{
		foreach (ChampionshipEntryOptionData current in Singleton<ChampionshipEntryOptionTBL>.Inst.lst)
		{
			if (current != null && current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}
}
