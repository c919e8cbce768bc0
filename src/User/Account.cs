namespace User
{
	/// <summary>
	/// An account as the server sends it; the level follows from the accumulated exp.
	/// </summary>
	public class Account
	{
		public int accountID;
		public string accountName;
		public long accountExp;
		public int accountGroupTID;

		public int accountLevel { get { return UserLevelTBL.GetLevel(accountExp); } }

		public void Reset()
		{
			accountID = 0;
			accountName = string.Empty;
			accountExp = 0;
			accountGroupTID = 0;
		}
	}
}
