/// <summary>
/// One row of the ShopTag table.
/// </summary>
public class ShopTagData
{
	public int TID;
	public string name;
	public int nameColorID;
	public int backColorID;
}
