namespace LeagueSeason
{
    /// <summary>
    /// A team's season totals as one pitching and one batting record.
    /// </summary>
    public class TeamTotalRecord
    {
        public TeamTotalRecord(int uID, int teamTID)
        {
            pitcherRecords = new PitcherRecord(uID, 0, teamTID);
            batterRecords = new BatterRecord(uID, 0, teamTID);
        }

        public PitcherRecord pitcherRecords { get; private set; }
        public BatterRecord batterRecords { get; private set; }
    }
}
