namespace UnitEnum
{
	/// <summary>
	/// How long a name a widget shows.
	/// </summary>
	public enum Length
	{
		Short,
		Long,
	}
}
