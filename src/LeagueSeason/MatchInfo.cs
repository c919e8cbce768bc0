/*
 * Records one scheduled game: series, round, the two team IDs, and scores and starting pitchers
 * once reported. Result stores the scores and marks the game finished, and GetWinTeamID reads that
 * state. The Reset methods let a team slot be filled in after the game is created.
 */
namespace LeagueSeason
{
    /// <summary>
    /// One game of a season's schedule: its series, round and the two teams.
    /// </summary>
    public class MatchInfo
    {
        public SeriesType seriesType;
        public int roundNumber;
        /// <summary>
        /// Not set by the constructor, so it stays 0 unless assigned directly.
        /// </summary>
        public int matchNo;
        public int awayTeamID { get; private set; }
        public int homeTeamID { get; private set; }
        public bool isAllStar { get; private set; }
        public int awayTeamScore { get; set; }
        public int homeTeamScore { get; set; }
        public int awayPitcherUID;
        public int homePitcherUID;
        public bool isMatchEnd { get; private set; }

        public MatchInfo(SeriesType seriesType, int roundNumber, int awayTeamID, int homeTeamID)
        {
            this.seriesType = seriesType;
            this.roundNumber = roundNumber;
            this.awayTeamID = awayTeamID;
            this.homeTeamID = homeTeamID;
        }

        /// <summary>
        /// The only place isMatchEnd becomes true; setting the scores through their properties
        /// alone does not end the game.
        /// </summary>
        public void Result(int awayTeamScore, int homeTeamScore)
        {
            this.awayTeamScore = awayTeamScore;
            this.homeTeamScore = homeTeamScore;
            isMatchEnd = true;
        }

        /// <summary>
        /// Stores the pitchers but leaves isMatchEnd untouched.
        /// </summary>
        public void ResultEx(int awayPitcherUID, int homePitcherUID)
        {
            this.awayPitcherUID = awayPitcherUID;
            this.homePitcherUID = homePitcherUID;
        }

        /// <summary>
        /// The winner's team; 0 for a draw or an unplayed game.
        /// </summary>
        public int GetWinTeamID()
        {
            // Example: away 3, home 5 after Result gives homeTeamID; 4 to 4, or any score before
            // Result, gives 0.
            if (false == isMatchEnd || awayTeamScore == homeTeamScore)
                return 0;
            return (awayTeamScore > homeTeamScore) ? awayTeamID : homeTeamID;
        }

        public bool IsTeamMatch(int teamTID)
        {
            return awayTeamID == teamTID || homeTeamID == teamTID;
        }

        /// <summary>
        /// isAllStar is shared by both slots, so whichever Reset call runs last sets it.
        /// </summary>
        public void ResetAwayTeamID(int teamTID, bool isAllStar)
        {
            awayTeamID = teamTID;
            this.isAllStar = isAllStar;
        }

        public void ResetHomeTeamID(int teamTID, bool isAllStar)
        {
            homeTeamID = teamTID;
            this.isAllStar = isAllStar;
        }
    }
}
