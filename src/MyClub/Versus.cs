/*
 * Holds client-side state for versus play: a ranking list, a record container and a per-mode info
 * object that owns one record container. VersusInfo forwards the season and total player-record
 * calls into its VersusRecord, and each Make call creates the TeamRecord on first use. Team season
 * records arrive in pages tracked by teamSeasonRecordPage and isTeamSeasonRecordMaxPage, which
 * Reset puts back to page 1 and false. CleanUp swaps in new rank, match info and record objects
 * rather than clearing the old ones, so any reference taken earlier still sees the old data.
 */
using System;
using System.Collections.Generic;

namespace MyClub
{
    #region - Data type -

    /// <summary>
    /// Ranking list for one versus type, record type and pitcher or batter view; lst is created in
    /// the constructor and can only be replaced inside this class.
    /// </summary>
    public class VersusTopRank
    {
        public int versusType;
        public int recordType;
        public bool isPitcher;

        public VersusTopRank()
        {
            lst = new List<VersusTopRankInfo>();
        }

        public List<VersusTopRankInfo> lst { get; private set; }
        public void Clear()
        {
            if (null == lst)
                return;

            lst.Clear();
        }

        /// <summary>
        /// A null info is dropped silently instead of being added.
        /// </summary>
        public void Add(VersusTopRankInfo info)
        {
            if (null == lst || null == info)
                return;

            lst.Add(info);
        }

        /// <summary>
        /// Sorts lst in place; the order is whatever VersusTopRankInfo.CompareByRank defines.
        /// </summary>
        public void SortByRank()
        {
            if (null == lst)
                return;

            lst.Sort(VersusTopRankInfo.CompareByRank);
        }
    }

    /// <summary>
    /// Keeps team results, paged season records, total records and per-player records for one
    /// versus mode.
    /// </summary>
    public class VersusRecord
    {
        public VersusRecord()
        {
            lstSeasonPitcherUID = new List<int>();
            lstSeasonBatterUID = new List<int>();
            lstTotalPitcherUID = new List<int>();
            lstTotalBatterUID = new List<int>();

            teamRecentRecords = new List<VersusRecentRecord>(5);

            // Pre-fills ten empty slots so SetRecentRecordTeamInfo can write by index without
            // adding; any index outside 0 to 9 throws from the list indexer.
            for (int i = 0; i < 10; ++i)
            {
                teamRecentRecords.Add(new VersusRecentRecord());
            }

            teamSeasonRecords = new List<VersusRecentRecord>();
            teamTotalRecords = new List<VersusSeasonRecord>();
            teamTotalAllRecords = new VersusSeasonRecord();

            teamSeasonRecordPage = 1;
            isTeamSeasonRecordMaxPage = false;
        }

        public List<int> lstSeasonPitcherUID { get; private set; }
        public List<int> lstTotalPitcherUID { get; private set; }
        public List<int> lstSeasonBatterUID { get; private set; }
        public List<int> lstTotalBatterUID { get; private set; }
        public List<VersusRecentRecord> teamRecentRecords { get; private set; }
        /// <summary>
        /// Counts draws in the denominator: 3 wins, 1 draw and 1 loss give 3 / 5 = 0.6. With no
        /// games, or no wins, it returns 0 and never divides by zero.
        /// </summary>
        public float winRate
        {
            get
            {
                int totalCount = winCount + drawCount + loseCount;
                if (totalCount > 0 && winCount > 0)
                    return (float)winCount / (float)totalCount;

                return 0f;
            }
        }

        public int gameCount
        {
            get { return winCount + drawCount + loseCount; }
        }

        // 팀 시즌 전적
        public List<VersusRecentRecord> teamSeasonRecords { get; private set; }
        public int teamSeasonRecordPage;
        public bool isTeamSeasonRecordMaxPage;

        // 팀 통산 전적
        public VersusSeasonRecord teamTotalAllRecords { get; private set; }    // 통산
        public List<VersusSeasonRecord> teamTotalRecords { get; private set; }

