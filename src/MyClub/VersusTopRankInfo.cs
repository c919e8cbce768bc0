namespace MyClub
{
    /// <summary>
    /// One player of a versus record top list, with the card built from its TID.
    /// </summary>
    public class VersusTopRankInfo
    {
        public int userKey;
        public int rank;
        public string name;
        public int cardTID;
        public int teamGroupTID;
        public int emblem;
        public int point;

        public PlayerBase pBase { get; private set; }

        public void Build()
        {
            pBase = PlayerFactory.BuildNewCard(cardTID);
        }

        /// <summary>
        /// Ascending by rank, so rank 1 comes first.
        /// </summary>
        public static int CompareByRank(VersusTopRankInfo left, VersusTopRankInfo right)
        {
            return left.rank.CompareTo(right.rank);
        }
    }
}
