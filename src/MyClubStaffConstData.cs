/// <summary>
/// 코칭스태프: a staff member that can be hired, its bonus and its price.
/// </summary>
public class MyClubStaffConstData
{
	public enum Type
	{
		HeadCoach = 0,
		Farm = 1,
		Scouter = 2,
		Trainer = 3,
		/// <summary>
		/// The head coach as the championship packets name it.
		/// </summary>
		Coach = HeadCoach,
	}

	public enum Grade
	{
		None = 0,
		Low,
		Middle,
		High,
	}

	public int tID;
	public Type type;
	public Grade grade;
	/// <summary>
	/// The bonus in percent.
	/// </summary>
	public int nRate;
	public UnitEnum.RESOURCE moneyType;
	public long moneyValue;
	public string rescBg;
	public string rescIcon;
}
