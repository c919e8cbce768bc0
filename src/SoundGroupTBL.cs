using System.Collections.Generic;

/// <summary>
/// The volume of each sound group, read from the "SoundGroup" table file.
/// Columns: groupType, volume.
/// </summary>
public class SoundGroupTBL : Singleton<SoundGroupTBL>, ITable
{
	private List<SoundGroupData> lst = new List<SoundGroupData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "SoundGroup", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			SoundGroupData data = new SoundGroupData();
			int i = 0;
			data.groupType = (SoundGroupType)int.Parse(elements[i++]);
			data.volume = float.Parse(elements[i++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	/// <summary>
	/// The group's volume, 1 when the table has no row for it.
	/// </summary>
	public static float GetData(SoundGroupType groupType)
	{
		SoundGroupData data = Inst.lst.Find(a => a.groupType == groupType);
		return null == data ? 1f : data.volume;
	}
}
