namespace MainMenu
{
	/// <summary>
	/// One entry of a main menu ranking; an empty pad entry has no account.
	/// </summary>
	public class Ranker
	{
		public int accountID;
		public string accountName;
		public int ranking;

		public bool isValid { get { return 0 < accountID; } }
	}
}
