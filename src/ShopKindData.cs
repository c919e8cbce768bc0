/// <summary>
/// One row of the ShopKind table.
/// </summary>
public class ShopKindData
{
	public int kindTID;
	public int orderNo;
	public string name;
	public string rescName;
	public bool isNotification;

	public static int CompareByOrder(ShopKindData left, ShopKindData right)
	{
		return left.orderNo.CompareTo(right.orderNo);
	}
}
