using System.Collections.Generic;

/// <summary>
/// The paid trade options: the trade option table, loaded and read through this registered one.
/// </summary>
public class MyClubCombinationOptionTBL : Singleton<MyClubCombinationOptionTBL>, ITable
{
	public int count { get { return Singleton<MyClubTradeOptionTBL>.Inst.count; } }

	public bool Initialize()
	{
		return Singleton<MyClubTradeOptionTBL>.Inst.Initialize();
	}

	public void Destroy()
	{
		Singleton<MyClubTradeOptionTBL>.Inst.Destroy();
	}

	public static MyClubTradeOptionData GetData(int TID)
	{
		return MyClubTradeOptionTBL.GetData(TID);
	}
}
