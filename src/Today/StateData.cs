/*
 * Keeps the server's time, the current week and the live match state. The day of the week comes
 * from the stored server time, not from the device clock.
 */
using System;

namespace Today
{
	public class StateData
	{
		public DateTime serverTime		{ get; private set; }
		public int currentWeekNo		{ get; private set; }
		public LiveMatchStatus currState{ get; private set; }
		public int stateRemainTime		{ get; private set; }
		public ExpireTimer remainTimer = new ExpireTimer();

		public DayOfWeek dayOfWeek		{ get { return this.serverTime.DayOfWeek; } }
		public Date todayDOW			{ get { return this.ConvertDayofWeek(this.dayOfWeek); } }

		public Date ConvertDayofWeek(DayOfWeek sysDOW)
		{
			switch (sysDOW)
			{
			case DayOfWeek.Sunday:		return Date.SUN;
			case DayOfWeek.Monday:		return Date.MON;
			case DayOfWeek.Tuesday:		return Date.TUE;
			case DayOfWeek.Wednesday:	return Date.WED;
			case DayOfWeek.Thursday:	return Date.THU;
			case DayOfWeek.Friday:		return Date.FRI;
			case DayOfWeek.Saturday:	return Date.SAT;
			}

			// Date.total is returned only for a value outside the seven named days.
			return Date.total;
		}
		public void SetServerTime(DateTime date)
		{
			this.serverTime = date;
		}
		public void SetCurrentWeek(int week)
		{
			this.currentWeekNo = week;
		}
		public void SetState(LiveMatchStatus state)
		{
			this.currState = state;
		}
		public void SetRemainTime(int remain)
		{
			this.stateRemainTime = remain;
			// The remaining value is stored and also handed to remainTimer on every call.
			this.remainTimer.Active(remain);
		}

		public bool IsToday(DateTime date)
		{
			// Compares only the day, month and year of both values and ignores time of day, so
			// 01:00 and 23:30 on the server's date both count as today.
			return date.Day - this.serverTime.Day == 0 && date.Month - this.serverTime.Month == 0 && date.Year - this.serverTime.Year == 0 ? true : false;
		}
	}
}
