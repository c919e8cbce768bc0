/*
 * Loads the listing-commission table into a list of TID and commission pairs through Initialize
 * and answers lookups by TID; Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// Listing commissions, read from the "MyClubAuctionRegisterCommission" table file.
/// </summary>
public class MyClubAuctionRegisterCommissionTBL : Singleton<MyClubAuctionRegisterCommissionTBL>, ITable
{
	private List<MyClubAuctionRegisterCommissionData> lst = new List<MyClubAuctionRegisterCommissionData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubAuctionRegisterCommission");
	}

	public void Destroy()
	{
		lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		// Only a failed open returns false; an opened file returns true even when it has no rows.
		if (false == reader.Open(path, file, false))
			return false;

		string[] buf;
		// Columns: TID, commission.
		while (reader.ReadLine(out buf))
		{
			MyClubAuctionRegisterCommissionData data = new MyClubAuctionRegisterCommissionData();
			data.TID = int.Parse(buf[0]);
			// Parsing with the invariant culture reads "0.05" as 0.05 whatever the device's locale
			// and its decimal separator.
			data.commission = double.Parse(buf[1], System.Globalization.CultureInfo.InvariantCulture);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubAuctionRegisterCommissionData GetData(int TID)
	{
		// The first row with a matching TID, in file order, wins.
		return Inst.lst.Find(item => item.TID == TID);
	}
}
