namespace LeagueSeason
{
    /// <summary>
    /// The score of a played season game and its starting pitchers.
    /// </summary>
    public class MatchResult
    {
        public int awayScore;
        public int homeScore;
        public int awayStarterTID;
        public int homeStarterTID;
        public bool isValid;

        public void CopyTo(Match.GameResult gameResult)
        {
            gameResult.awayStarterTID = awayStarterTID;
            gameResult.homeStarterTID = homeStarterTID;
        }
    }
}
