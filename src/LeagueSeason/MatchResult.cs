namespace LeagueSeason
{
    /// <summary>
    /// The score of a played season game and its starting pitchers; a game the user played keeps
    /// its whole result too.
    /// </summary>
    public class MatchResult
    {
        public int awayScore;
        public int homeScore;
        public int awayStarterTID;
        public int homeStarterTID;
        public bool isValid;
        private Match.GameResult played;

        /// <summary>
        /// Keeps the user's game as the match ended it, before its match data is cleared.
        /// </summary>
        public void Keep(Match.GameResult gameResult)
        {
            played = new Match.GameResult();
            played.gameScore = gameResult.gameScore;
            played.gameSituation = gameResult.gameSituation;
            played.userPlayPattern = gameResult.userPlayPattern;
            played.awayTeamRecord = gameResult.awayTeamRecord;
            played.homeTeamRecord = gameResult.homeTeamRecord;
            played.winPitcherTID = gameResult.winPitcherTID;
            played.losePitcherTID = gameResult.losePitcherTID;
            played.savePitcherTID = gameResult.savePitcherTID;
            awayStarterTID = gameResult.awayStarterTID;
            homeStarterTID = gameResult.homeStarterTID;
        }

        public void CopyTo(Match.GameResult gameResult)
        {
            if (null != played)
            {
                gameResult.gameScore = played.gameScore;
                gameResult.gameSituation = played.gameSituation;
                gameResult.userPlayPattern = played.userPlayPattern;
                gameResult.awayTeamRecord = played.awayTeamRecord;
                gameResult.homeTeamRecord = played.homeTeamRecord;
                gameResult.winPitcherTID = played.winPitcherTID;
                gameResult.losePitcherTID = played.losePitcherTID;
                gameResult.savePitcherTID = played.savePitcherTID;
            }
            gameResult.awayStarterTID = awayStarterTID;
            gameResult.homeStarterTID = homeStarterTID;
        }
    }
}
