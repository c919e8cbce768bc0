/// <summary>
/// One row of the PlayerDefinePositionId table.
/// </summary>
public class PlayerDefinePositionIdData
{
	public int positionID;
	public bool isBatter;
}
