using System.Collections.Generic;

namespace User.Mastery
{
	/// <summary>
	/// The mastery board reply: points per page and the learned skill levels.
	/// </summary>
	public class InfoCacheData
	{
		public int[] arr_masteryPoint;
		public List<UserMasterySkillCustomKey> lstSkillCustomKey;
	}
}
