/// <summary>
/// One row of the QuickMatchWeatherOption table.
/// </summary>
public class QuickMatchWeatherOptionData
{
	public int tID;
	public int weatherTID;
}
