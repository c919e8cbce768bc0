using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// The players ranked at the top of the league's records, pitchers and batters apart.
	/// </summary>
	public class TopRankers
	{
		List<TopRankerInfo> pitchers = new List<TopRankerInfo>();
		List<TopRankerInfo> batters = new List<TopRankerInfo>();

		public bool isEmpty { get { return 0 == pitchers.Count && 0 == batters.Count; } }

		public void Add(TopRankerInfo info, bool isPitcher)
		{
			(isPitcher ? pitchers : batters).Add(info);
		}

		public void Clear()
		{
			pitchers.Clear();
			batters.Clear();
		}

		public List<TopRankerInfo> GetTopRankInfoOfPitcher(int uniqueID)
		{
			return pitchers.FindAll(info => info.isValid && info.cardUID == uniqueID);
		}

		public List<TopRankerInfo> GetTopRankInfoOfBatter(int uniqueID)
		{
			return batters.FindAll(info => info.isValid && info.cardUID == uniqueID);
		}
	}
}
