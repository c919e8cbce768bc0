using System.Collections.Generic;

/// <summary>
/// The shop's goods by category, as the last shop list reply of each category gave them.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
	private Dictionary<byte, List<GoodsData>> goods = new Dictionary<byte, List<GoodsData>>();

	public void ClearGoods(byte category)
	{
		goods.Remove(category);
	}

	/// <summary>
	/// The goods of one category; an empty list when none came.
	/// </summary>
	public List<GoodsData> GetGoods(byte category)
	{
		List<GoodsData> list;
		return goods.TryGetValue(category, out list) ? list : new List<GoodsData>();
	}

	public void AddGoods(byte category, GoodsData goodsData)
	{
		List<GoodsData> list;
		if (!goods.TryGetValue(category, out list))
		{
			list = new List<GoodsData>();
			goods.Add(category, list);
		}
		list.Add(goodsData);
	}

	/// <summary>
	/// The goods of one sub category, either the featured (main) ones or the others.
	/// </summary>
	public List<GoodsData> Filtering(List<GoodsData> lst, int subCategory, bool isMain)
	{
		return lst.FindAll(a => a.subCategory == subCategory && a.isMainGoods == isMain);
	}
}
