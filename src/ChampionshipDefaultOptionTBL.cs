using System.Collections.Generic;

/// <summary>
/// Default room options by championship type, read from the "ChampionshipDefaultOption" table file.
/// </summary>
public class ChampionshipDefaultOptionTBL : Singleton<ChampionshipDefaultOptionTBL>, ITable
{
	private List<ChampionshipDefaultOptionData> lst = new List<ChampionshipDefaultOptionData>();

	public bool Initialize()
	{
		return LoadData("TBL", "ChampionshipDefaultOption");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open(path, file, false))
			return false;

		string[] elements;
		// Columns: championshipType, playerOptionTID, inningOptionTID, entryOptionTID, costOptionTID.
		while (tableReader.ReadLine(out elements))
		{
			ChampionshipDefaultOptionData data = new ChampionshipDefaultOptionData();
			int i = 0;
			data.championshipType = int.Parse(elements[i++]);
			data.playerOptionTID = int.Parse(elements[i++]);
			data.inningOptionTID = int.Parse(elements[i++]);
			data.entryOptionTID = int.Parse(elements[i++]);
			data.costOptionTID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	/// <summary>
	/// A type without a row gives an all-zero row, so a new room starts with no option picked.
	/// </summary>
	public static ChampionshipDefaultOptionData GetDataByChampionshipType(int championshipType)
	{
		ChampionshipDefaultOptionData data = Inst.lst.Find(item => item.championshipType == championshipType);
		return (null != data) ? data : new ChampionshipDefaultOptionData();
	}

	public static ChampionshipDefaultOptionData GetDataByChampionshipType(Championship.ChampionshipType championshipType)
	{
		return GetDataByChampionshipType((int)championshipType);
	}
}
