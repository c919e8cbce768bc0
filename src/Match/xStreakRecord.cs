namespace Match
{
	/// <summary>
	/// A streak a player brings into the match: the ongoing run and the best run.
	/// </summary>
	public class xStreakRecord
	{
		public struct Value
		{
			public ushort ongoing;
			public ushort maximum;
		}

		public int cardTID;
		public int recordType;
		public Value recordValue;

		public xStreakRecord(int cardTID, int recordType, int ongoing)
		{
			this.cardTID = cardTID;
			this.recordType = recordType;
			recordValue.ongoing = (ushort)ongoing;
			recordValue.maximum = (ushort)ongoing;
		}
	}
}
