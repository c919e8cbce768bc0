using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The games of the round being played and the records they gave.
    /// </summary>
    public class RoundPlaying
    {
        public RoundPlaying()
        {
            roundMatches = new List<MatchPlay>();
        }

        public List<MatchPlay> roundMatches { get; private set; }
        public BatterRecord mvpRecord;

        public bool IsRoundEnd()
        {
            return roundMatches.TrueForAll(match => match.matchResult.isValid);
        }

        /// <summary>
        /// The records of the league's teams' players kept for this round; the user team's when isAI is false.
        /// </summary>
        private bool Gather(ScheduleManager sMgr, bool isAI, out List<BatterRecord> batRecs, out List<PitcherRecord> pitRecs, int league)
        {
            batRecs = new List<BatterRecord>();
            pitRecs = new List<PitcherRecord>();

            foreach (Team team in sMgr.teamMgr.teams)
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
            return Gather(Singleton<MyClubManager>.Inst.season.scheduleMgr, false, out batRecs, out pitRecs, league);
        }

        public bool GatherAIPlayerRecords(out List<BatterRecord> batRecs, out List<PitcherRecord> pitRecs, int league)
        {
            return Gather(Singleton<MyClubManager>.Inst.season.scheduleMgr, true, out batRecs, out pitRecs, league);
        }
    }
}
