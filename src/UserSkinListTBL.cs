using System.Collections.Generic;

/// <summary>
/// The UI skins an account can own, read from the "UserSkinList" table file.
/// Columns: TID, kindTID, nameStringID.
/// </summary>
public class UserSkinListTBL : Singleton<UserSkinListTBL>, ITable
{
	private List<UserSkinListData> lst = new List<UserSkinListData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "UserSkinList", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			UserSkinListData data = new UserSkinListData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.kindTID = int.Parse(elements[i++]);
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

	public static UserSkinListData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
