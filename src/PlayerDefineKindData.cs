/// <summary>
/// One row of the PlayerDefineKind table.
/// </summary>
public class PlayerDefineKindData
{
	public int tID;
	public string name;
}
