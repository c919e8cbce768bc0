/*
 * Parses the card skill table into a dictionary keyed by skill TID and serves lookups by that TID.
 * Each row holds fixed fields followed by StatCount stat bonuses, read through one running column
 * index, so the order of assignments in LoadData must match the file's column order exactly.
 */
using System.Collections.Generic;

/// <summary>
/// Card skills, read from the "MyClubPlayerSkillList" table file.
/// </summary>
public class MyClubPlayerSkillListTBL : Singleton<MyClubPlayerSkillListTBL>, ITable
{
	/// <summary>
	/// Every row must carry exactly this many stat triples; with 3, a row needs 10 + 3 × 3 = 19
	/// columns, and a shorter row throws when buf is indexed past its end.
	/// </summary>
	public const int StatCount = 3;

	private Dictionary<int, MyClubPlayerSkillListData> dicData = new Dictionary<int, MyClubPlayerSkillListData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubPlayerSkillList");
	}

	public void Destroy()
	{
		dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: TID, nameTID, descTID, icon, level, grade, nextLevelTID, posType, condition,
		// conditionValue, then StatCount triples of nameTID, statType, statValue.
		while (reader.ReadLine(out buf))
		{
			MyClubPlayerSkillListData data = new MyClubPlayerSkillListData();
			int i = 0;
			// int.Parse throws on a non-numeric cell, which stops the load partway through with
			// the earlier rows already stored.
			data.TID = int.Parse(buf[i++]);
			data.nameTID = int.Parse(buf[i++]);
			data.descTID = int.Parse(buf[i++]);
			data.icon = buf[i++];
			data.level = int.Parse(buf[i++]);
			data.grade = int.Parse(buf[i++]);
			data.nextLevelTID = int.Parse(buf[i++]);
			// The number is cast straight to the enum with no range check, so an undefined value
			// still loads.
			data.posType = (MyClubPlayerSkillListData.PosType)int.Parse(buf[i++]);
			data.condition = int.Parse(buf[i++]);
			data.conditionValue = int.Parse(buf[i++]);
			data.addStat = new MyClubPlayerSkillListData.AddStat[StatCount];
			for (int n = 0; n < StatCount; ++n)
			{
				MyClubPlayerSkillListData.AddStat addStat = new MyClubPlayerSkillListData.AddStat();
				addStat.nameTID = int.Parse(buf[i++]);
				addStat.addStatData = new MyClubPlayerSkillListData.StatData();
				addStat.addStatData.statType = (PlayerDetailStat)int.Parse(buf[i++]);
				addStat.addStatData.statValue = int.Parse(buf[i++]);
				data.addStat[n] = addStat;
			}
			// The indexer overwrites, so a repeated TID keeps the last row read.
			dicData[data.TID] = data;
		}
		reader.Close();
		return true;
	}

	public static MyClubPlayerSkillListData GetData(int TID)
	{
		MyClubPlayerSkillListData data;
		// An unknown TID gives null rather than throwing.
		return Inst.dicData.TryGetValue(TID, out data) ? data : null;
	}
}
