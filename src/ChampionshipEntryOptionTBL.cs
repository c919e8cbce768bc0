/*
 * Loads the ChampionshipEntryOption table into an in-memory list of rows and finds rows by TID
 * with a linear scan. Initialize must run before GetData can find anything. Destroy empties the
 * list, and a second Initialize without Destroy appends a second copy of every row, which GetData
 * never reaches because the earlier copy matches first.
 */
using System.Collections.Generic;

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
			string[] elements;
			if (!tableReader.ReadLine(out elements))
			{
				break;
			}
			ChampionshipEntryOptionData championshipEntryOptionData = new ChampionshipEntryOptionData();
			int i = 0;
			// Each row needs six columns in this order; a short row throws
			// IndexOutOfRangeException and a non-numeric field throws FormatException out of
			// Initialize.
			championshipEntryOptionData.TID = int.Parse(elements[i++]);
			championshipEntryOptionData.entryMin = int.Parse(elements[i++]);
			championshipEntryOptionData.entryMax = int.Parse(elements[i++]);
			championshipEntryOptionData.maxRound = int.Parse(elements[i++]);
			championshipEntryOptionData.align = int.Parse(elements[i++]);
			// Any positive value means true; zero or a negative value means false.
			championshipEntryOptionData.isOnlyOfficial = (int.Parse(elements[i++]) > 0);
			this.lst.Add(championshipEntryOptionData);
		}
		tableReader.Close();
		return true;
	}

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
