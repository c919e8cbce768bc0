using System;

namespace Today
{
	/// <summary>
	/// The score of a simulated match and the day it was played.
	/// </summary>
	public class TodayLiveMatchSimulationResult
	{
		public DateTime date;
		public int awayScore;
		public int homeScore;
	}
}
