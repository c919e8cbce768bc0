/*
 * Defines the team-lineup row type and loads the ChampionshipSetUpTeamLineup table into a
 * dictionary keyed by rosterTID, where each value lists that roster's rows in file order.
 * GetLineup returns one roster's list with a single lookup, and logs an error and returns null for
 * an unknown roster. Initialize fills the dictionary and Destroy clears it; loading again without
 * Destroy appends to the existing lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChampionshipSetUpTeamLineupData
{
	public int rosterTID;

	public int cardTID;

	public int slotIndex;

	/// <summary>
	/// Cast directly from the file's integer. C# accepts any integer here, including values that
	/// have no named PlayerPosition member.
	/// </summary>
	public PlayerPosition position;

	public int conditionTID;

	public int[] skillTIDs;
}
public class ChampionshipSetUpTeamLineupTBL : Singleton<ChampionshipSetUpTeamLineupTBL>, ITable
{
	public Dictionary<int, List<ChampionshipSetUpTeamLineupData>> datas { get; private set; }

	public ChampionshipSetUpTeamLineupTBL()
	{
		this.datas = new Dictionary<int, List<ChampionshipSetUpTeamLineupData>>();
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipSetUpTeamLineup");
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
			ChampionshipSetUpTeamLineupData championshipSetUpTeamLineupData = new ChampionshipSetUpTeamLineupData();
			int column = 0;
			championshipSetUpTeamLineupData.rosterTID = int.Parse(elements[column++]);
			championshipSetUpTeamLineupData.cardTID = int.Parse(elements[column++]);
			championshipSetUpTeamLineupData.slotIndex = int.Parse(elements[column++]);
			championshipSetUpTeamLineupData.position = (PlayerPosition)int.Parse(elements[column++]);
			championshipSetUpTeamLineupData.conditionTID = int.Parse(elements[column++]);
			// Columns 5 to 7 hold three skill TIDs, so each row needs eight columns. For example,
			// the row 7,301,0,2,4,11,12,13 gives rosterTID 7, cardTID 301, slotIndex 0, position 2
			// cast to PlayerPosition, conditionTID 4 and skills [11,12,13].
			championshipSetUpTeamLineupData.skillTIDs = new int[3];
			for (int i = 0; i < championshipSetUpTeamLineupData.skillTIDs.Length; i++)
			{
				championshipSetUpTeamLineupData.skillTIDs[i] = int.Parse(elements[column++]);
			}
			List<ChampionshipSetUpTeamLineupData> list = null;
			if (!this.datas.TryGetValue(championshipSetUpTeamLineupData.rosterTID, out list))
			{
				list = new List<ChampionshipSetUpTeamLineupData>();
				this.datas.Add(championshipSetUpTeamLineupData.rosterTID, list);
			}
			list.Add(championshipSetUpTeamLineupData);
		}
		tableReader.Close();
		return true;
	}

	public static List<ChampionshipSetUpTeamLineupData> GetLineup(int rosterTID)
	{
		// On a hit, this is the list stored in the dictionary, so a caller's edits change the
		// table.
		List<ChampionshipSetUpTeamLineupData> result = null;
		if (!Singleton<ChampionshipSetUpTeamLineupTBL>.Inst.datas.TryGetValue(rosterTID, out result))
		{
			Debug.LogErrorFormat("[TBL] {0} : Roster TID({1}) is not exists!", new object[]
			{
				Singleton<ChampionshipSetUpTeamLineupTBL>.Inst.ToString(),
				rosterTID
			});
		}
		return result;
	}
}
