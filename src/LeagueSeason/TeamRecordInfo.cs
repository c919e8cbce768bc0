using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// A season team's records: its totals and each player's pitching and batting line.
    /// </summary>
    public class TeamRecordInfo
    {
        public TeamRecordInfo(int teamTID)
        {
            totalRecord = new TeamTotalRecord(teamTID, teamTID);
            pitcherRecords = new List<PitcherRecord>();
            batterRecords = new List<BatterRecord>();
            streakRecords = new List<StreakRecord>();
        }

        public List<StreakRecord> streakRecords { get; private set; }

        public StreakRecord FindStreakRecord(int cardUID, int lineup)
        {
            return streakRecords.Find(item => item.cardUID == cardUID);
        }

        public TeamTotalRecord totalRecord { get; set; }
        public List<PitcherRecord> pitcherRecords { get; private set; }
        public List<BatterRecord> batterRecords { get; private set; }

        /// <summary>
        /// isReplace: a record of the same card takes the old one's place.
        /// </summary>
        public void InsertPitcherRecord(PitcherRecord record, bool isReplace = false)
        {
            if (isReplace)
                pitcherRecords.RemoveAll(item => item.uniqueID == record.uniqueID);
            pitcherRecords.Add(record);
        }

        public void InsertBatterRecord(BatterRecord record, bool isReplace = false)
        {
            if (isReplace)
                batterRecords.RemoveAll(item => item.uniqueID == record.uniqueID);
            batterRecords.Add(record);
        }

        /// <summary>
        /// The card's record; lineup 0 means any.
        /// </summary>
        public PitcherRecord FindPitcherRecord(int uniqueID, int lineup)
        {
            return pitcherRecords.Find(item => item.uniqueID == uniqueID && (0 == lineup || item.lineup == lineup));
        }

        public BatterRecord FindBatterRecord(int uniqueID, int lineup)
        {
            return batterRecords.Find(item => item.uniqueID == uniqueID && (0 == lineup || item.lineup == lineup));
        }

        /// <summary>
        /// False when the team has no such records.
        /// </summary>
        public bool GatherPitcherLineupRecord(out List<IRecord> records)
        {
            records = pitcherRecords.ConvertAll(item => (IRecord)item);
            return 0 < records.Count;
        }

        public bool GatherBatterLineupRecord(out List<IRecord> records)
        {
            records = batterRecords.ConvertAll(item => (IRecord)item);
            return 0 < records.Count;
        }
    }
}
