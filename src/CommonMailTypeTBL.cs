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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			CommonMailTypeData data = new CommonMailTypeData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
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

	/// <summary>
	/// The text of a mail kind, empty for an unknown kind.
	/// </summary>
	public static string GetName(int mailType)
	{
		CommonMailTypeData data = Inst.lst.Find(a => a.TID == mailType);
		return null == data ? string.Empty : Manage.Utility.GetString(data.nameStringID);
	}
}
