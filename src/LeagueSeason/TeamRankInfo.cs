namespace LeagueSeason
{
    /// <summary>
    /// A team's standing: its record and its place in the league.
    /// </summary>
    public class TeamRankInfo
    {
        public TeamRankInfo(int teamID)
        {
            this.teamID = teamID;
        }

        public int teamID { get; private set; }
        public int ranking { get; private set; }
        public float gameBehind { get; private set; }
        public int winCount { get; private set; }
        public int loseCount { get; private set; }
        public int drawCount { get; private set; }
        public int gameCount { get { return winCount + loseCount + drawCount; } }

        /// <summary>
        /// Win rate counting only decided games; 0 before any.
        /// </summary>
        public float winRate { get { return (0 < winCount + loseCount) ? (float)winCount / (winCount + loseCount) : 0f; } }

        public void ApplyTeamRecord(int win, int lose, int draw, int ranking = 0)
        {
            winCount = win;
            loseCount = lose;
            drawCount = draw;
            if (0 < ranking)
                this.ranking = ranking;
        }

        public void ApplyTeamRanking(int ranking, float gameBehind = 0f)
        {
            this.ranking = ranking;
            this.gameBehind = gameBehind;
        }

        /// <summary>
        /// Best win rate first; more wins break a tie.
        /// </summary>
        public static int CompareByWinRate(TeamRankInfo left, TeamRankInfo right)
        {
            int result = right.winRate.CompareTo(left.winRate);
            return (0 != result) ? result : right.winCount.CompareTo(left.winCount);
        }
    }
}
