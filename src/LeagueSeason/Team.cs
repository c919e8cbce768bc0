/*
 * Holds one league team for a season: its identity and roster are fixed at construction, and its
 * seed, game count and season record are changed later through the setters. The constructor builds
 * rank and record info keyed by the team's id, plus an empty season result, so none of these is
 * null on a new team. gameCount is a copy of rankInfo's count, taken only when
 * SetGameCountFromRankInfo runs, so it lags any later rank update until that call is made again.
 */
namespace LeagueSeason
{
    /// <summary>
    /// One team of a season: its roster, standing and records.
    /// </summary>
    public class Team
    {
        public Team(int teamTID, int index, Roster teamRoster, int league, int division, bool isUserTeam)
        {
            this.teamTID = teamTID;
            this.index = index;
            this.teamRoster = teamRoster;
            this.league = league;
            this.division = division;
            this.isUserTeam = isUserTeam;

            rankInfo = new TeamRankInfo(teamTID);
            recordInfo = new TeamRecordInfo(teamTID);
            totalSeasonResult = new OtherRecord();
        }

        public int teamTID { get; private set; }
        public int index { get; private set; }
        public Roster teamRoster { get; private set; }
        public int league { get; private set; }
        public int division { get; private set; }
        public bool isUserTeam { get; private set; }
        public int seedNo { get; private set; }
        public int gameCount { get; private set; }

        public TeamRankInfo rankInfo { get; private set; }
        public TeamRecordInfo recordInfo { get; private set; }
        public OtherRecord totalSeasonResult { get; private set; }

        public void SetSeedNo(int seedNo)
        {
            this.seedNo = seedNo;
        }

        public void SetGameCountFromRankInfo()
        {
            gameCount = rankInfo.gameCount;
        }

        public void SetTotalSeasonResult(OtherRecord record)
        {
            totalSeasonResult = record;
        }

        public void SetTotalSeasonRecord(TeamTotalRecord record)
        {
            // Replaces only the total inside the existing recordInfo, whereas SetTotalSeasonResult
            // swaps in a whole new result object.
            recordInfo.totalRecord = record;
        }
    }
}
