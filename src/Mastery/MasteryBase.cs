namespace Mastery
{
	/// <summary>
	/// A mastery skill as the user info screens show it: the skill of UserMastery.MasteryBase with
	/// its level line and tooltip texts.
	/// </summary>
	public class MasteryBase : UserMastery.MasteryBase
	{
		public string title { get { return name; } }
		public string levelString { get { return string.Format("Lv.{0}/{1}", skillData.level, listData.maxLevel); } }
		public string tooltipTitle { get { return name; } }
		public string tooltipDescription { get { return description; } }
	}
}
