namespace UnitEnum
{
	/// <summary>
	/// The currency icons a money widget shows.
	/// </summary>
	public enum RESOURCE
	{
		GOLDBAR,
		DIA,
		MILEAGE,
	}
}
