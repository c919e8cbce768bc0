/*
 * Holds the player search conditions of the recruit auction and turns them into a
 * PlayerSearch.Filter. Year bounds start at PlayerSearch.MinYear and MaxYear. The team, grade and
 * position lists start empty, which means no restriction. The price is kept as one value plus a
 * flag for its direction. Changing the years prunes teams not found in those years, and GetFilter
 * copies the lists, so later edits do not reach a filter already made.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// The recruit auction's search conditions: year range, teams, grades, positions, price and name.
    /// </summary>
    public class AuctionSearchInfo
    {
        public AuctionSearchInfo()
        {
            lstTeam = new List<int>();
            lstGrade = new List<int>();
            lstPosition = new List<int>();
            Reset();
        }

        public int minYear { get; private set; }
        public int maxYear { get; private set; }
        public List<int> lstTeam { get; private set; }
        public List<int> lstGrade { get; private set; }
        public List<int> lstPosition { get; private set; }
        /// <summary>
        /// The price bound and whether it is a lower (true) or an upper bound.
        /// </summary>
        public long price { get; private set; }
        public bool isPriceUp { get; private set; }
        public string name { get; private set; }

        /// <summary>
        /// -1 means no bound.
        /// </summary>
        public long minPrice { get { return (0 < price && isPriceUp) ? price : -1; } }
        /// <summary>
        /// With price 5000 and isPriceUp true, minPrice is 5000 and maxPrice is -1; with a price of
        /// 0 both are -1.
        /// </summary>
        public long maxPrice { get { return (0 < price && false == isPriceUp) ? price : -1; } }

        /// <summary>
        /// The teams of the chosen years that can be picked.
        /// </summary>
        public List<int> lstAbleTeams
        {
            get
            {
                // Built anew on each read from the teams of every year from minYear to maxYear,
                // each TID once, in year order; when minYear exceeds maxYear the list is empty.
                List<int> result = new List<int>();
                for (int year = minYear; year <= maxYear; ++year)
                {
                    foreach (TeamListData team in TeamListTBL.GetDataByYear(year))
                    {
                        if (false == result.Contains(team.TID))
                            result.Add(team.TID);
                    }
                }
                return result;
            }
        }

        public void Reset()
        {
            minYear = PlayerSearch.MinYear;
            maxYear = PlayerSearch.MaxYear;
            lstTeam.Clear();
            lstGrade.Clear();
            lstPosition.Clear();
            price = 0;
            isPriceUp = false;
            name = string.Empty;
        }

        public bool IsAbleReset()
        {
            // True whenever any condition differs from what Reset sets; isPriceUp alone does not
            // count, because a price of 0 leaves it unused.
            return minYear != PlayerSearch.MinYear || maxYear != PlayerSearch.MaxYear
                || 0 < lstTeam.Count || 0 < lstGrade.Count || 0 < lstPosition.Count
                || 0 < price || false == string.IsNullOrEmpty(name);
        }

        public void SetYear(int minYear, int maxYear)
        {
            this.minYear = minYear;
            this.maxYear = maxYear;
            // Teams of years no longer in the range are dropped.
            List<int> ableTeams = lstAbleTeams;
            // The able-team list is built once before the removal, so the table is not scanned
            // again for every team.
            lstTeam.RemoveAll(teamTID => false == ableTeams.Contains(teamTID));
        }

        public void SetTeam(List<int> lst) { Set(lstTeam, lst); }
        public void SetGrade(List<int> lst) { Set(lstGrade, lst); }
        public void SetPosition(List<int> lst) { Set(lstPosition, lst); }

        public void SetPrice(long price, bool isPriceUp)
        {
            this.price = price;
            this.isPriceUp = isPriceUp;
        }

        public void SetName(string name)
        {
            // Null is stored as an empty string, so the name check sees no condition.
            this.name = (null == name) ? string.Empty : name;
        }

        public PlayerSearch.Filter GetFilter()
        {
            PlayerSearch.Filter filter = new PlayerSearch.Filter();
            filter.minYear = minYear;
            filter.maxYear = maxYear;
            // The price is not part of the filter; minPrice and maxPrice carry it separately.
            filter.teams.AddRange(lstTeam);
            filter.grades.AddRange(lstGrade);
            filter.positions.AddRange(lstPosition);
            filter.name = name;
            return filter;
        }

        private static void Set(List<int> dst, List<int> src)
        {
            // A null source leaves the list empty, which removes that condition.
            dst.Clear();
            if (null != src)
                dst.AddRange(src);
        }
    }
}
