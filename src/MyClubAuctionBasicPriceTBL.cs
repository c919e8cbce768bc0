/*
 * Loads the auction base-price table into a list through Initialize and answers lookups by card
 * kind and special flag. TableReader supplies one row per line, and the rows are appended in file
 * order. Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// Lowest listing prices by card kind, read from the "MyClubAuctionBasicPrice" table file.
/// </summary>
public class MyClubAuctionBasicPriceTBL : Singleton<MyClubAuctionBasicPriceTBL>, ITable
{
	private List<MyClubAuctionBasicPriceData> lst = new List<MyClubAuctionBasicPriceData>();

	public bool Initialize()
	{
		return LoadData("TBL", "MyClubAuctionBasicPrice");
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
		// Columns: cardKindTID, isSpecial, multipleType, basePrice, attributePrice.
		while (reader.ReadLine(out buf))
		{
			MyClubAuctionBasicPriceData data = new MyClubAuctionBasicPriceData();
			int i = 0;
			data.cardKindTID = int.Parse(buf[i++]);
			// Any positive number marks the row special: "0" gives false, while "1" or "2" gives
			// true.
			data.isSpecial = 0 < int.Parse(buf[i++]);
			data.multipleType = int.Parse(buf[i++]);
			data.basePrice = long.Parse(buf[i++]);
			data.attributePrice = long.Parse(buf[i++]);
			lst.Add(data);
		}
		reader.Close();
		return true;
	}

	public static MyClubAuctionBasicPriceData GetData(int cardKindTID, bool isSpecial)
	{
		// List.Find scans in file order and returns the first match, so a repeated key resolves to
		// the earliest row.
		return Inst.lst.Find(item => item.cardKindTID == cardKindTID && item.isSpecial == isSpecial);
	}
}
