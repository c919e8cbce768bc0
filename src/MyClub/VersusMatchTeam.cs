namespace MyClub
{
    /// <summary>
    /// One club of a versus match or ranking list.
    /// </summary>
    public class VersusMatchTeam
    {
        public VersusMatchTeam()
        {
            rank = new VersusRank();
        }

        public int userKey;
        public string name;
        public int emblem;
        public int teamTID;
        public int teamGroupTID;
        public int pitcherIdx;
        public PlayerBase pitcher;
        public FieldType field;
        public int getPoint;
        public VersusRank rank { get; private set; }

        /// <summary>
        /// Ascending by rank, so rank 1 comes first.
        /// </summary>
        public static int CompareByRank(VersusMatchTeam left, VersusMatchTeam right)
        {
            return left.rank.rank.CompareTo(right.rank.rank);
        }
    }
}
