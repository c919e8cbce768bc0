namespace Match
{
	/// <summary>
	/// One substitution of a played match, ordered by its sequence number.
	/// </summary>
	public class xChangeData
	{
		public int seqNO;
		public int outCardTID;
		public int inCardTID;

		public static int Compare(xChangeData left, xChangeData right)
		{
			return left.seqNO.CompareTo(right.seqNO);
		}
	}
}
