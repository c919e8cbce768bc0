using System.Collections.Generic;

/// <summary>
/// The exp each training of a card kind needs, read from the "MyClubTraining" table file.
/// </summary>
public class MyClubTrainingTBL : Singleton<MyClubTrainingTBL>, ITable
{
	private Dictionary<long, int> dicMaxExp = new Dictionary<long, int>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTraining");
	}

	public void Destroy()
	{
		dicMaxExp.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: cardKindTID, count (trainings done), maxExp.
		while (reader.ReadLine(out buf))
		{
			int i = 0;
			int cardKindTID = int.Parse(buf[i++]);
			int count = int.Parse(buf[i++]);
			dicMaxExp[Key(cardKindTID, count)] = int.Parse(buf[i++]);
		}
		reader.Close();
		return true;
	}

	private static long Key(int cardKindTID, int count)
	{
		return ((long)cardKindTID << 32) | (uint)count;
	}

	/// <summary>
	/// The exp the next training needs; 0 once the kind has no further training.
	/// </summary>
	public static int GetMaxExp(int cardKindTID, int count)
	{
		int maxExp;
		return Inst.dicMaxExp.TryGetValue(Key(cardKindTID, count), out maxExp) ? maxExp : 0;
	}
}
