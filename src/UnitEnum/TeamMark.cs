namespace UnitEnum
{
	/// <summary>
	/// Team emblem and team background sprites by the size a view shows them at.
	/// </summary>
	public enum TeamMark
	{
		TeamMark_64,
		TeamMark_340,
		TeamMark_410,
		TeamMark_430,
		TeamBG_410,
		TeamBG_UserInfo,
		TeamBG_UserInfoClub,
	}
}
