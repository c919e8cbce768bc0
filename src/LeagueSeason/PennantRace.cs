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

        /// <summary>
        /// The level's games from the schedule table, its team indexes in the order the season's
        /// teams came.
        /// </summary>
        public void Build(int level)
        {
            matchSchedule = new MatchSchedule(teamMgr);
            foreach (SeasonScheduleData data in MyClub.Utility.GetScheduleList(level))
            {
                Team away = teamMgr.GetTeamByIndex(data.awayTeamIndex);
                Team home = teamMgr.GetTeamByIndex(data.homeTeamIndex);
                if (null != away && null != home)
                    matchSchedule.Add(new MatchInfo(SeriesType.PennantRace, data.roundNumber, away.teamTID, home.teamTID));
            }
        }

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
