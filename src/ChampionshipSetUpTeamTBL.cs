/*
 * Loads the ChampionshipSetUpTeam table into per-group lists keyed by groupTID, then sorts each
 * group by orderNo so that GetTeamList returns teams in that order. Sorting happens once at the
 * end of LoadData and covers every group, so rows appended by a repeated Initialize without
 * Destroy are sorted together with the old ones. An unknown groupTID logs an error and returns
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChampionshipSetUpTeamData
{
	public int groupTID;

	public int teamTID;

	public int teamGroupTID;

	public int rosterTID;

	public int orderNo;

	public bool isOfficial;
}
public class ChampionshipSetUpTeamTBL : Singleton<ChampionshipSetUpTeamTBL>, ITable
{
	public Dictionary<int, List<ChampionshipSetUpTeamData>> datas { get; private set; }

	public ChampionshipSetUpTeamTBL()
	{
		this.datas = new Dictionary<int, List<ChampionshipSetUpTeamData>>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipSetUpTeam");
	}

	public void Destroy()
	{
		this.datas.Clear();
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
			ChampionshipSetUpTeamData championshipSetUpTeamData = new ChampionshipSetUpTeamData();
			int i = 0;
			championshipSetUpTeamData.groupTID = int.Parse(elements[i++]);
			// The second column is stepped over without being parsed, so a row needs seven columns
			// and six values are kept. The skipped column may hold anything, even text.
			i++;
			championshipSetUpTeamData.teamTID = int.Parse(elements[i++]);
			championshipSetUpTeamData.teamGroupTID = int.Parse(elements[i++]);
			championshipSetUpTeamData.rosterTID = int.Parse(elements[i++]);
			championshipSetUpTeamData.orderNo = int.Parse(elements[i++]);
			// A positive value means official; zero or a negative value does not.
			championshipSetUpTeamData.isOfficial = (int.Parse(elements[i++]) > 0);
			List<ChampionshipSetUpTeamData> list = null;
			if (!this.datas.TryGetValue(championshipSetUpTeamData.groupTID, out list))
			{
				list = new List<ChampionshipSetUpTeamData>();
				this.datas.Add(championshipSetUpTeamData.groupTID, list);
			}
			list.Add(championshipSetUpTeamData);
		}
		tableReader.Close();
		this.SortData();
		return true;
	}

	private void SortData()
	{
		foreach (KeyValuePair<int, List<ChampionshipSetUpTeamData>> current in this.datas)
		{
			// Sorts by ascending orderNo: a group read with orderNo 3, 1, 2 comes out as 1, 2, 3.
			// List.Sort is not stable, so rows with equal orderNo may not keep their file order.
			current.Value.Sort(delegate(ChampionshipSetUpTeamData lhs, ChampionshipSetUpTeamData rhs)
			{
				if (lhs.orderNo < rhs.orderNo)
				{
					return -1;
				}
				if (lhs.orderNo > rhs.orderNo)
				{
					return 1;
				}
				return 0;
			});
		}
	}

	public static List<ChampionshipSetUpTeamData> GetTeamList(int groupTID)
	{
		List<ChampionshipSetUpTeamData> result = null;
		if (!Singleton<ChampionshipSetUpTeamTBL>.Inst.datas.TryGetValue(groupTID, out result))
		{
			Debug.LogErrorFormat("[TBL] {0} : Group TID({1}) is not exists!", new object[]
			{
				Singleton<ChampionshipSetUpTeamTBL>.Inst.ToString(),
				groupTID
			});
		}
		return result;
	}
}
