/// <summary>
/// One row of the PlayerCardResouce table.
/// </summary>
public class PlayerCardResouceData
{
	public int tID;
	public string cardKindIcon;
}
