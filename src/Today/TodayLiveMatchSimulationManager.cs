using System;
using System.Collections.Generic;

namespace Today
{
	/// <summary>
	/// The matches the user simulated, one a match and a day.
	/// </summary>
	public class TodayLiveMatchSimulationManager
	{
		Dictionary<int, TodayLiveMatchSimulationResult> results = new Dictionary<int, TodayLiveMatchSimulationResult>();

		/// <summary>
		/// Keeps the score under the match number with the server's day.
		/// </summary>
		public void SetData(int matchNumber, int awayScore, int homeScore)
		{
			TodayLiveMatchSimulationResult result = new TodayLiveMatchSimulationResult();
			result.date = DataCenter.Inst.todayMgr.state.serverTime;
			result.awayScore = awayScore;
			result.homeScore = homeScore;
			results[matchNumber] = result;
		}

		/// <summary>
		/// True when the match was simulated on the day of date.
		/// </summary>
		public bool GetData(DateTime date, int matchNumber, out TodayLiveMatchSimulationResult result)
		{
			if (results.TryGetValue(matchNumber, out result) && result.date.Date == date.Date)
				return true;

			result = null;
			return false;
		}
	}
}
