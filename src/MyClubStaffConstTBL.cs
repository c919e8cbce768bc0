using System.Collections.Generic;

/// <summary>
/// The staff that can be hired, read from the "MyClubStaffConst" table file.
/// </summary>
public class MyClubStaffConstTBL : Singleton<MyClubStaffConstTBL>, ITable
{
	private List<MyClubStaffConstData> lst = new List<MyClubStaffConstData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubStaffConst");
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
		// Columns: tID, type, grade, nRate, moneyType, moneyValue, rescBg, rescIcon.
		while (reader.ReadLine(out buf))
		{
			MyClubStaffConstData data = new MyClubStaffConstData();
			int i = 0;
			data.tID = int.Parse(buf[i++]);
			data.type = (MyClubStaffConstData.Type)int.Parse(buf[i++]);
			data.grade = (MyClubStaffConstData.Grade)int.Parse(buf[i++]);
			data.nRate = int.Parse(buf[i++]);
			data.moneyType = (UnitEnum.RESOURCE)int.Parse(buf[i++]);
			data.moneyValue = long.Parse(buf[i++]);
			data.rescBg = buf[i++];
			data.rescIcon = buf[i++];
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	/// <summary>
	/// The staff that can be hired of a type.
	/// </summary>
	public static List<MyClubStaffConstData> GetDatas(MyClubStaffConstData.Type type)
	{
		return Inst.lst.FindAll(item => item.type == type);
	}

	public static MyClubStaffConstData GetData(int tID)
	{
		return Inst.lst.Find(item => item.tID == tID);
	}
}
