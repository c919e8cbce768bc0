namespace Match
{
	/// <summary>
	/// An in-match mission: the table row it comes from and whether it was cleared.
	/// </summary>
	public class Mission
	{
		public int uID;
		public int missionTID;
		public bool isClear;

		public Mission(int uID, int missionTID)
		{
			this.uID = uID;
			this.missionTID = missionTID;
		}
	}
}
