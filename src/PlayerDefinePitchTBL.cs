using System.Collections.Generic;

/// <summary>
/// Pitch kinds and their short English names, read from the "PlayerDefinePitch" table file.
/// Columns: pitchID, engName, nameStringID.
/// </summary>
public class PlayerDefinePitchTBL : Singleton<PlayerDefinePitchTBL>, ITable
{
	private List<PlayerDefinePitchData> lst = new List<PlayerDefinePitchData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "PlayerDefinePitch", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			PlayerDefinePitchData data = new PlayerDefinePitchData();
			int i = 0;
			data.pitchID = int.Parse(elements[i++]);
			data.engName = elements[i++];
			data.nameStringID = int.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static PlayerDefinePitchData GetData(int pitchID)
	{
		return Inst.lst.Find(a => a.pitchID == pitchID);
	}
}
