/*
 * Pairs the away and home VersusMatchTeam of one versus match with its type, stadium and placement
 * flag, and works out which side belongs to the signed-in player. Assigning either team property
 * stamps that team with its field side. The user and opponent lookups both go through
 * GetUserField.
 */
namespace MyClub
{
    /// <summary>
    /// The two clubs of the versus match being played, by field side, and its stadium.
    /// </summary>
    public class VersusMatchInfo
    {
        public VersusMatchInfo(VersusType type)
        {
            // The teams are assigned through the properties, not the fields, and that is what tags
            // the new teams Away and Home.
            this.type = type;
            awayTeam = new VersusMatchTeam();
            homeTeam = new VersusMatchTeam();
        }

        private VersusMatchTeam mAwayTeam;
        private VersusMatchTeam mHomeTeam;

        public VersusType type { get; private set; }
        public int stadiumID;
        public bool isPlacemnetMatch { get; set; }

        public VersusMatchTeam awayTeam
        {
            get { return mAwayTeam; }
            set { mAwayTeam = value; if (null != value) value.field = FieldType.Away; }
        }

        public VersusMatchTeam homeTeam
        {
            get { return mHomeTeam; }
            set { mHomeTeam = value; if (null != value) value.field = FieldType.Home; }
        }

        /// <summary>
        /// The side the player's club plays on.
        /// </summary>
        public FieldType GetUserField()
        {
            // Only the away team is compared with the account ID. A match gives Away; every other
            // case gives Home, including a null away team or no match on either side.
            return (null != awayTeam && awayTeam.userKey == Singleton<UserInfo>.Inst.accountID) ? FieldType.Away : FieldType.Home;
        }

        public VersusMatchTeam GetUserTeam()
        {
            return (FieldType.Away == GetUserField()) ? awayTeam : homeTeam;
        }

        public VersusMatchTeam GetOpponentTeam()
        {
            // When the user is on neither side, this returns the away team, and GetUserTeam
            // returns the home team.
            return (FieldType.Away == GetUserField()) ? homeTeam : awayTeam;
        }
    }
}
