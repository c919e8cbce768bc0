namespace LeagueSeason
{
    /// <summary>
    /// A player's award at the end of a season.
    /// </summary>
    public class PlayerAwardInfo
    {
        public PlayerAwardType type;
        public int ranking;
        public int cardTID;
        public int teamTID;
    }
}
