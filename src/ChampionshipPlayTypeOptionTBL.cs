using System.Collections.Generic;

/// <summary>
/// Singleton table of play type options, loaded from the "ChampionshipPlayTypeOption" table file.
/// </summary>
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
			string[] array;
			if (!tableReader.ReadLine(out array))
			{
				break;
			}
			ChampionshipPlayTypeOptionData championshipPlayTypeOptionData = new ChampionshipPlayTypeOptionData();
			int num = 0;
			championshipPlayTypeOptionData.TID = int.Parse(array[num++]);
			championshipPlayTypeOptionData.playType = int.Parse(array[num++]);
			championshipPlayTypeOptionData.playTypeStringID = int.Parse(array[num++]);
			championshipPlayTypeOptionData.align = int.Parse(array[num++]);
			this.lst.Add(championshipPlayTypeOptionData);
		}
		tableReader.Close();
		return true;
	}

	/// <summary>
	/// Returns the first row with this TID, or null when none matches.
	/// </summary>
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
