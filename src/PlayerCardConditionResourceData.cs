/// <summary>
/// One row of the PlayerCardConditionResource table.
/// </summary>
public class PlayerCardConditionResourceData
{
	public int tID;
	public string rescID;
}
