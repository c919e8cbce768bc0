using System.Collections.Generic;

namespace User
{
	/// <summary>
	/// The account's mastery pages, one Core per mastery type, and the effect each learned skill adds.
	/// </summary>
	public partial class MasteryManager
	{
		public class Core
		{
			public int remainPoint;
			public int usedPoint;

			/// <summary>
			/// A page can be reset once any of its points has been spent.
			/// </summary>
			public bool IsPossibleReset()
			{
				return 0 < usedPoint;
			}
		}

		private Dictionary<global::Mastery.Type, Core> cores = new Dictionary<global::Mastery.Type, Core>();
		private Dictionary<global::Mastery.EffectType, int> increases = new Dictionary<global::Mastery.EffectType, int>();

		public Core GetCore(global::Mastery.Type type)
		{
			Core core;
			if (!cores.TryGetValue(type, out core))
			{
				core = new Core();
				cores.Add(type, core);
			}
			return core;
		}

		/// <summary>
		/// A page reset gives its spent points back: the reply holds the page and its points.
		/// </summary>
		public void ApplyReset(Mastery.ResetCacheData data)
		{
			Core core = GetCore((global::Mastery.Type)data.page);
			core.remainPoint = data.point;
			core.usedPoint = 0;
			ResetMasteries(data.page);
		}

		/// <summary>
		/// The mastery board reply: the points left on each page (a page is its mastery type) and the
		/// level of each learned skill.
		/// </summary>
		public void ApplyInfo(Mastery.InfoCacheData data)
		{
			foreach (Core core in cores.Values)
				core.usedPoint = 0;
			for (int i = 0; i < data.arr_masteryPoint.Length; ++i)
				GetCore((global::Mastery.Type)i).remainPoint = data.arr_masteryPoint[i];

			foreach (UserMasterySkillCustomKey key in data.lstSkillCustomKey)
			{
				global::Mastery.MasteryBase mastery = GetMastery(key.listTID);
				if (null == mastery)
					continue;
				mastery.LevelUp(key.level);
				GetCore((global::Mastery.Type)mastery.listData.type).usedPoint += key.level;
			}
		}

		/// <summary>
		/// The page's learned masteries go back to unlearned.
		/// </summary>
		partial void ResetMasteries(int page);

		/// <summary>
		/// The percentage the learned skills add to this effect; 0 when none is learned.
		/// </summary>
		public int GetIncrease(global::Mastery.EffectType type)
		{
			int value;
			increases.TryGetValue(type, out value);
			return value;
		}
	}
}
