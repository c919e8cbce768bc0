namespace Auction.Search
{
	/// <summary>
	/// An entry of a search picker: the name shown and the value it stands for.
	/// </summary>
	public class DetailItem
	{
		public string name;
		public long ID;

		public DetailItem(string name, long ID)
		{
			this.name = name;
			this.ID = ID;
		}
	}
}
