namespace MyClub
{
    /// <summary>
    /// The other club of a finished versus match, with the score and the result.
    /// </summary>
    public class VersusRecentTeam
    {
        public VersusRecentTeam(int awayTeamTID, int homeTeamTID, string userName, int emblem, int uniformTID, int score, int opScore, int result, double date)
        {
            team = new VersusMatchTeam();
            team.name = userName;
            team.emblem = emblem;
            team.teamTID = homeTeamTID;

            this.awayTeamTID = awayTeamTID;
            this.homeTeamTID = homeTeamTID;
            this.uniformTID = uniformTID;
            this.score = score;
            this.opScore = opScore;
            this.result = result;
            this.date = date;
        }

        public VersusMatchTeam team { get; private set; }
        public int awayTeamTID { get; private set; }
        public int homeTeamTID { get; private set; }
        public int uniformTID { get; private set; }
        public int score { get; private set; }
        public int opScore { get; private set; }
        /// <summary>
        /// 0 win, 1 loss, 2 draw.
        /// </summary>
        public int result { get; private set; }
        /// <summary>
        /// Match time as an OLE automation date.
        /// </summary>
        public double date { get; private set; }
    }
}
