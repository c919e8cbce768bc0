/// <summary>
/// One row of the PlayerDefineClass table.
/// </summary>
public class PlayerDefineClassData
{
	public int tID;
	public string name;
}
