using System.Collections.Generic;

namespace MainMenu
{
	/// <summary>
	/// Rankings by tab (e.g. 0 and 1 of the club's two rankings), each kept in ranking order
	/// after Sort.
	/// </summary>
	public class RankerEx
	{
		private Dictionary<int, List<Ranker>> tabs = new Dictionary<int, List<Ranker>>();

		public void Clear()
		{
			tabs.Clear();
		}

		public void Add(int tab, Ranker ranker)
		{
			List<Ranker> list;
			if (false == tabs.TryGetValue(tab, out list))
			{
				list = new List<Ranker>();
				tabs.Add(tab, list);
			}
			list.Add(ranker);
		}

		/// <summary>
		/// Null for a tab with no entries.
		/// </summary>
		public List<Ranker> Get(int tab)
		{
			List<Ranker> list;
			return tabs.TryGetValue(tab, out list) ? list : null;
		}

		public void Sort()
		{
			foreach (List<Ranker> list in tabs.Values)
				list.Sort((a, b) => a.ranking.CompareTo(b.ranking));
		}
	}
}
