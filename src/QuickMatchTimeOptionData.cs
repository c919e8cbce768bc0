/// <summary>
/// One row of the QuickMatchTimeOption table.
/// </summary>
public class QuickMatchTimeOptionData
{
	public int tID;
	public int timeTID;
}
