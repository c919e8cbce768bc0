/*
 * Extends the goods list with the set of followed card TIDs and the paging of the goods being
 * shown; curCount counts goods and currCount counts followed cards.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// 관심선수: the cards the player follows and one page of their goods.
    /// </summary>
    public class AuctionInterest : AuctionGoodsList
    {
        public List<int> lstCardTID { get; private set; }

        public AuctionInterest()
        {
            lstCardTID = new List<int>();
        }

        public int maxPage;
        public int currPage;

        public int currCount { get { return lstCardTID.Count; } }
        public int maxCount { get { return 30; } }

        public void ClearPage()
        {
            // Only the goods and paging are cleared; the followed cards stay.
            ClearGoods();
            maxPage = 0;
            currPage = 0;
        }

        public void AddInterest(int cardTID)
        {
            // Each card TID is kept only once.
            if (false == lstCardTID.Contains(cardTID))
                lstCardTID.Add(cardTID);
        }

        public void RemoveInterest(int cardTID)
        {
            lstCardTID.Remove(cardTID);
        }

        public bool IsInterest(int cardTID)
        {
            return lstCardTID.Contains(cardTID);
        }
    }
}
