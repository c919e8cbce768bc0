/*
 * Owns one points object, one weekly result and one rank info, created in the constructor and
 * never replaced, plus two load flags that callers set. IsLoaded reports true only once both flags
 * have been set to true.
 */
namespace Today
{
	/*
		@Summary
		- 오늘의 선수 포지션 1번 현황을 갖고 있는 정보 클래스
	*/
	public class Position1PickData
	{
		public PickData data { get; private set; }
		public PickWeeklyResultInfo weeklyResultInfo { get; private set; }
		public PickRankInfo rankInfo { get; private set; }
		public bool isLoadLastDayPlayer { get; private set; }
		public bool isLoadChoiceList { get; private set; }

		public Position1PickData()
		{
			this.data = new PickData();
			this.weeklyResultInfo = new PickWeeklyResultInfo();
			this.rankInfo = new PickRankInfo();

			this.isLoadLastDayPlayer = false;
			this.isLoadChoiceList = false;
		}

		public bool IsLoaded()
		{
			return (this.isLoadLastDayPlayer && this.isLoadChoiceList);
		}

		public void SetLoadLastDayPlayer(bool isDone)
		{
			this.isLoadLastDayPlayer = isDone;
		}

		public void SetLoadChoiceList(bool isDone)
		{
			this.isLoadChoiceList = isDone;
		}
	}
}
