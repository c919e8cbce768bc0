/// <summary>
/// One row of the ItemKind table.
/// </summary>
public class ItemKindData
{
	public int TID;
	public string kindName;
}
