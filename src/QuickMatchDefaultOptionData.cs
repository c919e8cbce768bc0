/// <summary>
/// One row of the QuickMatchDefaultOption table.
/// </summary>
public class QuickMatchDefaultOptionData
{
	public QuickMatch.Mode mode;
	public int playTypeOptionTID;
}
