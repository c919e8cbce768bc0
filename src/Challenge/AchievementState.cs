namespace Challenge
{
	/// <summary>
	/// How far an achievement of the weekly content is: the count reached of its maximum.
	/// </summary>
	public class AchievementState
	{
		public AchievementState()
		{
		}

		public AchievementState(Achievement type, int curr, int max)
		{
			this.type = type;
			this.curr = curr;
			this.max = max;
		}

		public Achievement type { get; private set; }
		public int curr { get; private set; }
		public int max { get; private set; }
	}
}
