namespace UnitEnum
{
	/// <summary>
	/// The stat a stat widget row shows.
	/// </summary>
	public enum PlayerStat
	{
	}
}
