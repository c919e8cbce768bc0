using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// What an auction goods list asks for: the cards and the sale types.
    /// </summary>
    public class AuctionGoodsSearch
    {
        public AuctionGoodsSearch()
        {
            lstRes = new List<int>();
            lstsellType = new List<byte>();
        }

        public List<int> lstRes { get; private set; }
        public List<byte> lstsellType { get; private set; }

        /// <summary>
        /// The given cards of both sale types.
        /// </summary>
        public void SetDefault(List<int> cardTIDs)
        {
            lstRes.Clear();
            if (null != cardTIDs)
                lstRes.AddRange(cardTIDs);

            lstsellType.Clear();
            lstsellType.Add((byte)SellType.Bid);
            lstsellType.Add((byte)SellType.BuyOut);
        }
    }
}
