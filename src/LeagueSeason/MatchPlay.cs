namespace LeagueSeason
{
    /// <summary>
    /// A season game being played: its schedule entry, the two sides' match teams and the result.
    /// </summary>
    public class MatchPlay
    {
        public MatchPlay(MatchInfo matchInfo)
        {
            this.matchInfo = matchInfo;
            matchResult = new MatchResult();
        }

        public MatchInfo matchInfo { get; private set; }
        public MatchResult matchResult { get; private set; }
        public Match.TeamInfo awayTeam;
        public Match.TeamInfo homeTeam;

        public bool isAllStar { get { return matchInfo.isAllStar; } }
    }
}
