using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// The season levels opened for the club and when each opened.
    /// </summary>
    public class SeasonLevelManager
    {
        public class Level
        {
            public int level;
            public int openDate;
            public int closeDate;
        }

        private Dictionary<int, Level> levels = new Dictionary<int, Level>();

        /// <summary>
        /// A level seen again takes the new dates.
        /// </summary>
        public void Add(int level, int openDate, int closeDate)
        {
            levels[level] = new Level() { level = level, openDate = openDate, closeDate = closeDate };
        }

        /// <summary>
        /// The highest opened level; 1 before any opened.
        /// </summary>
        public int maxLevel
        {
            get
            {
                int max = 1;
                foreach (int level in levels.Keys)
                    if (max < level) max = level;
                return max;
            }
        }

        public void Clear()
        {
            levels.Clear();
        }
    }
}
