using System.Collections.Generic;

/// <summary>
/// Every player card, read from the "Player" table file.
/// Columns: cardTID, playerTID, nameStringID, year, teamTID, cardKindTID, cardClassTID,
/// mainposition, hand (PlayerPitcherHand; a batter's side by R_/L_), overall, tendencies ("1;2",
/// "0" for none), pitch TIDs by PitchType ("0" for a batter), positions ("position:gradeTID;..."),
/// then one value per PlayerStat up to Max.
/// </summary>
public class PlayerTBL : Singleton<PlayerTBL>, ITable
{
	private Dictionary<int, PlayerData> dicData = new Dictionary<int, PlayerData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "Player", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerData data = new PlayerData();
			int column = 0;
			data.cardTID = int.Parse(elements[column++]);
			data.playerTID = int.Parse(elements[column++]);
			data.nameStringID = int.Parse(elements[column++]);
			data.year = int.Parse(elements[column++]);
			data.teamTID = int.Parse(elements[column++]);
			data.cardKindTID = int.Parse(elements[column++]);
			data.cardClassTID = int.Parse(elements[column++]);
			data.mainposition = int.Parse(elements[column++]);
			data.pitcherHand = (PlayerPitcherHand)int.Parse(elements[column++]);
			data.overall = int.Parse(elements[column++]);
			data.tendency = System.Array.ConvertAll(elements[column++].Split(';'), int.Parse);
			data.pitchTIDs = System.Array.ConvertAll(elements[column++].Split(';'), int.Parse);
			foreach (string pos in elements[column++].Split(';'))
			{
				string[] pair = pos.Split(':');
				data.positionGrades.Add((PlayerPosition)int.Parse(pair[0]), int.Parse(pair[1]));
			}
			for (int i = 0; i < data.stats.Length; ++i)
				data.stats[i] = int.Parse(elements[column++]);
			dicData.Add(data.cardTID, data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	public static List<PlayerData> GetList()
	{
		return new List<PlayerData>(Inst.dicData.Values);
	}

	public static PlayerData GetData(int cardTID)
	{
		PlayerData data;
		Inst.dicData.TryGetValue(cardTID, out data);
		return data;
	}

	/// <summary>
	/// Every card of one player, over all years.
	/// </summary>
	public static List<PlayerData> FindUniqueTID(int playerTID)
	{
		List<PlayerData> list = new List<PlayerData>();
		foreach (PlayerData data in Inst.dicData.Values)
		{
			if (data.playerTID == playerTID)
				list.Add(data);
		}
		return list;
	}

	public static List<PlayerData> FindUniqueTIDAndYear(int playerTID, int year)
	{
		return FindUniqueTID(playerTID).FindAll(a => a.year == year);
	}
}
