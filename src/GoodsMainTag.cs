/// <summary>
/// The tags a shop goods row carries, in the order of GoodsData.lstTags.
/// </summary>
public enum GoodsMainTag
{
	IsOpen,
	IsSale,
	IsMainBuy,
	IsSaleTimer,
	IsNew
}
