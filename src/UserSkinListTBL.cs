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

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			UserSkinListData data = new UserSkinListData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.kindTID = int.Parse(array[num++]);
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

	public static UserSkinListData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
