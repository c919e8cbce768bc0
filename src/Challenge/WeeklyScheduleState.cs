namespace Challenge
{
	/// <summary>
	/// The weekly content running: its TID, the kind of achievement it counts and when it closes.
	/// </summary>
	public class WeeklyScheduleState
	{
		public WeeklyScheduleState(int tID, int achievementKind, ExpireTimer expire)
		{
			this.tID = tID;
			this.achievementKind = achievementKind;
			this.expire = expire;
		}

		public int tID { get; private set; }
		public int achievementKind { get; private set; }
		public ExpireTimer expire { get; private set; }
	}
}
