using System.Collections.Generic;

namespace EventMode.Championship
{
	/// <summary>
	/// 대진표
	/// </summary>
	public class Schedule
	{
		private List<RoundMatch> matches = new List<RoundMatch>();

		/// <summary>
		/// The match of this round that has the seed on either side; null when it has none.
		/// </summary>
		public RoundMatch FindUserMatch(int userSeedNo, int roundNo)
		{
			return matches.Find(match => match.roundNo == roundNo && (match.topSeedNo == userSeedNo || match.botSeedNo == userSeedNo));
		}
	}
}
