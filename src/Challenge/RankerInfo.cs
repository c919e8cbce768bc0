namespace Challenge
{
	/// <summary>
	/// One account of a challenge ranking: who it is and its weekly rank and points.
	/// </summary>
	public class RankerInfo
	{
		public int accountID;
		public long accountExp;
		public int emblemTID;
		public int rank;
		public int point;
		public string name;

		/// <summary>
		/// Rank 1 first.
		/// </summary>
		public static int CompareByRank(RankerInfo left, RankerInfo right)
		{
			return left.rank.CompareTo(right.rank);
		}
	}
}
