using System.Collections.Generic;

/// <summary>
/// Mail kinds and the text each shows, read from the "CommonMailType" table file.
/// Columns: TID, nameStringID.
/// </summary>
public class CommonMailTypeTBL : Singleton<CommonMailTypeTBL>, ITable
{
	private List<CommonMailTypeData> lst = new List<CommonMailTypeData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "CommonMailType", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			CommonMailTypeData data = new CommonMailTypeData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.nameStringID = int.Parse(array[num++]);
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
	/// The text of a mail kind, empty for an unknown kind.
	/// </summary>
	public static string GetName(int mailType)
	{
		CommonMailTypeData data = Inst.lst.Find(a => a.TID == mailType);
		return null == data ? string.Empty : Manage.Utility.GetString(data.nameStringID);
	}
}
