namespace Challenge
{
	/// <summary>
	/// A daily content cleared today and whether its reward was received.
	/// </summary>
	public class DailyContentInfo
	{
		public DailyContentInfo(int tID, bool isRecvReward)
		{
			this.tID = tID;
			this.isRecvReward = isRecvReward;
		}

		public int tID { get; private set; }
		public bool isRecvReward { get; private set; }
	}
}
