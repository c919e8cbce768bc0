namespace User.Mastery
{
	/// <summary>
	/// The mastery level-up reply: the skill raised, its new level and the points left per page.
	/// </summary>
	public class LevelupCacheData
	{
		public int masteryTID;
		public int nextMasteryLevel;
		public int[] arr_masteryPoint;
	}
}
