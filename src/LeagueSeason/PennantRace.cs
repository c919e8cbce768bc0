namespace LeagueSeason
{
    /// <summary>
    /// The regular season: its schedule and the round being played.
    /// </summary>
    public class PennantRace
    {
        private TeamManager teamMgr;

        public PennantRace(TeamManager teamMgr)
        {
            this.teamMgr = teamMgr;
            matchSchedule = new MatchSchedule(teamMgr);
        }

        public MatchSchedule matchSchedule { get; private set; }
        public MatchPlaying matchPlaying { get; private set; }

        public bool isValid { get { return null != matchSchedule; } }

        public void StartRound()
        {
            matchPlaying = new MatchPlaying(teamMgr);
        }

        public void Clear()
        {
            matchSchedule = new MatchSchedule(teamMgr);
            matchPlaying = null;
        }
    }
}
