using System.Collections.Generic;

/// <summary>
/// The hours each month's morning, afternoon and night skins start, read from the "UserSkinTime"
/// table file. Columns: month, start hours ("morning;afternoon;night").
/// </summary>
public class UserSkinTimeTBL : Singleton<UserSkinTimeTBL>, ITable
{
	private List<UserSkinTimeData> lst = new List<UserSkinTimeData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "UserSkinTime", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			UserSkinTimeData data = new UserSkinTimeData();
			data.month = int.Parse(array[0]);
			data.times = System.Array.ConvertAll(array[1].Split(';'), int.Parse);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static UserSkinTimeData GetData(int month)
	{
		return Inst.lst.Find(a => a.month == month);
	}
}
