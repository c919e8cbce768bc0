/// <summary>
/// One row of the ShopIntro table.
/// </summary>
public class ShopIntroData
{
	public int TID;
	public int shopKind;
	public int shopCategory;
}
