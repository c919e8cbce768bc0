using System.Collections.Generic;

namespace User
{
	/// <summary>
	/// The mastery skills the board shows, made from the mastery tables on first use.
	/// </summary>
	public partial class MasteryManager
	{
		private Dictionary<int, global::Mastery.MasteryBase> masteries = new Dictionary<int, global::Mastery.MasteryBase>();

		/// <summary>
		/// The mastery of a UserMasteryList TID, unlearned until its level is set; null for an unknown
		/// TID.
		/// </summary>
		public global::Mastery.MasteryBase GetMastery(int listTID)
		{
			global::Mastery.MasteryBase mastery;
			if (!masteries.TryGetValue(listTID, out mastery))
			{
				UserMasteryListData listData = UserMasteryListTBL.GetData(a => a.TID == listTID);
				if (null == listData)
					return null;

				mastery = new global::Mastery.MasteryBase();
				mastery.Apply(listData);
				masteries.Add(listTID, mastery);
			}
			return mastery;
		}

		/// <summary>
		/// The masteries of one type that have been learned, in table order.
		/// </summary>
		public List<global::Mastery.MasteryBase> GetLearnedMasteries(global::Mastery.Type type)
		{
			List<global::Mastery.MasteryBase> lst = new List<global::Mastery.MasteryBase>();
			List<UserMasteryListData> lstData = UserMasteryListTBL.GetList(a => a.type == (int)type);
			if (null == lstData)
				return lst;

			foreach (UserMasteryListData data in lstData)
			{
				global::Mastery.MasteryBase mastery = GetMastery(data.TID);
				if (null != mastery && null != mastery.skillData && 0 < mastery.skillData.level)
					lst.Add(mastery);
			}
			return lst;
		}

		partial void ResetMasteries(int page)
		{
			foreach (global::Mastery.MasteryBase mastery in masteries.Values)
			{
				if (mastery.listData.type == page)
					mastery.Reset();
			}
		}
	}
}
