namespace Challenge
{
	/// <summary>
	/// The tie-break contents: the daily one and the weekly one with its difficulty, each with the
	/// reward of its last match.
	/// </summary>
	public class TieBreak
	{
		/// <summary>
		/// A record the match gave and the points it scored.
		/// </summary>
		public class MatchRecord
		{
			public MatchRecord(Record record, int value, int score = 0)
			{
				this.record = record;
				this.value = value;
				this.score = score;
			}

			public Record record { get; private set; }
			public int value { get; private set; }
			public int score { get; private set; }
		}

		/// <summary>
		/// What a finished match paid: the item, its records and their total points.
		/// </summary>
		public class MatchReward
		{
			public ItemUnitEx reward;
			public bool isRecvReward;
			public MatchRecord[] records;
			public int totalPoint;
			public Record achieveType;
			public int achieveValue;
		}

		public class Daily
		{
			public MatchReward matchReward;
		}

		public class Weekly
		{
			public int curDifficult;
			public int maxDifficult;
			public MatchReward matchReward;
		}

		public Daily daily { get; private set; }
		public Weekly weekly { get; private set; }

		public TieBreak()
		{
			daily = new Daily();
			weekly = new Weekly();
		}
	}
}
