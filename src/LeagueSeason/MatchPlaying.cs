using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The games of the round being played, the player of the round and the records its teams
    /// keep.
    /// </summary>
    public class MatchPlaying
    {
        private TeamManager teamMgr;

        public MatchPlaying(TeamManager teamMgr)
        {
            this.teamMgr = teamMgr;
            roundMatches = new List<MatchPlay>();
        }

        public List<MatchPlay> roundMatches { get; private set; }
        public IRecord mvpRecord;

        public bool IsRoundEnd()
        {
            return roundMatches.TrueForAll(match => match.matchResult.isValid);
        }

        /// <summary>
        /// The player records of the AI teams (isAI) or of the user's team, of one league or of all
        /// (league 0).
        /// </summary>
        private bool Gather(bool isAI, out List<BatterRecord> batRecs, out List<PitcherRecord> pitRecs, int league)
        {
            batRecs = new List<BatterRecord>();
            pitRecs = new List<PitcherRecord>();

            foreach (Team team in teamMgr.teams)
            {
                if (team.isUserTeam == isAI || (0 != league && team.league != league))
                    continue;

                batRecs.AddRange(team.recordInfo.batterRecords);
                pitRecs.AddRange(team.recordInfo.pitcherRecords);
            }

            return 0 < batRecs.Count + pitRecs.Count;
        }

        public bool GatherPlayerRecords(out List<BatterRecord> batRecs, out List<PitcherRecord> pitRecs, int league)
        {
            return Gather(false, out batRecs, out pitRecs, league);
        }

        public bool GatherAIPlayerRecords(out List<BatterRecord> batRecs, out List<PitcherRecord> pitRecs, int league)
        {
            return Gather(true, out batRecs, out pitRecs, league);
        }
    }
}
