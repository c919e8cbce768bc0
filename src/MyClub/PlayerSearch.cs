/*
 * Scans every row of the player table and collects the card TIDs that pass a Filter; a row matches
 * only when every condition holds.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// Finds the card TIDs of the player table that meet a filter.
    /// </summary>
    public static class PlayerSearch
    {
        public const int MinYear = 1982;
        public const int MaxYear = 2030;

        public class Filter
        {
            public int minYear;
            public int maxYear;
            public List<int> teams = new List<int>();
            public List<int> grades = new List<int>();
            public List<int> positions = new List<int>();
            public string name;

            public bool IsMatch(PlayerData data)
            {
                // Year bounds are inclusive.
                if (data.year < minYear || maxYear < data.year)
                    return false;
                // An empty team, grade or position list sets no condition.
                if (0 < teams.Count && false == teams.Contains(data.teamTID))
                    return false;
                if (0 < grades.Count && false == grades.Contains(data.cardClassTID))
                    return false;
                if (0 < positions.Count && false == positions.Contains((int)data.mainposition))
                    return false;
                // The name matches as a substring through string.Contains, so case counts, and a
                // row with no name fails any name condition.
                if (false == string.IsNullOrEmpty(name) && (null == data.name || false == data.name.Contains(name)))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// False when no card meets the filter.
        /// </summary>
        public static bool Action(Filter filter, out IEnumerable<int> result)
        {
            List<int> found = new List<int>();
            foreach (PlayerData data in PlayerTBL.GetList())
            {
                if (filter.IsMatch(data))
                    found.Add(data.cardTID);
            }

            // The result is a list in table order and is never null, even when nothing matched.
            result = found;
            return 0 < found.Count;
        }
    }
}
