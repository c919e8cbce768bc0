using System.Collections.Generic;

/// <summary>
/// Singleton table of custom room rewards by place, filled from the "ChampionshipCustomResultRank" table file.
/// </summary>
public class ChampionshipCustomResultRankTBL : Singleton<ChampionshipCustomResultRankTBL>, ITable
{
	public List<ChampionshipCustomResultRankData> lst { get; private set; }

	public ChampionshipCustomResultRankTBL()
	{
		this.lst = new List<ChampionshipCustomResultRankData>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipCustomResultRank");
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
		string[] elements;
		// Columns: TID, champMode, rewardTableID, memberCountMin, memberCountMax, rankType, rewardItemTID, rewardItemCount.
		while (tableReader.ReadLine(out elements))
		{
			ChampionshipCustomResultRankData data = new ChampionshipCustomResultRankData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.champMode = int.Parse(elements[i++]);
			data.rewardTableID = int.Parse(elements[i++]);
			data.memberCountMin = int.Parse(elements[i++]);
			data.memberCountMax = int.Parse(elements[i++]);
			data.rankType = (ChampionshipCustomResultRankData.RankType)int.Parse(elements[i++]);
			data.rewardItemTID = int.Parse(elements[i++]);
			data.rewardItemCount = int.Parse(elements[i++]);
			this.lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	/// <summary>
	/// The row of this mode and reward table whose entrant range holds memberCount, for the given place; null when none.
	/// </summary>
	public static ChampionshipCustomResultRankData GetData(int champMode, int rewardTableID, int memberCount, ChampionshipCustomResultRankData.RankType rankType)
	{
		foreach (ChampionshipCustomResultRankData current in Singleton<ChampionshipCustomResultRankTBL>.Inst.lst)
		{
			if (current != null && current.champMode == champMode && current.rewardTableID == rewardTableID && current.rankType == rankType
				&& current.memberCountMin <= memberCount && memberCount <= current.memberCountMax)
			{
				return current;
			}
		}
		return null;
	}
}
