/*
 * Holds a Today mode summary with five stadium slots and five prediction slots. The constructor
 * creates all of them, so indexes 0 to 4 exist from the start.
 */
using System.Collections.Generic;

namespace Today
{
	public class TodayBriefInfo
	{
		public int status;
		public int remainTimeSec;
		public List<Stadium> lstStadium;
		public List<PredictTeam> lstPredict;
		public int choiceCardTID;
		public int acquirePoint;

		public TodayBriefInfo()
		{
			lstStadium = new List<Stadium>();
			lstPredict = new List<PredictTeam>();

			for (int i = 0; i < 5; ++i)
			{
				this.lstStadium.Add(new Stadium());
				this.lstPredict.Add(new PredictTeam());
			}
		}

		/// <summary>
		/// Only predictions are reset, to team 0, not hit and matchNo -1; stadium slots and the
		/// other fields keep their values.
		/// </summary>
		public void Reset()
		{
			foreach (var item in this.lstPredict)
			{
				if (item != null)
				{
					item.predictTeamID = 0;
					item.isHitSuccessed = false;
					item.matchNo = -1;
				}
			}
		}

		public class Stadium
		{
			public int matchNo;
			public int stadium;

			public Stadium()
			{
			}
		}
		
		public class PredictTeam
		{
			public int matchNo;
			public int predictTeamID;
			public bool isHitSuccessed;

			public PredictTeam()
			{
			}
		}
	}
}
