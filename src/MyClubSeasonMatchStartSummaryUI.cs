/*
 * Builds a season match start summary: the league standings, the user's upcoming matches, and
 * top-player lists for pitcher wins and batter home runs, laid out on pages of a horizontal scroll
 * snap. Init sets up each serializable sub-part and writes the fixed labels. Apply then hands the
 * user team, ranking and schedule from the ScheduleManager to the matching sub-parts, while the
 * record lists fetch their own data. Each sub-part hides its own root object when it has nothing
 * to show. OnClickMove turns the current scroll page into a sub-scene type and passes it to
 * onClickSubScene.
 */
using System;
using System.Collections.Generic;
using Manage;
using Unit;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Type = Lorrotix.UI.ColorUnit.State;
using Lorrotix.UI;
using MyClub;

/// <summary>
/// 시즌 매치 시작 요약 창
/// </summary>
public class MyClubSeasonMatchStartSummaryUI : UIBase
{
    [SerializeField]
    private UnitStringUI        stringUIs               = null;
    [SerializeField]
    private HorizontalScrollSnap scrollSnap             = null;
    [SerializeField]
    private RankListUI          uiRank                  = null;
    [SerializeField]
    private SeasonMatchListUI   uiSeasonMatch           = null;
    [SerializeField]
    private RecordListUI        uiRecordWin             = null;
    [SerializeField]
    private RecordListUI        uiRecordHomerun         = null;
    /// <summary>
    /// The owner sets this callback; OnClickMove does nothing when it is null.
    /// </summary>
    public System.Action<MyClubSubScene.Type>   onClickSubScene = null;
    #region INNER_CLASS
    [System.Serializable]
    public class RankUI
    {
		public UnitTeamUI		uiTeam				    = null;
        public UILabel          label_Rank              = null;
        public UISprite         sprite_MyTeam           = null;
        public GameObject       go_This                 = null;

