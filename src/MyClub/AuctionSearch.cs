/*
 * Keeps client-side auction state. AuctionSearchResult holds the card IDs that match a search, the
 * players on the current page, and paging, sort and price-range values. OnSearch fills the ID list
 * from PlayerSearch, while page data arrives separately through SetInfo, SetResCount and
 * AddCurPage. AuctionFavorite keeps up to 30 card IDs together with its own search result.
 * AuctionStar orders cards by trade count, and RecruitAuction groups a search, a favorite list, a
 * registration, a star list and a bid, forwarding calls to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


namespace MyClub
{
	public class AuctionSearchResult
    {
        /// <summary>
        /// The lists are created before Reset, because Reset calls Clear on both of them.
        /// </summary>
        public AuctionSearchResult()
        {
            lstSearch = new List<int>();
            lstCurPage = new List<AuctionPlayer>();

            Reset();
        }

        public List<int> lstSearch { get; private set; }
        public List<AuctionPlayer> lstCurPage { get; private set; }

        public int resCount { get; private set; }
        public int maxPage { get; private set; }
        public int curPage { get; private set; }
        /// <summary>
        /// Converts the 1-based curPage to a 0-based index and never goes below zero; curPage 3
        /// gives 2, and curPage 0 gives 0.
        /// </summary>
        public int curPageIdx { get { return Mathf.Max(0, curPage - 1); } }
        public int sortType { get; private set; }	// 정렬조건

        public long minPrice { get; private set; }
        public long maxPrice { get; private set; }

        /// <summary>
        /// Depends only on resCount, which SetResCount and CopyTo set; it does not count lstSearch.
        /// </summary>
        public bool isEmpty
        {
            get { return resCount < 1; }
        }

        public void OnSearch(AuctionSearchInfo searchInfo)
        {
			// When the search fails, a message box is shown and lstSearch keeps its earlier
			// contents.
			if(PlayerSearch.Action(searchInfo.GetFilter(), out IEnumerable<int> outEnm) == false)
            {
                MessageBoxUI.Open(MsgType.Ok, StringData.STR_AUC_SEARCHNONE);
                return;
            }

            ClearSearchList();
			foreach(var i in outEnm)
            {
                AddSearchList(i);
				// Stops after 1000 stored IDs. IDs below 1 are dropped by AddSearchList, so they
				// do not count toward the limit.
				if(1000 <= lstSearch.Count) break;
            }
            
            return;
		}

        /// <summary>
        /// Copies from the argument into this instance. lstCurPage is assigned by reference, so
        /// both objects then share one page list, and lstSearch is not copied.
        /// </summary>
        public void CopyTo(AuctionSearchResult result)
        {
            this.lstCurPage = result.lstCurPage;
            this.maxPage = result.maxPage;
            this.curPage = result.curPage;
            this.sortType = result.sortType;
            this.minPrice = result.minPrice;
            this.maxPrice = result.maxPrice;
            this.resCount = result.resCount;
        }

        public void Reset()
        {
            lstSearch.Clear();
            lstCurPage.Clear();

            resCount = 0;
            curPage = 1;
            maxPage = 1;
            sortType = 0;
            minPrice = -1;
            maxPrice = -1;
        }
        public void ResetCurPage()
        {
            lstCurPage.Clear();
        }

        public void SetResCount(int count)
        {
            resCount = count;
        }
        public void SetCurPage(int page)
        {
            curPage = page;
        }

        public void SetSortType(int sortType)
        {
            this.sortType = sortType;
        }

        /// <summary>
        /// Sets paging, sort and price values but leaves resCount and both lists unchanged.
        /// </summary>
        public void SetInfo(int maxPage, int curPage, int sortType, long minPrice, long maxPrice)
        {
            this.curPage = curPage;
            this.maxPage = maxPage;
            this.sortType = sortType;
            this.minPrice = minPrice;
            this.maxPrice = maxPrice;
        }

        public void ClearSearchList()
        {
            if (lstSearch == null)
                return;

            lstSearch.Clear();
        }

        public void AddSearchList(int cardTID)
        {
            if (lstSearch == null || cardTID < 1)
                return;

            lstSearch.Add(cardTID);
        }

        /// <summary>
        /// Copies element by element, so later changes to lst do not reach lstSearch. A null lst
        /// leaves the current list untouched.
        /// </summary>
        public void SetSearchList(List<int> lst)
        {
            if (lstSearch == null || lst == null)
                return;

            lstSearch.Clear();
            for (int i = 0; i < lst.Count; ++i)
                lstSearch.Add(lst[i]);
        }

        public void AddCurPage(AuctionPlayer player)
        {
            if (lstCurPage == null)
                return;

            lstCurPage.Add(player);
        }
    }

    public class AuctionFavorite
    {
        public List<int> lstCardTID;
        public AuctionSearchResult searchInfo;

        public AuctionFavorite()
        {
            // The capacity is preallocated to maxCount, which is 30.
            lstCardTID = new List<int>(maxCount);
            searchInfo = new AuctionSearchResult();
        }
        public int curCount { get { return lstCardTID.Count; } }
        public int maxCount { get { return 30; } }
        public bool isMax { get { return maxCount <= curCount; } }

        public void Reset()
        {
            if (lstCardTID == null)
                return;

            lstCardTID.Clear();
            searchInfo.Reset();
        }

        /// <summary>
        /// Once the list is full, further adds are ignored silently. The same ID can be added
        /// twice.
        /// </summary>
        public void Add(int cardTID)
        {
            if (isMax)
                return;

            lstCardTID.Add(cardTID);
        }
        /// <summary>
        /// List.Remove deletes only the first matching ID.
        /// </summary>
        public void Remove(int cardTID)
        {
            if (curCount < 1)
                return;

            lstCardTID.Remove(cardTID);
        }

        public bool IsFavorite(int cardTID)
        {
            return lstCardTID.Contains(cardTID);
        }
    }

    public class AuctionStar
    {
        public int cardTID;
        public int tradeCount;

        public AuctionStar(int cardTID, int tradeCount)
        {
            this.cardTID = cardTID;
            this.tradeCount = tradeCount;
        }

        /// <summary>
        /// Sorts in descending order of trade count: with left 5 and right 3 it returns -1, so left
        /// comes first.
        /// </summary>
        static public int CompareByTradeCount(AuctionStar left, AuctionStar right)
        {
            if (left.tradeCount < right.tradeCount)
                return 1;
            else if (left.tradeCount > right.tradeCount)
                return -1;

            return 0;
        }
    }

    public class RecruitAuction
    {
        public AuctionSearchResult search;      // 검색
        public AuctionFavorite favorite;        // 찜목록

        public AuctionRegist regist;            // 판매자 등록 정보
        /// <summary>
        /// Uses the same capped list type as favorite, so it is also limited to 30 card IDs.
        /// </summary>
        public AuctionFavorite star;
        public AuctionBid bid;

        public int registCount;

        public RecruitAuction()
        {
            search = new AuctionSearchResult();
            favorite = new AuctionFavorite();

            regist = new AuctionRegist();
            star = new AuctionFavorite();

            bid = new AuctionBid();
        }

        public void ResetSearchInfo()
        {
            search.Reset();
        }
        /// <summary>
        /// Passes the values straight to search.SetInfo, which also leaves resCount unchanged.
        /// </summary>
        public void SearchSetInfo(int maxPage, int curPage, int sortType, long minPrice, long maxPrice)
        {
            search.SetInfo(maxPage, curPage, sortType, minPrice, maxPrice);
        }

        public void ResetSearchPlayer()
        {
            search.ResetCurPage();
        }
        public void AddSearchPlayer(AuctionPlayer player)
        {
            search.AddCurPage(player);
        }

        public void ResetFavorite()
        {
            favorite.Reset();
        }
        public void AddFavorite(int cardTID)
        {
            favorite.Add(cardTID);
        }

        public bool IsFavorite(int cardTID)
        {
            return favorite.IsFavorite(cardTID);
        }
    }
}
