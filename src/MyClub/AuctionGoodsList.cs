/*
 * Holds auction goods in reply order and lets them be removed by trade number or sorted by
 * remaining time through AuctionGoods.CompareByRemain.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// A list of auction goods as one reply gave them.
    /// </summary>
    public class AuctionGoodsList
    {
        public AuctionGoodsList()
        {
            lst = new List<AuctionGoods>();
        }

        public List<AuctionGoods> lst { get; private set; }
        public int curCount { get { return lst.Count; } }

        public void AddGoods(AuctionGoods goods)
        {
            // Null goods are dropped.
            if (null != goods)
                lst.Add(goods);
        }

        public void ClearGoods()
        {
            lst.Clear();
        }

        public AuctionGoods RemoveGoods(long tradeNo)
        {
            // Only the first match is removed; the result is null when no goods carry that
            // tradeNo.
            AuctionGoods goods = lst.Find(item => item.tradeNo == tradeNo);
            if (null != goods)
                lst.Remove(goods);
            return goods;
        }

        public void SortByRemain()
        {
            lst.Sort(AuctionGoods.CompareByRemain);
        }
    }
}
