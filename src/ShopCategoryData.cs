/// <summary>
/// One row of the ShopCategory table.
/// </summary>
public class ShopCategoryData
{
	public int TID;
	public int kindTID;
	public string name;
	public string rescName;
	public bool isNotification;
	public bool isDefault;
}