        /// <summary>
        /// Recomputed on every read by summing win over teamTotalRecords; teamTotalAllRecords is
        /// not included, so an empty list gives 0.
        /// </summary>
        public int totalWinCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < teamTotalRecords.Count; ++i)
                {
                    count += teamTotalRecords[i].win;
                }
                return count;
            }
        }

        public int totalDrawCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < teamTotalRecords.Count; ++i)
                {
                    count += teamTotalRecords[i].draw;
                }
                return count;
            }
        }

        public int totalLostCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < teamTotalRecords.Count; ++i)
                {
                    count += teamTotalRecords[i].lose;
                }
                return count;
            }
        }

        /// <summary>
        /// Clears the UID lists and team record lists and restarts paging, but leaves
        /// teamRecentRecords, the win, draw and lose counts and both player TeamRecords as they
        /// are.
        /// </summary>
        public void Reset()
        {
            lstSeasonPitcherUID.Clear();
            lstSeasonBatterUID.Clear();
            lstTotalPitcherUID.Clear();
            lstTotalBatterUID.Clear();
            teamSeasonRecords.Clear();
            teamTotalRecords.Clear();
            teamTotalAllRecords.Clear();

            teamSeasonRecordPage = 1;      // 받을 패킷 페이지
            isTeamSeasonRecordMaxPage = false;
        }

        //////////////////////////////////////////////////////////////////////////
        // 대결 시즌 전적
        //////////////////////////////////////////////////////////////////////////
        public TeamRecord playerSeasonRecord;
        public int winCount;
        public int drawCount;
        public int loseCount;

        /// <summary>
        /// Resets the season TeamRecord in place and does nothing if no Make call has created it
        /// yet.
        /// </summary>
        public void ResetRecord()
        {
            if (null != playerSeasonRecord)
                playerSeasonRecord.Reset();
        }

        /// <summary>
        /// The TeamRecord is created with the uID and tID of the first call only. Later calls with
        /// other IDs reuse it and only pass those IDs on to the player record.
        /// </summary>
        public BatterRecord MakeBatterRecord(int uID, int pID, int tID)
        {
            if (null == playerSeasonRecord)
                playerSeasonRecord = new TeamRecord(uID, tID, false);

            return playerSeasonRecord.MakeBatterRecord(uID, pID, tID);
        }

        public PitcherRecord MakePitcherRecord(int uID, int pID, int tID)
        {
            if (null == playerSeasonRecord)
                playerSeasonRecord = new TeamRecord(uID, tID, false);

            return playerSeasonRecord.MakePitcherRecord(uID, pID, tID);
        }

        //////////////////////////////////////////////////////////////////////////
        // 대결 통산 전적
        //////////////////////////////////////////////////////////////////////////
        public TeamRecord playerTotalRecord;

        /// <summary>
        /// Same as ResetRecord, but for the total record.
        /// </summary>
        public void ResetTotalRecord()
        {
            if (null != playerTotalRecord)
                playerTotalRecord.Reset();
        }

        public BatterRecord MakeTotalBatterRecord(int uID, int pID, int tID)
        {
            if (null == playerTotalRecord)
                playerTotalRecord = new TeamRecord(uID, tID, false);

            return playerTotalRecord.MakeBatterRecord(uID, pID, tID);
        }

        public PitcherRecord MakeTotalPitcherRecord(int uID, int pID, int tID)
        {
            if (null == playerTotalRecord)
                playerTotalRecord = new TeamRecord(uID, tID, false);

            return playerTotalRecord.MakePitcherRecord(uID, pID, tID);
        }
    }

    /// <summary>
    /// Per-mode versus state; type is fixed at construction and survives CleanUp.
    /// </summary>
    public class VersusInfo
    {
        public VersusInfo(VersusType type)
        {
            this.type = type;
            curRank = new VersusRank();
            matchInfo = new VersusMatchInfo(type);
            this.record = new VersusRecord();

            qCount = 0;
        }

        public VersusType type { get; private set; }
        public VersusRank curRank { get; private set; }
        public VersusMatchInfo matchInfo;
        public VersusRecord record { get; set; }
        private ExpireTimer expireSeason;
        public ExpireTimer ExpireSeason { get { return expireSeason; } }

        public int qCount { get; private set; }
        /// <summary>
        /// Same sum as record.gameCount, read from whichever record object is current.
        /// </summary>
        public int matchCount { get { return GetMatchCount(); } }
        public bool isAction { get { return VersusType.Action == type; } }
        public bool isContinue { get; private set; }
        public int gradeTID
        {
            // Looks up the grade table with the mode as kind and the current rank's grade.
            get { return MyClubVersusGradePointTBL.GetGradeTIDByGradeKind((int)type, curRank.grade); }
        }
        public MyClubVersusGradePointData nextGradeData
        {
            // Asks the table for grade + 1; what it returns at the top grade is up to the table.
            get { return MyClubVersusGradePointTBL.GetDataByGradeKind((int)type, curRank.grade + 1); }
        }

        /// <summary>
        /// Does not touch type, expireSeason or isContinue.
        /// </summary>
        public void CleanUp()
        {
            curRank = new VersusRank();
            matchInfo = new VersusMatchInfo(type);
            record = new VersusRecord();

            qCount = 0;
        }

        /// <summary>
        /// Adds to the running count, so callers must call ResetQCount to start over.
        /// </summary>
        public void AddQCount(int qCount)
        {
            this.qCount += qCount;
        }

        public void ResetQCount()
        {
            this.qCount = 0;
        }

        public void SetCurrRank(int rank, int winPoint)
        {
            // The mode is passed to SetRank as a byte.
            curRank.SetRank((byte)type, rank, winPoint);
        }

        /// <summary>
        /// Each call replaces the timer with a new one started for sec seconds.
        /// </summary>
        public void SetExpireSeason(int sec)
        {
            expireSeason = new ExpireTimer();
            expireSeason.Active(sec);
        }

        public void SetContinue(byte btContinue)
        {
            // Only 1 means true; 0 and any other value mean false.
            isContinue = btContinue == 1 ? true : false;
        }

        public void SetRecentRecordTeamInfo(int index, VersusRecentTeam teamInfo)
        {
            // The null check only catches a slot that was set to null; a bad index still throws.
            VersusRecentRecord recentRecord = record.teamRecentRecords[index];
            if (null == recentRecord)
                return;

            recentRecord.SetTeamInfo(teamInfo);
        }

        public void OnSortRecentRecordByTime()
        {
            // Sorting moves the slots, so after this an index no longer points to the slot written
            // earlier; write by index before sorting.
            record.teamRecentRecords.Sort(VersusRecentRecord.CompareByMatchTime);
        }

        /// <summary>
        /// Appends as pages arrive; duplicates are not checked, so sort with OnSortTeamSeasonRecord
        /// after the last page.
        /// </summary>
        public void AddTeamSeasonRecord(VersusRecentRecord rec)
        {
            record.teamSeasonRecords.Add(rec);
        }

        public void ClearTeamSeasonRecord()
        {
            record.teamSeasonRecords.Clear();
        }

        public void OnSortTeamSeasonRecord()
        {
            record.teamSeasonRecords.Sort(VersusRecentRecord.CompareByMatchTime);
        }

        /// <summary>
        /// Does the same as record.ResetRecord, through the current record object.
        /// </summary>
        public void ResetSeasonRecord()
        {
            if (null != record.playerSeasonRecord)
                record.playerSeasonRecord.Reset();
        }

        /// <summary>
        /// Same lazy creation as VersusRecord.MakeBatterRecord, so both paths share one season
        /// TeamRecord.
        /// </summary>
        public BatterRecord MakeBatterSeasonRecord(int uID, int pID, int tID)
        {
            if (null == record.playerSeasonRecord)
                record.playerSeasonRecord = new TeamRecord(uID, tID, false);

            return record.playerSeasonRecord.MakeBatterRecord(uID, pID, tID);
        }

        public PitcherRecord MakePitcherSeasonRecord(int uID, int pID, int tID)
        {
            if (null == record.playerSeasonRecord)
                record.playerSeasonRecord = new TeamRecord(uID, tID, false);

            return record.playerSeasonRecord.MakePitcherRecord(uID, pID, tID);
        }

        public void ResetTotalRecord()
        {
            if (null != record.playerTotalRecord)
                record.playerTotalRecord.Reset();
        }

        /// <summary>
        /// Shares the total TeamRecord with VersusRecord.MakeTotalBatterRecord.
        /// </summary>
        public BatterRecord MakeBatterTotalRecord(int uID, int pID, int tID)
        {
            if (null == record.playerTotalRecord)
                record.playerTotalRecord = new TeamRecord(uID, tID, false);

            return record.playerTotalRecord.MakeBatterRecord(uID, pID, tID);
        }

        public PitcherRecord MakePitcherTotalRecord(int uID, int pID, int tID)
        {
            if (null == record.playerTotalRecord)
                record.playerTotalRecord = new TeamRecord(uID, tID, false);

            return record.playerTotalRecord.MakePitcherRecord(uID, pID, tID);
        }

        /// <summary>
        /// Stores the given object itself, so later changes by the caller show up here.
        /// </summary>
        public void SetMatchInfo(VersusMatchInfo info)
        {
            matchInfo = info;
        }

        /// <summary>
        /// Sums the current record's win, draw and lose counts; after CleanUp this is 0.
        /// </summary>
        private int GetMatchCount()
        {
            int count = 0;

            count += record.winCount;
            count += record.drawCount;
            count += record.loseCount;

            return count;
        }
    }

    #endregion
}
