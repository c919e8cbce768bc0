/// <summary>
/// One row of the CommonMessage table.
/// </summary>
public class CommonMessageData
{
	public int TID;
	public int titleStringTID;
	public int descStringTID;
	public int moveSceneTID;
}
