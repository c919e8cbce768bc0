/*
 * Loads the ChampionshipMakeUpPlayerList table and groups its rows by rosterTID, so GetLineup can
 * return every player row for one roster with a single dictionary lookup. Rows within a roster
 * keep file order because each one is appended as it is read. Initialize must run first; Destroy
 * empties the dictionary, and repeated loads without it append to the existing per-roster lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChampionshipMakeUpPlayerListData
{
	public int rosterTID;

	public int cardTID;

	public int conditionTID;

	public int[] skillTIDs;
}
public class ChampionshipMakeUpPlayerListTBL : Singleton<ChampionshipMakeUpPlayerListTBL>, ITable
{
	public Dictionary<int, List<ChampionshipMakeUpPlayerListData>> datas { get; private set; }

	public ChampionshipMakeUpPlayerListTBL()
	{
		this.datas = new Dictionary<int, List<ChampionshipMakeUpPlayerListData>>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipMakeUpPlayerList");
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
			ChampionshipMakeUpPlayerListData championshipMakeUpPlayerListData = new ChampionshipMakeUpPlayerListData();
			int column = 0;
			championshipMakeUpPlayerListData.rosterTID = int.Parse(elements[column++]);
			championshipMakeUpPlayerListData.cardTID = int.Parse(elements[column++]);
			championshipMakeUpPlayerListData.conditionTID = int.Parse(elements[column++]);
			// Columns 3 to 5 hold the three skill TIDs, so a row needs six columns. For example,
			// the row 10,200,5,1,2,3 yields rosterTID 10, cardTID 200, conditionTID 5 and skills
			// [1,2,3].
			championshipMakeUpPlayerListData.skillTIDs = new int[3];
			for (int i = 0; i < championshipMakeUpPlayerListData.skillTIDs.Length; i++)
			{
				championshipMakeUpPlayerListData.skillTIDs[i] = int.Parse(elements[column++]);
			}
			List<ChampionshipMakeUpPlayerListData> list = null;
			// The first row of a roster creates its list; later rows with the same rosterTID
			// append to that list.
			if (!this.datas.TryGetValue(championshipMakeUpPlayerListData.rosterTID, out list))
			{
				list = new List<ChampionshipMakeUpPlayerListData>();
				this.datas.Add(championshipMakeUpPlayerListData.rosterTID, list);
			}
			list.Add(championshipMakeUpPlayerListData);
		}
		tableReader.Close();
		return true;
	}

	public static List<ChampionshipMakeUpPlayerListData> GetLineup(int rosterTID)
	{
		// A miss logs an error and returns null. A hit returns the stored list itself, so any
		// change a caller makes to it alters the table.
		List<ChampionshipMakeUpPlayerListData> result = null;
		if (!Singleton<ChampionshipMakeUpPlayerListTBL>.Inst.datas.TryGetValue(rosterTID, out result))
		{
			Debug.LogErrorFormat("[TBL] {0} : Roster TID({1}) is not exists!", new object[]
			{
				Singleton<ChampionshipMakeUpPlayerListTBL>.Inst.ToString(),
				rosterTID
			});
		}
		return result;
	}
}
