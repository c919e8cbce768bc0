/*
 * Initialize reads the ChampionshipPlayerTypeOption file from the TBL folder into a list, one row
 * per roster kind, and Destroy empties it. GetData scans that list for a TID and returns null when
 * none matches.
 */
using System.Collections.Generic;

/// <summary>
/// Singleton table of the roster kinds a room can use, filled from the "ChampionshipPlayerTypeOption" table file.
/// </summary>
public class ChampionshipPlayerTypeOptionTBL : Singleton<ChampionshipPlayerTypeOptionTBL>, ITable
{
	public List<ChampionshipPlayerTypeOptionData> lst { get; private set; }

	public ChampionshipPlayerTypeOptionTBL()
	{
		this.lst = new List<ChampionshipPlayerTypeOptionData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipPlayerTypeOption");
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
		// Columns: TID, orderNo, nameStringID, rosterType, rosterTID.
		while (tableReader.ReadLine(out elements))
		{
			ChampionshipPlayerTypeOptionData data = new ChampionshipPlayerTypeOptionData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.orderNo = int.Parse(elements[i++]);
			data.nameStringID = int.Parse(elements[i++]);
			// The fourth column is cast straight to Championship.RosterType with no range check.
			data.rosterType = (Championship.RosterType)int.Parse(elements[i++]);
			data.rosterTID = int.Parse(elements[i++]);
			// Rows are appended, so calling Initialize again without Destroy holds every row
			// twice.
			this.lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public static ChampionshipPlayerTypeOptionData GetData(int TID)
	{
		// Linear scan; with duplicate TIDs the first row in file order wins.
		foreach (ChampionshipPlayerTypeOptionData current in Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.lst)
		{
			if (current != null && current.TID == TID)
			{
				return current;
			}
		}
		return null;
	}
}
