namespace LeagueSeason
{
    /// <summary>
    /// The regular season: its schedule and the round being played.
    /// </summary>
    public class PennantRace
    {
        public PennantRace()
        {
            matchSchedule = new MatchSchedule();
        }

        public MatchSchedule matchSchedule { get; private set; }
        public RoundPlaying matchPlaying { get; private set; }

        public bool isValid { get { return null != matchSchedule; } }

        public void StartRound()
        {
            matchPlaying = new RoundPlaying();
        }

        public void Clear()
        {
            matchSchedule = new MatchSchedule();
            matchPlaying = null;
        }
    }
}
