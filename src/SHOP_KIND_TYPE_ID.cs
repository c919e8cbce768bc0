/// <summary>
/// Shop tabs (ShopKind kindTID) that sell for real money, so the shop hides the currency bar.
/// </summary>
public enum SHOP_KIND_TYPE_ID
{
	NEW_DIA = 1,
	NEW_MASTERY_STONE,
	NEW_SKILL_STONE,
}
