/// <summary>
/// Places that open the shop at a set tab, each a row of the ShopIntro table.
/// </summary>
public enum ShopIntro
{
	None,
	MyClub_Main,
}
