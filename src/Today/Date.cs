namespace Today
{
	/// <summary>
	/// The days of the week from Sunday; total is no day.
	/// </summary>
	public enum Date
	{
		SUN = 0,
		MON,
		TUE,
		WED,
		THU,
		FRI,
		SAT,
		total,
	}
}
