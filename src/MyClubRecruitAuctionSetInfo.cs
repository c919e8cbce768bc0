/*
 * Keeps the screen state of an auction recruit flow in three parts, each built once by the
 * constructor: the search step and selected search slot, the player picked from results, and the
 * player list used for registration with its paging. Reset_Search clears only the search part; the
 * other parts are reset through their own Reset.
 */
using System.Collections.Generic;
using MyClub;

public class MyClubRecruitAuctionSetInfo {
    public Search search;
    public Result result;
    public Regist regist;


	public MyClubRecruitAuctionSetInfo() {
		search = new Search();
		result = new Result();
		regist = new Regist();
	}
    public void Reset_Search() { search.Reset(); }

    public enum SearchStep {
        Search,
        Result,
    }
    public enum SearchType {
        None = -1,
        Year = 0,
        Team,
        Grade,
        Position,
        Price,
        Name,
    }

	public class Search {
        public SearchStep step;
        public int slotIdx;
        public SearchType slotType;
        
		public Search() {
			Reset();
		}
		public void Reset() {
            step = SearchStep.Search;
            // A slot index of -1 together with SearchType.None marks that no slot is selected.
            slotIdx = -1;
            slotType = SearchType.None;
		}

        public void SetStep(SearchStep step) {
            this.step = step;
        }
        public void SetSlot(int idx, SearchType type) {
            slotIdx = idx;
            slotType = type;
        }
	}
	public class Result {
		public AuctionPlayer selPlayer;

        public Result() {
			selPlayer = null;
        }
        public void Reset() { 
			selPlayer = null;
        }
        
    }
	public class Regist {
		public AuctionPlayer selPlayer;
		public int curPage;
		public List<AuctionPlayer> curPlayers;
		public List<AuctionPlayer> allPlayers;

        public Regist() {
            selPlayer = null;
        }

        public int maxPlayersInPage { get { return 10; } }
        public int maxPage { get { return GetMaxPage(); } }
        /// <summary>
        /// A null player list counts as zero players.
        /// </summary>
        public int count { get { return allPlayers == null ? 0 : allPlayers.Count; } }

        public void Reset() {
            selPlayer = null;
        }

        int GetMaxPage() {
            int maxPage = 0;
            if ( 0 < count ) {
                // Ceiling division by the page size: 25 players give (25 + 9) / 10 = 3 pages; an
                // empty or null list still reports 1 page.
                maxPage = (count + this.maxPlayersInPage - 1) / this.maxPlayersInPage;
            }
            return maxPage > 0 ? maxPage : 1;
        }
        void GetCurPlayers() { }
    }
}
