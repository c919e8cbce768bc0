/// <summary>
/// The shop slot's names for two goods tags: a limited time sale and a bonus item.
/// </summary>
public enum ShopTag
{
	LIMITE = GoodsMainTag.IsMainBuy,
	BONUSE = GoodsMainTag.IsSaleTimer,
}
