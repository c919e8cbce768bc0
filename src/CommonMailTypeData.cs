/// <summary>
/// One row of the CommonMailType table.
/// </summary>
public class CommonMailTypeData
{
	public int TID;
	public int nameStringID;
}
