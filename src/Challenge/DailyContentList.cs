using System.Collections.Generic;

namespace Challenge
{
	/// <summary>
	/// The daily contents cleared today, by TID.
	/// </summary>
	public class DailyContentList
	{
		private Dictionary<int, DailyContentInfo> contents = new Dictionary<int, DailyContentInfo>();

		public void Set(DailyContentInfo info)
		{
			contents[info.tID] = info;
		}

		public void Clear()
		{
			contents.Clear();
		}
	}
}
