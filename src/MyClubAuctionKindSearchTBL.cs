using System.Collections.Generic;

/// <summary>
/// The card kinds of the auction, read from the "MyClubAuctionKindSearch" table file.
/// </summary>
public class MyClubAuctionKindSearchTBL : Singleton<MyClubAuctionKindSearchTBL>, ITable
{
	private List<MyClubAuctionKindSearchData> lst = new List<MyClubAuctionKindSearchData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubAuctionKindSearch");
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
		// Columns: kind, isActive.
		while (reader.ReadLine(out buf))
		{
			MyClubAuctionKindSearchData data = new MyClubAuctionKindSearchData();
			data.kind = int.Parse(buf[0]);
			data.isActive = 0 < int.Parse(buf[1]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static bool IsActive(int kind)
	{
		return Inst.lst.Exists(item => item.kind == kind && item.isActive);
	}

	/// <summary>
	/// Null when no kind is active.
	/// </summary>
	public static List<MyClubAuctionKindSearchData> GetDatasByOnActive()
	{
		List<MyClubAuctionKindSearchData> result = Inst.lst.FindAll(item => item.isActive);
		return (0 < result.Count) ? result : null;
	}
}
