using System.Collections.Generic;

/// <summary>
/// One goods row of the shop, as the shop list reply gives it.
/// </summary>
public class GoodsData
{
	public int shopUID;
	public ShopElementType elementType;
	public int subCategory;
	public string goodsTitle;
	public string goodsDescript;
	public string mainTitle;
	public bool isMainGoods;
	public int mainOrderNo;
	public int orderNo;
	public MoneyType moneyType;
	public int itemTID;
	public bool isOnTimer;
	public ExpireTimer remainTimer = new ExpireTimer();
	/// <summary>
	/// One flag per GoodsMainTag, in its order.
	/// </summary>
	public List<bool> lstTags = new List<bool>();
	public List<Shop.BuyOption> buyOptions = new List<Shop.BuyOption>();
	/// <summary>
	/// Shop screen decoration: event tag TIDs, back colour and back image; the shop list reply
	/// sends none of them, so goods show undecorated.
	/// </summary>
	public List<int> eventTags = new List<int>();
	public int backColorTID;
	public string backBGName = string.Empty;

	public bool GetActiveTag(GoodsMainTag tag)
	{
		return (int)tag < lstTags.Count && lstTags[(int)tag];
	}

	public bool GetActiveTag(ShopTag tag)
	{
		return GetActiveTag((GoodsMainTag)tag);
	}

	public static int CompareByOrder(GoodsData left, GoodsData right)
	{
		return left.orderNo.CompareTo(right.orderNo);
	}

	public static int CompareByMainOrder(GoodsData left, GoodsData right)
	{
		return left.mainOrderNo.CompareTo(right.mainOrderNo);
	}
}