        /// <summary>
        /// Fills one standings row from rankInfo and shows the my-team marker only when the row's
        /// team ID equals userTeamTID.
        /// </summary>
        public void Apply(int userTeamTID, LeagueSeason.TeamRankInfo rankInfo)
        {
            if (null != uiTeam)
            {
                uiTeam.Apply(rankInfo.teamID);
            }
            // Rankings below 1 are clamped, so a ranking of 0 displays as 1.
            SetRank(rankInfo.ranking < 1 ? 1 : rankInfo.ranking);
            UIUtil.SetActive(sprite_MyTeam, userTeamTID == rankInfo.teamID);
        }
        private void SetRank(int rank)
        {
            UIUtil.SetText(label_Rank, Manage.Utility.GetStringFormat(932072, rank));
            if (null == label_Rank)
            {
                return;
            }

            // First place gets colour Custom0 and every other rank gets Custom1; for example, rank
            // 1 is Custom0 and rank 4 is Custom1.
            if (rank == 1)
            {
                label_Rank.SetColorUnit(Type.Custom0);
            }
            else
            {
                label_Rank.SetColorUnit(Type.Custom1);
            }
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [System.Serializable]
    public class RankListUI
    {
        public RankUI[]         uiRanks                 = null;
        public GameObject       go_Empty                = null;
        public GameObject       go_This                 = null;
        public System.Action<MyClubSubScene.Type> onClickRanking = null;

        public void Init()
        {
        }
        public void Apply(int userTeamTID, LeagueSeason.TeamRankingEx teamRankingEx)
        {
            // Uses the ranking that GetRanking returns for LeagueTypes.KBO and index 0; a null
            // result hides the whole list.
            LeagueSeason.TeamRanking    teamRanking	  = teamRankingEx.GetRanking(LeagueTypes.KBO, 0);
            if (teamRanking == null)
            {
                SetActive(false);
                return;
            }
            SetActive(true);
            // A ranking with no teams shows the empty marker without touching the row slots.
            if (teamRanking.teamCount < 1)
            {
                UIUtil.SetActive(go_Empty, true);
            }
            else
            {
                UIUtil.SetActive(go_Empty, false);
                // Slots map one-to-one onto teamRanks in order, and slots past the end of
                // teamRanks are hidden. For example, 10 slots and 8 ranks show rows 0–7 and hide
                // rows 8–9.
                for (int i = 0; i < this.uiRanks.Length; i++)
                {
                    if (teamRanking.teamRanks.Count <= i)
                    {
                        this.uiRanks[i].SetActive(false);
                        continue;
                    }
                    this.uiRanks[i].SetActive(true);
                    this.uiRanks[i].Apply(userTeamTID, teamRanking.teamRanks[i]);
                }
            }
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [System.Serializable]
    public class SeasonMatchUI
    {
		public UnitTeamUI		uiTeam				  = null;

        public UISprite[]       sprite_Field            = null;
        public UILabel          label_Index             = null;
        public UILabel          label_Field             = null;
        public GameObject       go_This                 = null;
        /// <summary>
        /// Reports the root object's own active flag, or false when there is no root. IsRemainMatch
        /// in SeasonMatchListUI relies on this after the slots are filled.
        /// </summary>
        public bool isActive { get { return null != this.go_This && this.go_This.activeSelf; } }

        /// <summary>
        /// Shows one upcoming match from the user's side; a null match hides the slot.
        /// </summary>
        public void Apply(LeagueSeason.MatchInfo matchInfo, int myTeamTID)
        {
            if (matchInfo == null)
            {
                SetActive(false);
                return;
            }

            SetActive(true);
            // homeType is the opponent's side, not the user's. If the user is the home team, the
            // opponent is Away and its awayTeamID is shown. Otherwise the opponent is Home and
            // homeTeamID is shown.
            FieldType homeType = matchInfo.homeTeamID == myTeamTID ? FieldType.Away : FieldType.Home;
            SetTeam(homeType != FieldType.Home ? matchInfo.awayTeamID : matchInfo.homeTeamID);
            SetIndex(matchInfo.roundNumber);
            SetField(homeType);
        }
        private void SetTeam(int teamTID)
        {
            if (null == uiTeam)
            {
                return;
            }
            uiTeam.Apply(teamTID);
        }
        private void SetIndex(int index)
        {
            UIUtil.SetText(label_Index, Manage.Utility.GetStringFormat(932106, index));
        }
        private void SetField(FieldType enemyType)
        {
            // SetField receives the opponent's side and flips it back to the user's. A home user
            // gets blue sprites and text 932012; an away user gets red sprites and text 932011.
            FieldType myType = enemyType == FieldType.Home ? FieldType.Away : FieldType.Home;
            for (int i = 0; i < this.sprite_Field.Length; i++)
            {
                // Null entries in sprite_Field are skipped, so a partly filled array still works.
                if (null == sprite_Field[i])
                {
                    continue;
                }
                sprite_Field[i].SetColorUnit(myType == FieldType.Home ? Type.Blue : Type.Red);
            }
            UIUtil.SetText(label_Field, myType == FieldType.Home ? 932012 : 932011);
            if (null == label_Field)
            {
                return;
            }
            label_Field.SetColorUnit(myType == FieldType.Home ? Type.Blue : Type.Red);
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [System.Serializable]
    public class SeasonMatchListUI
    {
        public SeasonMatchUI[]  uiList                  = null;
        public UILabel          label_Empty             = null;
        public GameObject       go_Empty                = null;
        public GameObject       go_List                 = null;
        public GameObject       go_This                 = null;

        public void Init()
        {
            UIUtil.SetText(label_Empty, 932137);
        }
        public void Apply(LeagueSeason.ScheduleManager sMgr)
        {
            // Slots start at the round after the current one. With roundNumber 10, slot 0 shows
            // round 11, slot 1 shows round 12, and so on.
            int nextRound = sMgr.roundNumber + 1;
            int userTeamTID = sMgr.userTeamTID;
            // Pennant-race matches are looked up per round in the pennant schedule; post-season
            // matches come from the display list for the current series type.
            if (sMgr.isPennantRace)
            {
                SetPannetRace(sMgr, nextRound, userTeamTID);
            }
            else
            {
                SetPostSeason(sMgr, nextRound, userTeamTID);
            }
        }
        private void SetPannetRace(LeagueSeason.ScheduleManager sMgr, int nextRound, int userTeamTID)
        {
            // Both panels are hidden first, so each path below ends with only the panel it turns
            // on.
            UIUtil.SetActive(go_List, false);
            UIUtil.SetActive(go_Empty, false);
            // When the schedule reports the pennant race result, the list is skipped and the empty
            // panel shows text 932137.
            if (sMgr.scheduleInfo.isPennantRaceResult)
            {
                UIUtil.SetActive(go_Empty, true);
                UIUtil.SetText(label_Empty, 932137);
                return;
            }
            
            UIUtil.SetActive(go_List, true);
            for (int i = 0; i < this.uiList.Length; i++)
            {
                int roundNumber = nextRound + i;
                // A round with no user match hides its slot, so gaps in the schedule leave hidden
                // slots instead of shifting later rounds up.
                if (sMgr.pennantRace.matchSchedule.GetRoundUserMatch(roundNumber, out LeagueSeason.MatchInfo matchInfo))
                {
                    this.uiList[i].SetActive(true);
                    this.uiList[i].Apply(matchInfo, userTeamTID);
                }
                else
                {
                    this.uiList[i].SetActive(false);
                }
            }
            // IsRemainMatch reads slot visibility, so it must run after the loop. If every slot
            // ended up hidden, the empty panel replaces the list with text 932138.
            if (!IsRemainMatch())
            {
                UIUtil.SetActive(go_List, false);
                UIUtil.SetActive(go_Empty, true);
                UIUtil.SetText(label_Empty, 932138);
            }
        }
        private void SetPostSeason(LeagueSeason.ScheduleManager sMgr, int nextRound, int userTeamTID)
        {
            UIUtil.SetActive(go_List, false);
            UIUtil.SetActive(go_Empty, false);
            // This mirrors the pennant path, but checks the season result flag instead.
            if (sMgr.scheduleInfo.isSeasonResult)
            {
                UIUtil.SetActive(go_Empty, true);
                UIUtil.SetText(label_Empty, 932137);
                return;
            }
            
            LeagueSeason.SeriesType curSeddy    = sMgr.seriesType;
            List<LeagueSeason.MatchInfo> matchInfos = null;
            // matchInfos starts null and is filled through ref. It must come back non-null,
            // because its Count is read for every slot.
            sMgr.postSeason.GatherDisplayMatches(curSeddy, ref matchInfos);
            UIUtil.SetActive(go_List, true);
            for (int i = 0; i < this.uiList.Length; i++)
            {
                int roundNumber = nextRound + i;
                // Each slot is turned off first and is only turned on again when its round is
                // found, which ends the inner loop.
                this.uiList[i].SetActive(false);
                // Matches are found by roundNumber rather than list position, so the list can be
                // in any order; the first match with the slot's round is used.
                for (int j = 0; j < matchInfos.Count; j++)
                {
                    if (matchInfos[j].roundNumber == roundNumber)
                    {
                        this.uiList[i].SetActive(true);
                        this.uiList[i].Apply(matchInfos[j], userTeamTID);
                        break;
                    }

                    this.uiList[i].SetActive(false);
                }
            }
            if (!IsRemainMatch())
            {
                UIUtil.SetActive(go_List, false);
                UIUtil.SetActive(go_Empty, true);
                UIUtil.SetText(label_Empty, 932138);
            }
        }
        /// <summary>
        /// Returns true as soon as any slot's root is active; an empty uiList returns false.
        /// </summary>
        private bool IsRemainMatch()
        {
            for (int i = 0; i < this.uiList.Length; i++)
            {
                if (this.uiList[i].isActive)
                {
                    return true;
                }
            }
            return false;
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [System.Serializable]
    public class RecordUI
    {
        public UnitTeamUI       uiTeam                  = null;
        public UILabel          label_Rank              = null;
        public UILabel          label_PlayerName        = null;
        public UILabel          label_RecodValue        = null;
        public GameObject       go_This                 = null;

        /// <summary>
        /// Fills one leaderboard row with the player's team, rank, formatted value and name; a
        /// missing pBase shows an empty name.
        /// </summary>
        public void Apply(int rank, float value, UnitEnum.PlayerRecord playerRecType, SeasonPlayerRecord record)
        {
            SetTeam(record.teamTID);
            SetRank(rank);
            SetRecord(value, playerRecType);
            UIUtil.SetText(label_PlayerName, record.pBase == null ? string.Empty : record.pBase.name);
        }
        private void SetTeam(int teamTID)
        {
            if (null != uiTeam)
            {
                uiTeam.Apply(teamTID);
            }
        }
        private void SetRank(int rank)
        {
            UIUtil.SetText(label_Rank, Manage.Utility.GetStringFormat(932072, rank));
            if (null == label_Rank)
            {
                return;
            }

            if (rank == 1)
            {
                label_Rank.SetColorUnit(Type.Custom0);
            }
            else
            {
                label_Rank.SetColorUnit(Type.Custom1);
            }
        }
        private void SetRecord(float value, UnitEnum.PlayerRecord playerRecType)
        {
            // Only P_Win and B_Homerun write a value; every other record type leaves
            // label_RecodValue with its previous text. The value is truncated to an int before
            // formatting, so 12.9 shows as 12.
            switch (playerRecType)
            {
                case UnitEnum.PlayerRecord.P_Win:
                    UIUtil.SetText(label_RecodValue, Manage.Utility.GetStringFormat(932132, Manage.Utility.GetMoneyText((int)value)));
                    break;
                case UnitEnum.PlayerRecord.P_Lose:
                case UnitEnum.PlayerRecord.P_Save:
                case UnitEnum.PlayerRecord.P_OpponentBat:
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                case UnitEnum.PlayerRecord.P_PHit:
                case UnitEnum.PlayerRecord.P_PHomerun:
                case UnitEnum.PlayerRecord.P_PRuns:
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                case UnitEnum.PlayerRecord.P_Balls:
                case UnitEnum.PlayerRecord.P_BallD:
                case UnitEnum.PlayerRecord.P_QS:                
                case UnitEnum.PlayerRecord.P_CG:
                case UnitEnum.PlayerRecord.P_SHO:
                case UnitEnum.PlayerRecord.P_Inning:
                case UnitEnum.PlayerRecord.P_BSD:
                case UnitEnum.PlayerRecord.P_ERA:
                case UnitEnum.PlayerRecord.P_OBA:
                case UnitEnum.PlayerRecord.P_WHIP:
                case UnitEnum.PlayerRecord.P_Hold:
                case UnitEnum.PlayerRecord.P_WinRate:
                case UnitEnum.PlayerRecord.P_Kp9:
                case UnitEnum.PlayerRecord.P_BBp9:
                case UnitEnum.PlayerRecord.P_BBpK:
                case UnitEnum.PlayerRecord.P_Error:
                case UnitEnum.PlayerRecord.P_WIN_LOSE:
                case UnitEnum.PlayerRecord.P_SAVE_HOLD:

                    break;
                case UnitEnum.PlayerRecord.B_Homerun:
                    UIUtil.SetText(label_RecodValue, Manage.Utility.GetStringFormat(932133, Manage.Utility.GetMoneyText((int)value)));
                    break;
                case UnitEnum.PlayerRecord.B_RBI:
                case UnitEnum.PlayerRecord.B_Runs:
                case UnitEnum.PlayerRecord.B_StrikeOut:
                case UnitEnum.PlayerRecord.B_Balls:
                case UnitEnum.PlayerRecord.B_BallD:
                case UnitEnum.PlayerRecord.B_StealTry:
                case UnitEnum.PlayerRecord.B_StealSuccess:
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_AB:
                case UnitEnum.PlayerRecord.B_HIT:
                case UnitEnum.PlayerRecord.B_AVG:
                case UnitEnum.PlayerRecord.B_OBP:
                case UnitEnum.PlayerRecord.B_SLG:
                case UnitEnum.PlayerRecord.B_OPS:
                case UnitEnum.PlayerRecord.B_Error:
                case UnitEnum.PlayerRecord.B_MaxRange:
                case UnitEnum.PlayerRecord.B_MinRange:
                case UnitEnum.PlayerRecord.P_MinRange:
                case UnitEnum.PlayerRecord.B_Game:
                case UnitEnum.PlayerRecord.P_Game:
                case UnitEnum.PlayerRecord.B_Bat:
                case UnitEnum.PlayerRecord.P_Outs:
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                case UnitEnum.PlayerRecord.B_Hit1:
                case UnitEnum.PlayerRecord.B_Hit2:
                case UnitEnum.PlayerRecord.B_Hit3:
                
                    break;
                default:
                    break;
            }
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    [System.Serializable]
    public class RecordListUI
    {
        public RecordUI[]       uiRecords               = null;
        public UILabel          label_Empty             = null;
        public GameObject       go_Empty                = null;
        public GameObject       go_Record               = null;
        public GameObject       go_This                 = null;
        /// <summary>
        /// curSort is 0 from its initializer and nothing in this class changes it, so Sorting
        /// always takes its curSort == 0 branches.
        /// </summary>
        private int             curSort                 = 0;
        private RecordType      recType                 = RecordType.Batter;
        /// <summary>
        /// Sorting and GetValue both read this field, and Apply sets it before sorting so the
        /// comparison uses the requested record.
        /// </summary>
        private UnitEnum.PlayerRecord playerRecType     = UnitEnum.PlayerRecord.B_None;
        public System.Action<MyClubSubScene.Type> onClickRecord = null;

        public void Init()
        {
            UIUtil.SetText(label_Empty, 932135);
        }
        /// <summary>
        /// Fetches the season records for recType, sorts them best first and fills the row slots
        /// with rank and value. The recType parameter is the one used here, not the field with the
        /// same name.
        /// </summary>
        public void Apply(RecordType recType, UnitEnum.PlayerRecord playerRecType)
        {
            this.playerRecType = playerRecType;
            List<SeasonPlayerRecord> listRecord = MyClub.Utility.GatherPlayerRecordList(recType);
            // A null list hides the whole block, while an empty list keeps the block visible and
            // shows the empty panel instead of the rows.
            if(listRecord == null)
            {
                UIUtil.SetActive(go_This, false);
                return;
            }
            UIUtil.SetActive(go_This, true);

            if (listRecord.Count < 1)
            {
                UIUtil.SetActive(go_Empty, true);
                UIUtil.SetActive(go_Record, false);
                return;
            }
            UIUtil.SetActive(go_Empty, false);
            UIUtil.SetActive(go_Record, true);
            listRecord.Sort(Sorting);
            // The ranking helper is restarted before the rows, so ranks for this list start over.
            // Values go to GetRanking in sorted order, one per visible row.
            Singleton<RankingMaker>.Inst.Start();
            for (int i = 0; i < this.uiRecords.Length; i++)
            {
                // Only as many rows as there are records are shown; for example, 5 slots and 3
                // records fill rows 0–2 and hide rows 3–4.
                if (listRecord.Count <= i)
                {
                    this.uiRecords[i].SetActive(false);
                    continue;
                }
                var recordValue = GetValue(recType, listRecord[i]);
                var rank = Singleton<RankingMaker>.Inst.GetRanking(recordValue);
                this.uiRecords[i].SetActive(true);
                this.uiRecords[i].Apply(rank,recordValue, playerRecType, listRecord[i] );
            }           
        }
        /// <summary>
        /// Orders two records by their value for playerRecType; under B_None every pair counts as
        /// equal.
        /// </summary>
        private int Sorting(SeasonPlayerRecord lData, SeasonPlayerRecord rData)
        {
            if(playerRecType == UnitEnum.PlayerRecord.B_None)
            {
                return 0;
            }
            float lValue = Manage.Record.Utility.GetRecordValue(playerRecType, lData.record);
            float rValue = Manage.Record.Utility.GetRecordValue(playerRecType, rData.record);
            switch (playerRecType)
            {
                // 평균 자책
                case UnitEnum.PlayerRecord.P_ERA:
                // 피안타
                case UnitEnum.PlayerRecord.P_PHit:
                // 피홈런
                case UnitEnum.PlayerRecord.P_PHomerun:
                // 피득점
                case UnitEnum.PlayerRecord.P_PRuns:
                // (던전)사구-작은 기록이 순위위
                case UnitEnum.PlayerRecord.P_Balls:
                // (던전)사구 - 작은 기록이 순위위
                case UnitEnum.PlayerRecord.P_BallD:
                case UnitEnum.PlayerRecord.P_Lose:
                case UnitEnum.PlayerRecord.P_Error:
                case UnitEnum.PlayerRecord.B_StrikeOut:
                case UnitEnum.PlayerRecord.B_Error:
                    // For these types a lower value ranks higher, so with curSort 0 the list is
                    // ascending: an ERA of 2.50 comes before 3.10.
                    if (curSort == 0)
                    {
                        if (lValue < rValue) return -1;
                        if (lValue > rValue) return 1;
                    }
                    else
                    {
                        if (lValue < rValue) return 1;
                        if (lValue > rValue) return -1;
                    }
                    break;
                // Every other type ranks higher values first; for example, 12 wins comes before 9.
                default:
                    if (curSort == 0) // 내림차순
                    {
                        if (lValue < rValue) return 1;
                        if (lValue > rValue) return -1;
                    }
                    else
                    {
                        if (lValue < rValue) return -1;
                        if (lValue > rValue) return 1;
                    }
                    break;
            }      
            // Equal values, and any pair under B_None, compare as 0. List.Sort is unstable, so
            // such records can end up in any order.
            return 0;
        }
        private float GetValue(RecordType type, SeasonPlayerRecord record)
        {
            // A record is used only when its recordType matches the requested type and the cast
            // succeeds; otherwise the row value is 0.
            switch(type)
            {
                case RecordType.Batter:
                    BatterRecord brecord = record.record == null || record.record.recordType != RecordType.Batter ? null : record.record as BatterRecord;
                    return brecord == null ? 0 : Manage.Record.Utility.GetRecordValue(this.playerRecType, brecord);
                case RecordType.Pitcher:
                    PitcherRecord precord = record.record == null || record.record.recordType != RecordType.Pitcher ? null : record.record as PitcherRecord;
                    return precord == null ? 0 : Manage.Record.Utility.GetRecordValue(this.playerRecType, precord);
            }
            // Any RecordType other than Batter or Pitcher gives 0.
            return 0;
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    #endregion
    #region FUNCTION
    /// <summary>
    /// 초기화 한다
    /// </summary>
    public override void Init()
    {
        // Each sub-part's Init is called only when its field is set, and then the fixed page
        // labels are written once.
        base.Init();
        if (null != uiRank)
        {
            uiRank.Init();
        }
        if (null != uiSeasonMatch)
        {
            uiSeasonMatch.Init();
        }
        if (null != uiRecordWin)
        {
            uiRecordWin.Init();
        }
        if (null != uiRecordHomerun)
        {
            uiRecordHomerun.Init();
        }
        SetStaticUIs();
    }
    public override void Clear()
    {
        base.Clear();
    }
    private void SetStaticUIs()
    {
        // These labels don't depend on season data, so they are set in Init rather than in Apply.
        UnitStringUI.Set(stringUIs, 0, 932129);
        UnitStringUI.Set(stringUIs, 1, 932134);
        UnitStringUI.Set(stringUIs, 2, 932130);
        UnitStringUI.Set(stringUIs, 3, 932131);
    }
    /// <summary>
    /// Refreshes every section from sMgr. sMgr must be non-null, and when uiRank is set,
    /// sMgr.userTeam must be non-null too.
    /// </summary>
    public void Apply(LeagueSeason.ScheduleManager sMgr)
    {
        if (null != uiRank)
        {
            uiRank.Apply(sMgr.userTeam.teamTID, sMgr.teamRanking);
        }
        if (null != uiSeasonMatch)
        {
            uiSeasonMatch.Apply(sMgr);
        }
        if (null != uiRecordWin)
        {
            // The two leaderboards differ only in their record source: pitcher wins here and
            // batter home runs below.
            uiRecordWin.Apply(RecordType.Pitcher, UnitEnum.PlayerRecord.P_Win);
        }
        if (null != uiRecordHomerun)
        {
            uiRecordHomerun.Apply(RecordType.Batter, UnitEnum.PlayerRecord.B_Homerun);
        }
    }
    public void OnClickMove()
    {
        // Without the scroll snap there is no current page to convert, so the click is ignored.
        if (null == scrollSnap)
        {
            return;
        }

        if (null != this.onClickSubScene)
        {
            this.onClickSubScene(this.ConvertSubScene());
        }
    }
    private MyClubSubScene.Type ConvertSubScene()
    {
        // Pages 0 and 1 lead to SeasonInfo and pages 2 and 3 lead to SeasonRecord; any other page
        // number falls back to SeasonMatchMain.
        switch (scrollSnap.CurrentPage)
        {
            case 0:
            case 1:
                return MyClubSubScene.Type.SeasonInfo;
            case 2:
            case 3:
                return MyClubSubScene.Type.SeasonRecord;
        }
        return MyClubSubScene.Type.SeasonMatchMain;
    }
    #endregion
}
