/*
 * Loads uniform and patch effect rows into a list, each a TID followed by a fixed number of target
 * and stat pairs. GetData answers by TID with a linear search.
 */
using System.Collections.Generic;

/// <summary>
/// Uniform and patch effects, read from the "MyClubUniformPatchEffect" table file.
/// </summary>
public class MyClubUniformPatchEffectTBL : Singleton<MyClubUniformPatchEffectTBL>, ITable
{
	/// <summary>
	/// Every row must hold exactly this many effects; with 3, a row needs 1 + 3 × 2 = 7 columns,
	/// and a shorter row throws when buf is indexed past its end.
	/// </summary>
	public const int EffectCount = 3;

	private List<MyClubUniformPatchEffectData> lst = new List<MyClubUniformPatchEffectData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubUniformPatchEffect");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: TID, then EffectCount pairs of targetTID, addStatTID.
		while (reader.ReadLine(out buf))
		{
			MyClubUniformPatchEffectData data = new MyClubUniformPatchEffectData();
			int i = 0;
			data.TID = int.Parse(buf[i++]);
			data.effects = new MyClubUniformPatchEffectData.Effect[EffectCount];
			for (int n = 0; n < EffectCount; ++n)
			{
				// All EffectCount slots are always filled, so callers never meet a null entry in
				// effects.
				data.effects[n] = new MyClubUniformPatchEffectData.Effect();
				data.effects[n].targetTID = int.Parse(buf[i++]);
				data.effects[n].addStatTID = int.Parse(buf[i++]);
			}
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubUniformPatchEffectData GetData(int TID)
	{
		// Returns the first matching row or null, so with a repeated TID the earlier row wins.
		return Inst.lst.Find(item => item.TID == TID);
	}
}
