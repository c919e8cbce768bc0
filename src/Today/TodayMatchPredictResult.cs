using System.Collections.Generic;

namespace Today
{
	/// <summary>
	/// The results of the day's predictions: how many picks were right, the reward that earns, and
	/// each match.
	/// </summary>
	public class TodayMatchPredictResult
	{
		public int predictCount { get; private set; }
		public int hitCount { get; private set; }
		public List<TodayMatchPredictResultData> results { get; private set; }

		TodayModeLivePredictRewardData reward { get { return TodayModeLivePredictRewardTBL.GetData(hitCount); } }

		public bool isSuccess { get { return null != reward && 0 < reward.rewardItemTID; } }
		public int itemTID { get { return (null != reward) ? reward.rewardItemTID : 0; } }
		public int itemCount { get { return (null != reward) ? reward.rewardCount : 0; } }

		public void Initialize()
		{
			results = new List<TodayMatchPredictResultData>();
		}

		public void Destroy()
		{
			results.Clear();
		}

		public void Set(int predictCount, int hitCount)
		{
			this.predictCount = predictCount;
			this.hitCount = hitCount;
		}

		/// <summary>
		/// Whether the pick of the match was right.
		/// </summary>
		public void Set(int matchNumber, int caseHit, bool isHit)
		{
			Get(matchNumber).isPredictHit = isHit;
		}

		/// <summary>
		/// A team's final score in the match; teamID tells the side.
		/// </summary>
		public void Set(int matchNumber, int score, int caseScore, int caseHit, int teamID)
		{
			TodayMatchPredictResultData data = Get(matchNumber);
			MatchInfo matchInfo = DataCenter.Inst.todayMgr.live.matchMgr.Get(matchNumber);
			bool isHome = (null != matchInfo) ? matchInfo.home.teamID == teamID : 0 != data.awayTeamTID;
			if (isHome)
			{
				data.homeTeamTID = teamID;
				data.homeScore = score;
			}
			else
			{
				data.awayTeamTID = teamID;
				data.awayScore = score;
			}
		}

		TodayMatchPredictResultData Get(int matchNumber)
		{
			TodayMatchPredictResultData data = results.Find(r => r.matchNumber == matchNumber);
			if (null == data)
			{
				data = new TodayMatchPredictResultData();
				data.matchNumber = matchNumber;
				results.Add(data);
			}
			return data;
		}
	}
}
