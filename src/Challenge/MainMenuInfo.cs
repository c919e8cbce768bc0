namespace Challenge
{
	/// <summary>
	/// What the main menu shows of the challenge: the weekly content, the account's rank and its
	/// achievement count.
	/// </summary>
	public class MainMenuInfo
	{
		public bool isValid;
		public int tID;
		public int rank;
		public int achieveValue;
	}
}
