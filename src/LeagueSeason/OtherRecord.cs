namespace LeagueSeason
{
    /// <summary>
    /// Wins, losses and draws of a team over a span of games.
    /// </summary>
    public class OtherRecord
    {
        public int winCount;
        public int loseCount;
        public int drawCount;

        public int gameCount { get { return winCount + loseCount + drawCount; } }
    }
}
