/*
 * Holds match and top-ranker data with static comparisons for sorting. MatchInfoEx orders matches
 * by series type, then by round number. TopRankerInfo orders entries by ranking, and among equal
 * rankings it puts a user-team entry first.
 */
namespace LeagueSeason
{
    public class MatchInfoEx
    {
        public SeriesType seriesType;

        public int roundNumber;

        public int homeTeamID;

        public int awayTeamID;

        public int homeTeamScore;

        public int awayTeamScore;

		public int homePitcherID;
		
		public int awayPitcherID;

        /// <summary>
        /// Checks series type first, then round number. Team IDs, scores and pitcher IDs are
        /// ignored, so two matches in the same series and round return 0.
        /// </summary>
        public static int Compare(MatchInfoEx left, MatchInfoEx right)
        {
            if (left.seriesType > right.seriesType)
            {
                return 1;
            }

            if (left.seriesType < right.seriesType)
            {
                return -1;
            }

            if (left.roundNumber > right.roundNumber)
            {
                return 1;
            }

            if (left.roundNumber < right.roundNumber)
            {
                return -1;
            }

            return 0;
        }
    }


    public class TopRankerInfo
    {
        public TopRankerInfo(UnitEnum.PlayerRecord _type, IRecord _record, int _ranking, bool _isUserTeam)
        {
            recType = _type;
            record = _record;
            ranking = _ranking;
            isUserTeam = _isUserTeam;
        }

        public UnitEnum.PlayerRecord recType { get; private set; }

        public IRecord record { get; private set; }

        public int ranking { get; private set; }

        public bool isUserTeam { get; private set; }

        /// <summary>
        /// cardUID and teamTID read through record, so check isValid first when record may be null.
        /// </summary>
        public bool isValid { get { return record != null; } }

        public int cardUID { get { return record.uniqueID; } }

        public int teamTID { get { return record.teamTID; } }

        public static int CompareByRanking(TopRankerInfo left, TopRankerInfo right)
        {
            if (left.ranking > right.ranking)
            {
                return 1;
            }

            if (left.ranking < right.ranking)
            {
                return -1;
            }

            // When rankings are equal, the user-team flag decides the order. For example, two
            // rank-3 entries where only left is a user team give -1, so left sorts first.
            if (left.isUserTeam)
            {
                return -1;
            }

            if (right.isUserTeam)
            {
                return 1;
            }

            return 0;
        }
    }
}
