/*
 * Holds one user's club as plain public fields: account, team look, roster, staff and two records.
 * Record holds win, draw and loss counts plus points, streak and previous rank, and actionRec and
 * highlightRec each carry one.
 */
namespace Net
{
    /// <summary>
    /// A_VERSUS_USER_LINEUP: another user's club as shown in his lineup view.
    /// </summary>
    public class UserLineupInfo
    {
        public class Record
        {
            public int winCount;
            public int drawCount;
            public int loseCount;
            public int winPoint;
            public int streakCount;
            public int prevRank;
        }

        public User.Account account;
        public int teamGroupTID;
        public int emblemTID;
        public int uniformTID;
        public int uniformEffTID;
        public int patchTID;
        public int patchEffTID;
        public Roster teamRoster;
        public int staffTID;
        public byte staffGrade;
        public Record actionRec;
        public Record highlightRec;
    }
}
