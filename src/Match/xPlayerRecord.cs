namespace Match
{
	/// <summary>
	/// One record value of one player in a match: recordType indexes the batter or pitcher record.
	/// </summary>
	public class xPlayerRecord
	{
		public int cardTID;
		public int uniqueID;
		public int recordType;
		public int recordValue;

		public xPlayerRecord(int cardTID, int uniqueID, int recordType, int recordValue)
		{
			this.cardTID = cardTID;
			this.uniqueID = uniqueID;
			this.recordType = recordType;
			this.recordValue = recordValue;
		}
	}
}
