/// <summary>
/// A slot of the shop page's main goods list.
/// </summary>
public class ShopMainSlotUI : ShopCommonSlotUI
{
}
