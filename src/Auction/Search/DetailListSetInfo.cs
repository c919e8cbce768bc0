using System.Collections.Generic;

namespace Auction.Search
{
	/// <summary>
	/// The entries of a search picker, in order.
	/// </summary>
	public class DetailListSetInfo
	{
		public List<DetailItem> lstItems = new List<DetailItem>();
	}
}
