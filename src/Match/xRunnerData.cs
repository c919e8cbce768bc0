namespace Match
{
	/// <summary>
	/// A runner on base when a match is resumed: card TID and unique ID, 0 for an empty base.
	/// </summary>
	public class xRunnerData
	{
		public int cardTID;
		public int uniqueID;

		public xRunnerData(int cardTID, int uniqueID)
		{
			this.cardTID = cardTID;
			this.uniqueID = uniqueID;
		}

		public bool isValid { get { return 0 < cardTID; } }
	}
}
