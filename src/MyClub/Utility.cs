/*
 * Static helpers for the club mode: table lookups, season and match setup, versus grade display,
 * training and skill costs, auction pricing, trade probabilities and stat bonuses for in-game
 * players. Season methods reach the live season through the private chain myClubMgr, season,
 * scheduleMgr, teamMgr. That chain is re-read on each access, so these methods act on whatever
 * season the MyClubManager singleton holds at call time. Match-preparation methods make sure the
 * Match.DataManager has a GameLoader, then write a list into its home or away team info. The
 * ApplyOfMyClubData methods turn training, skill, coach and uniform-patch effects into added stats
 * on Match.xPlayerData through SetAddStat.
 */
using Net;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Random = System.Random;
using System.Collections.Generic;


namespace MyClub {

    public static partial class Utility
    {
        #region Property

        /// <summary>
        /// These three properties re-read the chain from the MyClubManager singleton on every
        /// access and cache nothing, so season helpers always see the season object the manager
        /// holds at that moment.
        /// </summary>
        private static Season seasonMgr { get { return myClubMgr.season;} }
        private static LeagueSeason.ScheduleManager scheduleMgr { get { return seasonMgr.scheduleMgr; } }
        private static LeagueSeason.TeamManager teamMgr { get { return scheduleMgr.teamMgr; } }

        #endregion // Property

        #region LeagueSeason Season

        /// <summary>
        /// Returns the schedule manager's user roster, which is read from the season;
        /// BuildSeasonTeam instead hands myClubMgr.roster to the user's team.
        /// </summary>
        public static Roster GetUserTeamRoster()
        {
            return scheduleMgr.userRoster;
        }

        /// <summary>
        /// Creates a league team from its team list row and registers it with the current season's
        /// team manager. A missing row logs an error and returns null without registering anything.
        /// The user's team (bMyTeam) reuses the club's live roster and passes 0 as the second
        /// constructor argument. AI teams get a roster built for seasonLevel and teamTID and pass
        /// 1. The division is taken from the row's team group data.
        /// </summary>
        public static LeagueSeason.Team BuildSeasonTeam(int seasonLevel, int teamTID, bool bMyTeam = false)
        {
            TeamListData data = TeamListTBL.GetData(teamTID);
            if (null == data)
            {
                Debug.LogErrorFormat("[MyClub::Season] Create league team failed. {0}", teamTID);
                return null;
            }

            Roster roster = bMyTeam
                ? myClubMgr.roster
                : RosterFactory.BuildRoster_MyClubSeasonAITeam(seasonLevel, teamTID);

            LeagueSeason.Team team = new LeagueSeason.Team(teamTID, bMyTeam ? 0 : 1, roster, 1, data.teamGroupData.teamDivision, bMyTeam);
            // Registration happens here, so the returned team is already inside teamMgr when the
            // caller receives it.
            if (null != team)
                teamMgr.AddTeam(team);

            return team;
        }

        /// <summary>
        /// Two-step lookup: the team TID is first turned into its group TID, then the group's table
        /// row is fetched.
        /// </summary>
        public static TeamGroupData GetTeamGroupData(int teamTID)
        {
            int groupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(teamTID);

            return Manage.Utility.GetTeamGroupData(groupTID);
        }

        /// <summary>
        /// Thin wrapper over the season spec table; the level is passed through unchanged.
        /// </summary>
        public static SeasonSpecData GetSeasonSpecData(int level)
        {
            return SeasonSpecTBL.GetData(level);
        }

        /// <summary>
        /// Returns the regular-season schedule rows the schedule table holds for this level.
        /// </summary>
        public static List<SeasonScheduleData> GetScheduleList(int level)
        {
            return SeasonScheduleTBL.GetSchedule(level);
        }

        /// <summary>
        /// Post-season match rows are keyed by series case, a plain int chosen by the caller.
        /// </summary>
        public static List<SeasonPostSeasonMatchData> GetPostSeasonMatchList(int seriesCase)
        {
            return SeasonPostSeasonTBL.GetMatchDataList(seriesCase);
        }

        /// <summary>
        /// The series type is cast to int because the post-season schedule table is keyed by the
        /// enum's numeric value.
        /// </summary>
        public static List<SeasonPostSeasonScheduleData> GetPostSeasonScheduleList(LeagueSeason.SeriesType seriesType)
        {
            return SeasonPostSeasonTBL.GetScheduleDataList((int)seriesType);
        }

        public static List<SeasonHomerunTournament> GetHomerunTournamentList()
        {
            return SeasonHomerunTournamentTBL.GetDataList();
        }

        /// <summary>
        /// Converts an int series rank to a post-season result table index: SeriesResult gives 1,
        /// then PostSeason_S, A, B and C give 2 to 5. Every other value, PennantRace included,
        /// gives 0. The argument is cast to SeriesType first, so callers pass the enum's numeric
        /// value.
        /// </summary>
        public static int CheckPostSeasonResultTBLIndex(int seriesRank)
        {
            switch ((LeagueSeason.SeriesType)seriesRank) 
            {
                case LeagueSeason.SeriesType.SeriesResult:
                    return 1;
                case LeagueSeason.SeriesType.PostSeason_S:
                    return 2;
                case LeagueSeason.SeriesType.PostSeason_A:
                    return 3;
                case LeagueSeason.SeriesType.PostSeason_B:
                    return 4;
                case LeagueSeason.SeriesType.PostSeason_C:
                    return 5;
                default:
                    return 0;
            }
        }

        public static int GetPlayerRewardPoint(LeagueSeason.PlayerAwardType type, int ranking)
        {
            return 0;
        }

        /// <summary>
        /// Picks the string ID of the series name; PennantRace and PennantResult share one name. A
        /// type not listed here, SeasonResult for one, leaves id at 0, and 0 is what goes to the
        /// string lookup.
        /// </summary>
        public static string GetSeriesName(LeagueSeason.SeriesType seriesType)
        {
            int id = 0;

            switch (seriesType)
            {
                case LeagueSeason.SeriesType.PennantRace:        /* 정규시즌 */
                case LeagueSeason.SeriesType.PennantResult:      /* 정규시즌 결과 */
                    id = 900901;
                    break;
                case LeagueSeason.SeriesType.PostSeason_C:    /* 포스트시즌 C */
                    id = 900903;
                    break;
                case LeagueSeason.SeriesType.PostSeason_B:    /* 포스트시즌 B */
                    id = 900904;
                    break;
                case LeagueSeason.SeriesType.PostSeason_A:    /* 포스트시즌 A */
                    id = 900905;
                    break;
                case LeagueSeason.SeriesType.PostSeason_S:    /* 포스트시즌 S */
                    id = 900906;
                    break;
                case LeagueSeason.SeriesType.SeriesResult:       /* 시리즈 결과 */
                    id = 900902;
                    break;
            }

            return Manage.Utility.GetString(id);
        }

        /// <summary>
        /// Types that have no case return the literal "null".
        /// </summary>
        public static string GetSeasonStateDescription(int currRound, int maxRound, int win, int lose, LeagueSeason.SeriesType seriesType)
        {
            // casetype(series type)
            string casetype = GetSeriesName(seriesType);

            // win rate
            string winrate = GetWinRateString(win, lose);

            // result string
            string result = "null";

            // casetype and winrate are computed for every type but used only by some branches. The
            // pennant race format receives maxRound, currRound and the win rate in that order:
            // round 12 of 144 at 7 wins and 3 losses gives (144, 12, "0.700"). Post-season types
            // receive the series name and the current round, and the two result formats take no
            // arguments.
            switch (seriesType)
            {
                case LeagueSeason.SeriesType.PennantRace:    /* 정규시즌 */
                    result = Manage.Utility.GetStringFormat(930401, maxRound, currRound, winrate);
                    break;
                case LeagueSeason.SeriesType.PennantResult:  /* 정규시즌 결과 */
                case LeagueSeason.SeriesType.SeasonResult:
                    result = Manage.Utility.GetStringFormat(930950);
                    break;
                case LeagueSeason.SeriesType.PostSeason_C:    /* 포스트시즌 C */
                case LeagueSeason.SeriesType.PostSeason_B:    /* 포스트시즌 B */
                case LeagueSeason.SeriesType.PostSeason_A:    /* 포스트시즌 A */
                case LeagueSeason.SeriesType.PostSeason_S:    /* 포스트시즌 S */
                    result = Manage.Utility.GetStringFormat(930949, casetype, currRound);
                    break;
                case LeagueSeason.SeriesType.SeriesResult:      /* 시리즈 결과 */
                    result = Manage.Utility.GetStringFormat(930951);
                    break;
            }

            return result;
        }

        #endregion // LeagueSeason Season
        #region Match

        //연습경기처럼 LeagueSeason.Team getTeam을 못쓰는 경우가 있음.
        private static int GetAllStarTeamTID(int teamTID)
        {
            // Walks team list row, then team group row, then division row, and returns the
            // division's team TID; a missing row at any step returns 0.
            TeamListData teamData = TeamListTBL.GetData(teamTID);
            if (null == teamData)
                return 0;

            TeamGroupData teamgroupData = TeamGroupTBL.GetData(teamData.teamGroupTID);
            if (null == teamgroupData)
                return 0;

			TeamDivisionData division = TeamDivisionTBL.GetData(teamgroupData.teamDivision);
            if (null == division)
                return 0;

            return division.teamTID;
        }

        #endregion // Game

        #region Season Match
        /// <summary>
        /// Quick play maps to no play module (None); any type other than Play, Highlight and Quick
        /// falls back to SingleView.
        /// </summary>
        public static Match.PlayModuleType GetModuleType(Match.PlayType type)
        {
            switch (type)
            {
                case Match.PlayType.Play:
                    return Match.PlayModuleType.SinglePlay;
                case Match.PlayType.Highlight:
                    return Match.PlayModuleType.SingleHighlight;
                case Match.PlayType.Quick:
                    return Match.PlayModuleType.None;
                default:
                    return Match.PlayModuleType.SingleView;
            }
        }

        /// <summary>
        /// Writes the user team's ongoing streaks into the match loader for the user's side, so the
        /// match starts with those streaks known.
        /// </summary>
        public static bool BuildUserStreakRecords(Match.DataManager matchMgr)
        {
            // Streaks apply only during the pennant race; in any other phase this returns false
            // and leaves the loader untouched.
            if (!scheduleMgr.isPennantRace)
                return false;

            var team = scheduleMgr.userTeam;
            if (null == team)
                return false;

            var teamInfo = matchMgr.teamMgr.GetUserTeam();
            if (null == teamInfo)
                return false;

            var teamRecord = team.recordInfo;
            if (null == teamRecord.streakRecords)
                return false;

            // An empty streak list counts as success with nothing to write, so the loader is
            // neither created nor changed.
            if (0 >= teamRecord.streakRecords.Count)
                return true;

            // When the manager has no loader yet, one is created with the manager's playTypeBegin
            // and playType and attached through ApplyGameLoader before any records are written to
            // it.
            Match.GameLoader loader = matchMgr.gameLoader;
            if (null == loader)
            {
                loader = new Match.GameLoader();
                loader.playTypeBegin = matchMgr.playTypeBegin;
                loader.playType = matchMgr.playType;

                matchMgr.ApplyGameLoader(loader);
            }

            if (null == loader)
                return false;

            // The capacity is a preallocation of eight entries per streak record; the list grows
            // if more are added.
            var records = new List<Match.xStreakRecord>(teamRecord.streakRecords.Count * 8);

            foreach (var player in teamInfo.players)
            {
                // Streak records are found by the lineup card's UID with 0 as the second key;
                // lineup players without a record are skipped.
                var record = teamRecord.FindStreakRecord(player.cardUID, 0);
                if (null == record) continue;

                // Only streaks still in progress are copied: each type with ongoing above 0
                // becomes one entry of (cardTID, type, ongoing). A player with one type at 4 and
                // every other type at 0 adds exactly one entry with value 4.
                for (int type = 0; type < (int)StreakRecordType.Max; ++type)
                {
                    StreakRecord.Value val = record[type];
				    if (0 < val.ongoing)
					    records.Add(new Match.xStreakRecord(record.cardTID, type, (int)val.ongoing));
                }
            }

            // The list replaces that side's previous streak list as a whole; a field type other
            // than Home or Away writes nothing, yet the method still returns true.
            switch (teamInfo.fieldType)
            {
                case FieldType.Home:
                    loader.homeTeamInfo.streakRecords = records;
                    break;
                case FieldType.Away:
                    loader.awayTeamInfo.streakRecords = records;
                    break;
            }

            return true;
        }

        // 연습경기처럼 LeagueSeason.Team getTeam을 못쓰는 경우가 있음.
        public static bool BuildPlayerRecRankInfo(Match.DataManager matchMgr, FieldType fieldType, int limitRanking = 5)
        {
            Match.TeamInfo teamInfo = matchMgr.teamMgr.GetTeam(fieldType);
            if (null == teamInfo) return false;

            int league = scheduleMgr.userTeamLeague;

            TeamGroupData teamGroup = Manage.Utility.GetTeamGroupData(teamInfo.teamGroupTID);
            if (null != teamGroup)
                league = 1;

            return true;
        }

       /// <summary>
       /// Packs a player's top-ranking positions in one league into the long value of a
       /// PlayerRecRank. limitRanking is clamped to 0..15, so 20 becomes 15 and -1 becomes 0, and
       /// only entries ranked at or below the limit are recorded. Pitcher entries go through
       /// SetRanking before batter entries, on the same object. A league with no ranking data gives
       /// 0.
       /// </summary>
       public static long GetPlayerRecRankInfo(int league, int uniqueId, int limitRanking = 5)
       {
           limitRanking = Mathf.Clamp(limitRanking, 0, 15);

           LeagueSeason.PlayerRecRanking recordRanking = scheduleMgr.playerRecRankingEx.GetRecRanking(league);
           if (null == recordRanking)
               return 0;

           LeagueSeason.PlayerRecRank playerRecRank = new LeagueSeason.PlayerRecRank();

           #region Pitcher Data
           var pitcherData = recordRanking.recTopRankers.GetTopRankInfoOfPitcher(uniqueId);
           if (0 < pitcherData.Count)
           {
               foreach (LeagueSeason.TopRankerInfo _data in pitcherData)
               {
                   if (_data.ranking <= limitRanking)
                       playerRecRank.SetRanking(_data.recType, _data.ranking);
               }
           }
           #endregion  // Pitcher Data

           #region Batter Data
           var batterData = recordRanking.recTopRankers.GetTopRankInfoOfBatter(uniqueId);
           if (0 < batterData.Count)
           {
               foreach (LeagueSeason.TopRankerInfo _data in batterData)
               {
                   if (_data.ranking <= limitRanking)
                       playerRecRank.SetRanking(_data.recType, _data.ranking);
               }
           }
           #endregion  // Batter Data

           return playerRecRank.value;
       }



       /// <summary>
       /// Copies the season batting and pitching records of one match side's players into the
       /// loader's season record list for that side. The season team is found from the match team's
       /// TID. If no team is found, the method fails unless the match is an all-star game; there
       /// each player's own team is looked up in the loop.
       /// </summary>
       public static bool BuildSeasonPlayerRecords(Match.DataManager matchMgr, FieldType fieldType)
       {
           Match.TeamInfo teamInfo = matchMgr.teamMgr.GetTeam(fieldType);
           if (null == teamInfo) return false;

           var team = teamMgr.FindTeam(teamInfo.teamTID);

       // 곧 올스타전에서도 이 메서드를 사용할 것임. 이렇게 하면 올스타전에서는 팀카운트가 1팀밖에 없어서 팀을 찾을 수가 없다..
           if (null == team && !matchMgr.isAllStar)
               return false;

           // Same on-demand loader creation as in BuildUserStreakRecords: the manager's play types
           // are copied before ApplyGameLoader attaches the new loader.
           Match.GameLoader loader = matchMgr.gameLoader;
           if (null == loader)
           {
               loader = new Match.GameLoader();
               loader.playTypeBegin = matchMgr.playTypeBegin;
               loader.playType = matchMgr.playType;

               matchMgr.ApplyGameLoader(loader);
           }

           if (null == loader)
               return false;

           List<IRecord> records = new List<IRecord>(36);
           IRecord record = null;
           var roster = scheduleMgr.userRoster;

           foreach (var player in teamInfo.players)
           {
               if (null == player)
                   continue;

               // In an all-star game team is overwritten for each player with the team that holds
               // that card, and players found in no team are skipped; outside all-star games team
               // stays the one found from the match team TID.
               if (matchMgr.isAllStar)
               {
                    teamMgr.FindPlayerInTeam(player.cardUID, out team);
                    if (null == team)
                        continue;
               }
                      

               #region Batter Data
               // A player can contribute both a batter record and a pitcher record. Both are
               // looked up by card UID with 0 as the second key and added in that order.
               record = team.recordInfo.FindBatterRecord(player.cardUID, 0);
               if (null != record)
                   records.Add(record);
               #endregion // Batter Data

               #region Pitcher Data
               record = team.recordInfo.FindPitcherRecord(player.cardUID, 0);
               if (null != record)
                   records.Add(record);
               #endregion  // Pitcher Data
           }

           // As with streaks, the list replaces the side's season records; other field types write
           // nothing but still return true.
           switch (teamInfo.fieldType)
           {
               case FieldType.Home:
                   loader.homeTeamInfo.seasonRecords = records;
                   break;
               case FieldType.Away:
                   loader.awayTeamInfo.seasonRecords = records;
                   break;
           }

           return true;
       }

        /// <summary>
        /// Maps award categories onto the player record enum used by ranking displays; any award
        /// type not listed returns None.
        /// </summary>
        public static UnitEnum.PlayerRecord ConvertToRecord(LeagueSeason.PlayerAwardType awardType)
        {
            switch (awardType)
            {
                case LeagueSeason.PlayerAwardType.Batter_AVG:
                    return UnitEnum.PlayerRecord.B_AVG;
                case LeagueSeason.PlayerAwardType.Batter_Hits:
                    return UnitEnum.PlayerRecord.B_HIT;
                case LeagueSeason.PlayerAwardType.Batter_Homerun:
                    return UnitEnum.PlayerRecord.B_Homerun;
                case LeagueSeason.PlayerAwardType.Batter_Steal:
                    return UnitEnum.PlayerRecord.B_SB;
                case LeagueSeason.PlayerAwardType.Batter_RBI:
                    return UnitEnum.PlayerRecord.B_RBI;
                case LeagueSeason.PlayerAwardType.Batter_Runs:
                    return UnitEnum.PlayerRecord.B_Runs;
                case LeagueSeason.PlayerAwardType.Batter_OBP:
                    return UnitEnum.PlayerRecord.B_OBP;
                case LeagueSeason.PlayerAwardType.Batter_SLG:
                    return UnitEnum.PlayerRecord.B_SLG;
                case LeagueSeason.PlayerAwardType.Pitcher_Win:
                    return UnitEnum.PlayerRecord.P_Win;
                case LeagueSeason.PlayerAwardType.Pitcher_Save:
                    return UnitEnum.PlayerRecord.P_Save;
                case LeagueSeason.PlayerAwardType.Pitcher_WHIP:
                    return UnitEnum.PlayerRecord.P_WHIP;
                case LeagueSeason.PlayerAwardType.Pitcher_Innings:
                    return UnitEnum.PlayerRecord.P_Inning;
                case LeagueSeason.PlayerAwardType.Pitcher_SO:
                    return UnitEnum.PlayerRecord.P_PStrikeOut;
                case LeagueSeason.PlayerAwardType.Pitcher_ERA:
                    return UnitEnum.PlayerRecord.P_ERA;
                case LeagueSeason.PlayerAwardType.Pitcher_Hold:
                    return UnitEnum.PlayerRecord.P_Hold;
                default:
                    return UnitEnum.PlayerRecord.None;
            }
        }

        /// <summary>
        /// Walks every team of the current season by index and appends each team's qualifying
        /// records of the requested kind into one list. Null team slots are skipped, and the order
        /// follows team index, then each team's gathered order.
        /// </summary>
        public static List<SeasonPlayerRecord> GatherPlayerRecordList(RecordType recType)
        {
            List<SeasonPlayerRecord> result = new List<SeasonPlayerRecord>();

            for (int i = 0; i < scheduleMgr.teamMgr.teamCount; ++i)
            {
                LeagueSeason.Team team = scheduleMgr.teamMgr.GetTeamByIndex(i);
                if (null == team)
                    continue;

                GetPlayerRecord(team, recType, ref result);
            }

            return result;
        }

        /// <summary>
        /// Appends one SeasonPlayerRecord per qualifying lineup record to resList. A record
        /// qualifies when LeagueSeason.Utility.IsRegulation accepts it for the team's game count
        /// and its uniqueID resolves to a card in the team roster. If gathering fails, the result
        /// is false. Otherwise it tells whether resList as a whole is non-empty, so with a shared
        /// list it can be true even when this team added nothing.
        /// </summary>
        public static bool GetPlayerRecord(LeagueSeason.Team team, RecordType recType, ref List<SeasonPlayerRecord> resList)
        {
            List<IRecord> records = null;

            if (RecordType.Pitcher == recType)
            {
                if (!team.recordInfo.GatherPitcherLineupRecord(out records))
                    return false;
            }
            else if (RecordType.Batter == recType && !team.recordInfo.GatherBatterLineupRecord(out records))
                return false;

            for (int i = 0; i < records.Count; ++i)
            {
                if (!LeagueSeason.Utility.IsRegulation(records[i], team.rankInfo.gameCount))
                    continue;

                PlayerBase pBase = team.teamRoster.FindCard(records[i].uniqueID);
                if (null == pBase)
                    continue;

                SeasonPlayerRecord playerRecord = new SeasonPlayerRecord();
                playerRecord.teamTID = team.teamTID;
                playerRecord.pBase = pBase;
                playerRecord.record = records[i];
                resList.Add(playerRecord);
            }

            return 0 < resList.Count;
        }

        #endregion // Season


        #region MyClub
        /// <summary>
        /// Accessor for the MyClubManager singleton, read on every call; the private season
        /// properties at the top of the class are built on it.
        /// </summary>
        public static MyClubManager myClubMgr
        {
            get
            {
                return Singleton<MyClubManager>.Inst;
            }
        }

        /// <summary>
        /// Loads the MyClub sprite atlas from the UI atlas resources through the AssetManager on
        /// each call; the versus grade icon setters draw from it.
        /// </summary>
        public static UnityEngine.U2D.SpriteAtlas GetMyClubAtlas()
        {
            return Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "MyClub");
        }

        /// <summary>
        /// Checks that the card kind has both a define row and a card resource row, returning null
        /// if either is missing. The resource row is keyed by the define row's tID, not by
        /// cardKindTID itself. On success the shared PlayerCardIcon atlas is returned, the same
        /// atlas for every kind; the sprite name comes from GetCardKindRescName.
        /// </summary>
        public static UnityEngine.U2D.SpriteAtlas GetCardKindAtlas(int cardKindTID)
        {
            UnityEngine.U2D.SpriteAtlas atlas = null;

            PlayerDefineKindData defineData = PlayerDefineKindTBL.GetData(cardKindTID);
            if (null == defineData)
                return null;

            PlayerCardResouceData resourceData = PlayerCardResouceTBL.GetData(defineData.tID);
            if (null == resourceData)
                return null;

            atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "PlayerCardIcon");
            return atlas;
        }

        /// <summary>
        /// Same two-table check as GetCardKindAtlas; returns the resource row's cardKindIcon sprite
        /// name, or an empty string when either row is missing.
        /// </summary>
        public static string GetCardKindRescName(int cardKindTID)
        {
            string rescName = string.Empty;

            PlayerDefineKindData defineData = PlayerDefineKindTBL.GetData(cardKindTID);
            if (null == defineData)
                return string.Empty;

            PlayerCardResouceData resourceData = PlayerCardResouceTBL.GetData(defineData.tID);
            if (null == resourceData)
                return string.Empty;

            rescName = resourceData.cardKindIcon;

            return rescName;
        }

        /// <summary>
        /// Combines the atlas and sprite-name lookups in one pass. On any missing row both outputs
        /// keep their defaults of null and empty, so a caller can test either one.
        /// </summary>
        public static void GetCardKindImage(int cardKindTID, out UnityEngine.U2D.SpriteAtlas atlas, out string rescName)
        {
            atlas = null;
            rescName = string.Empty;

            PlayerDefineKindData defineData = PlayerDefineKindTBL.GetData(cardKindTID);
            if (null == defineData)
                return;

            PlayerCardResouceData resourceData = PlayerCardResouceTBL.GetData(defineData.tID);
            if (null == resourceData)
                return;

            atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "PlayerCardIcon");
            rescName = resourceData.cardKindIcon;
        }

        /// <summary>
        /// Instantiates the coach card prefab, attaches it under parents when one is given, and
        /// shows the coach for coachTID.
        /// </summary>
        public static CoachCard CreateCoachCard(int coachTID, GameObject parents = null)
        {
            CoachCard coach = GameObject.Instantiate(AppResc.coachCard);

            if (null != parents)
                coach.rectTransform.SetParent(parents.transform);

            // Scale and position are reset after parenting because Transform.SetParent keeps the
            // world position by default, which would leave the card offset and scaled relative to
            // its new parent.
            coach.rectTransform.localScale = Vector3.one;
            coach.rectTransform.anchoredPosition = Vector2.zero;

            coach.SetCoach(coachTID);

            return coach;
        }

        #endregion // MyClub

        #region Versus

        /// <summary>
        /// The VersusInfo overloads here and below forward the info's type, cast to int, and its
        /// current rank grade to the int overloads.
        /// </summary>
        public static bool SetVersusGradeIcon(VersusInfo versusInfo, Image image)
        {
            return SetVersusGradeIcon((int)versusInfo.type, versusInfo.curRank.grade, image);
        }

        /// <summary>
        /// Sets the grade icon from the MyClub atlas. Returns false and leaves the image unchanged
        /// when the grade row or the image is missing.
        /// </summary>
        public static bool SetVersusGradeIcon(int type, int grade, Image image)
        {
            MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetData(type, grade);
            if (null != data && null != image)
            {
                UIUtil.SetImage(image, Utility.GetMyClubAtlas(), data.icon);
                return true;
            }
            return false;
        }

        public static bool SetVersusGradeName(VersusInfo versusInfo, Text text)
        {
            return SetVersusGradeName((int)versusInfo.type, versusInfo.curRank.grade, text);
        }

        /// <summary>
        /// Uses the name from GetVersusGradeName; an empty result, from a missing row or an empty
        /// string, returns false without touching the text.
        /// </summary>
        public static bool SetVersusGradeName(int type, int grade, Text text)
        {
            string result = GetVersusGradeName(type, grade);
            if (string.IsNullOrEmpty(result))
                return false;

            UIUtil.SetText(text, result);
            return true;
        }

        public static bool SetVersusGrade(VersusInfo versusInfo, Image image, Text text)
        {
            return SetVersusGrade((int)versusInfo.type, versusInfo.curRank.grade, image, text);
        }

        /// <summary>
        /// Sets icon and name together, but the name here is the row's name field as stored, not
        /// the string looked up through stringID as in GetVersusGradeName. A null image returns
        /// false without setting the text either.
        /// </summary>
        public static bool SetVersusGrade(int type, int grade, Image image, Text text)
        {
            MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetData(type, grade);
            if (null != data && null != image)
            {
                UIUtil.SetImage(image, Utility.GetMyClubAtlas(), data.icon);
                UIUtil.SetText(text, data.name);
                return true;
            }
            return false;
        }

        public static string GetVersusGradeIcon(VersusInfo versusInfo)
        {
            return GetVersusGradeIcon((int)versusInfo.type, versusInfo.curRank.grade);
        }

        /// <summary>
        /// Returns the raw sprite name for the type and grade, or an empty string when the table
        /// has no row for them.
        /// </summary>
        public static string GetVersusGradeIcon(int type, int grade)
        {
            MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetData(type, grade);
            if (null != data)
                return data.icon;

            return string.Empty;
        }

        public static string GetVersusGradeName(VersusInfo versusInfo)
        {
            return GetVersusGradeName((int)versusInfo.type, versusInfo.curRank.grade);
        }

        /// <summary>
        /// Turns the row's stringID into its string through Manage.Utility.GetString; empty string
        /// when the type and grade have no row.
        /// </summary>
        public static string GetVersusGradeName(int type, int grade)
        {
            MyClubVersusGradePointData data = MyClubVersusGradePointTBL.GetData(type, grade);
            if (null != data)
                return Manage.Utility.GetString(data.stringID);

            return string.Empty;
        }
        #endregion // Versus

        #region SubScene MyClub

        /// <summary>
        /// Returns the tutoring row for the attribute's next level (level + 1) of this card kind. A
        /// null, invalid or empty attribute gives null, and so does a kind and level with no table
        /// row.
        /// </summary>
        public static MyClubTutoringData GetNextSkill(int cardKindTID, Attribute data)
        {
            if (null == data)
                return null;

            if (!data.isVaild)
                return null;
            
            if(data.isEmpty)
                return null;

            int nextLevel = data.level + 1;

            return MyClubTutoringTBL.GetData(cardKindTID, nextLevel);
    }

        /// <summary>
        /// Turns the increase row's value, read as a percentage, into TP of the player's training
        /// max EXP, rounded by System.Math.Round with ties to even. With maxExp 250 and value 15,
        /// 250 × 0.15 = 37.5 rounds to 38. A null player, club info or row, a non-positive maxExp,
        /// or a non-positive rate gives 0.
        /// </summary>
        public static int GetUseTP(PlayerBase pBase, MyClubEXPIncreaseData data)
        {
            if (null == pBase || null == pBase.myClubInfo || null == data)
                return 0;

            int maxExp = pBase.myClubInfo.training.maxExp;
            double expRate = (double)data.value * (double)0.01;
            double result = (0 >= maxExp || 0 >= expRate) ? 0 : System.Math.Round(maxExp * expRate);

            return (int)result;
        }

        /// <summary>
        /// Same guards and next-level lookup as GetNextSkill; returns the row's needPoint. Every
        /// failure case returns 0, so 0 also means there is no next-level data.
        /// </summary>
        public static int GetSkillLevelUpNeedPoint(int cardKindTID, Attribute data)
        {
            if (null == data)
                return 0;

            if (!data.isVaild)
                return 0;

            if (data.isEmpty)
                return 0;

            int nextLevel = data.level + 1;

            MyClubTutoringData tutoringData = MyClubTutoringTBL.GetData(cardKindTID, nextLevel);
            if (null == tutoringData)
                return 0;

            return tutoringData.needPoint;
        }

        /// <summary>
        /// Same lookup as GetSkillLevelUpNeedPoint, returning the row's succeess value, with 0 for
        /// every failure case.
        /// </summary>
        public static int GetSkillLevelUpProb(int cardKindTID, Attribute data)
        {
            if (null == data)
                return 0;

            if (!data.isVaild)
                return 0;

            if (data.isEmpty)
                return 0;

            int nextLevel = data.level + 1;

            MyClubTutoringData tutoringData = MyClubTutoringTBL.GetData(cardKindTID, nextLevel);
            if (null == tutoringData)
                return 0;

            return tutoringData.succeess;
        }

        /// <summary>
        /// Predicts the EXP rate after spending the TP that GetUseTP gives for this increase row:
        /// current EXP plus that TP goes to the training object's GetExpRate. With exp 400 and
        /// GetUseTP returning 150, this is the rate at 550.
        /// </summary>
        public static float GetNextExpRate(PlayerBase pBase, MyClubEXPIncreaseData data)
        {
            if (null == pBase || null == data)
                return 0f;

            int exp = pBase.myClubInfo.training.exp + Utility.GetUseTP(pBase, data);

            return pBase.myClubInfo.training.GetExpRate(exp);
        }

        /// <summary>
        /// A skill is at max level when its row has no positive nextLevelTID. TIDs below 1 and
        /// skills with no row count as not at max level.
        /// </summary>
        public static bool IsMaxLevel(int skillTID)
        {
            if (skillTID < 1)
                return false;

            MyClubPlayerSkillListData plSkillData = MyClubPlayerSkillListTBL.GetData(skillTID);

            if (null == plSkillData)
                return false;

            return !(0 < plSkillData.nextLevelTID);
        }

        /// <summary>
        /// The cost comes from GetSkillLevelUpNeedPoint, which returns 0 when there is no next
        /// level. In that case this overload only checks that the SP balance is not negative, so it
        /// does not by itself tell whether a level-up exists.
        /// </summary>
        public static bool IsAbleSkillLevelUp(int cardKindTID, Attribute data)
        {
            int needPoint = GetSkillLevelUpNeedPoint(cardKindTID, data);

            return IsAbleSkillLevelUp(needPoint);
        }

        /// <summary>
        /// Requires SP to be at least the cost. With SP exactly equal to needPoint, this returns
        /// true.
        /// </summary>
        public static bool IsAbleSkillLevelUp(int needPoint)
        {
            // The subtraction is done in long because the balance is a long, so a large balance
            // cannot overflow an int here.
            long UserSP = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubSP);
            return (0 <= (UserSP - needPoint));
        }

        /// <summary>
        /// Sums the trainer table's min and max TP over the given players. Players whose card kind
        /// has no trainer row add nothing, and a null list gives 0 and 0. Rows of (10..20) and
        /// (5..8) give outputs 15 and 28.
        /// </summary>
        public static void CalcAddTrainingPoint(List<PlayerBase> players, out long minTP, out long maxTP)
        {
            minTP = 0;
            maxTP = 0;

            if (null == players)
                return;

            foreach (PlayerBase pBase in players)
            {
                MyClubTrainerData trainerData = MyClubTrainerTBL.GetData(pBase.cardKindTID);
                if (null == trainerData)
                    continue;

                minTP += trainerData.valueMin;
                maxTP += trainerData.valueMax;
            }
        }

        /// <summary>
        /// Same sums as the overload above, with each row's moneyValue also added into money.
        /// </summary>
        public static void CalcAddTrainingPoint(List<PlayerBase> players, out long minTP, out long maxTP,out long money)
        {
            minTP = 0;
            maxTP = 0;
            money = 0;

            if (null == players)
                return;

            foreach (PlayerBase pBase in players)
            {
                MyClubTrainerData trainerData = MyClubTrainerTBL.GetData(pBase.cardKindTID);
                if (null == trainerData)
                    continue;

                minTP += trainerData.valueMin;
                maxTP += trainerData.valueMax;
                money += trainerData.moneyValue;
            }
        }

        /// <summary>
        /// Each player contributes kindValue + countValue from the mentoring row keyed by card kind
        /// and the attribute use count; players without a row add nothing.
        /// </summary>
        public static void CalcAddSkillPoint(List<PlayerBase> players, out long addSP)
        {
            addSP = 0;

            if (null == players)
                return;

            for (int i = 0; i < players.Count; i++)
            {
                MyClubMentoringData mentoringData = MyClubMentoringTBL.GetData(players[i].cardKindTID, players[i].myClubInfo.attribute.useCount);
                if (null == mentoringData )
                    continue;

                addSP += (mentoringData.kindValue + mentoringData.countValue);
            }

            // The AdviceOfInstructor mastery increase is applied once to the total as a
            // percentage, then truncated. With 250 SP and a rate of 10, 25 is added for 275. With
            // 15 SP and 10, the 1.5 bonus truncates to 1.
            int addRate = Singleton<UserInfo>.Inst.masteryMgr.GetIncrease(Mastery.EffectType.AdviceOfInstructor);
            addSP += (int)(addSP * (addRate*0.01));
        }
        #endregion // MyClub Scene
        #region MyClubNetwork
        /// <summary>
        /// Builds up to five top pitcher records of the versus info for one category. The info's
        /// own record list is sorted in place, so its order stays changed after the call. Null is
        /// returned when there is no season record or the pitcher list is empty.
        /// </summary>
        public static List<PitcherRecord> GetPitcherRecordRank(VersusInfo info, UnitEnum.PlayerRecord type)
        {
            if (null == info.record.playerSeasonRecord)
                return null;

            if (info.record.playerSeasonRecord.pitcherRecords.Count < 1)
                return null;

            List<PitcherRecord> data = new List<PitcherRecord>();

            // P_OBA and any type not listed leave the list unsorted and add nothing below, so the
            // result is an empty list.
            switch (type)
            {
                case UnitEnum.PlayerRecord.P_ERA:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareByERA);
                    break;
                case UnitEnum.PlayerRecord.P_OBA:
                    break;
                case UnitEnum.PlayerRecord.P_WHIP:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareByWHIP);
                    break;
                case UnitEnum.PlayerRecord.P_Win:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareByWin);
                    break;
                case UnitEnum.PlayerRecord.P_Save:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareBySave);
                    break;
                case UnitEnum.PlayerRecord.P_Hold:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareByHold);
                    break;
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    info.record.playerSeasonRecord.pitcherRecords.Sort(PitcherRecord.CompareByPStrikeOut);
                    break;
            }

            // Only the first five sorted entries are examined. ERA entries are taken as they are.
            // The other categories drop entries whose value is not positive and do not look
            // further down the list, so fewer than five can come back.
            for (int i = 0; i < 5; i++)
            {
                if (info.record.playerSeasonRecord.pitcherRecords.Count <= i)
                    break;

                switch (type)
                {
                    case UnitEnum.PlayerRecord.P_ERA:
                        data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.P_OBA:
                        break;
                    case UnitEnum.PlayerRecord.P_WHIP:
                        if (0 < info.record.playerSeasonRecord.pitcherRecords[i].WHIP)
                            data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.P_Win:
                        if (0 < info.record.playerSeasonRecord.pitcherRecords[i].GetRecord(PitcherRecord.Type.Win))
                            data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.P_Save:
                        if (0 < info.record.playerSeasonRecord.pitcherRecords[i].GetRecord(PitcherRecord.Type.Save))
                            data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.P_Hold:
						if (0 < info.record.playerSeasonRecord.pitcherRecords[i].GetRecord(PitcherRecord.Type.Hold))
                            data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.P_PStrikeOut:
						if (0 < info.record.playerSeasonRecord.pitcherRecords[i].GetRecord(PitcherRecord.Type.PStrikeOut))
                            data.Add(info.record.playerSeasonRecord.pitcherRecords[i]);
                        break;
                }
            }
            return data;
        }

        /// <summary>
        /// Batter counterpart of GetPitcherRecordRank, with the same in-place sort, five-entry
        /// window and null cases.
        /// </summary>
        public static List<BatterRecord> GetBatterRecordRank(VersusInfo info, UnitEnum.PlayerRecord type)
        {
            if (null == info.record.playerSeasonRecord)
                return null;

            if (info.record.playerSeasonRecord.batterRecords.Count < 1)
                return null;

            List<BatterRecord> data = new List<BatterRecord>();

            // B_AB, B_OBP and any unlisted type neither sort nor add anything, giving an empty
            // list.
            switch (type)
            {
                case UnitEnum.PlayerRecord.B_AVG:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByAVG);
                    break;
                case UnitEnum.PlayerRecord.B_SB:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByStealSuccess);
                    break;
                case UnitEnum.PlayerRecord.B_AB:
                    break;
                case UnitEnum.PlayerRecord.B_HIT:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByHIT);
                    break;
                case UnitEnum.PlayerRecord.B_Homerun:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByHomerun);
                    break;
                case UnitEnum.PlayerRecord.B_RBI:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByRBI);
                    break;
                case UnitEnum.PlayerRecord.B_Runs:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByRuns);
                    break;
                case UnitEnum.PlayerRecord.B_OBP:
                    break;
                case UnitEnum.PlayerRecord.B_SLG:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareBySLG);
                    break;
                case UnitEnum.PlayerRecord.B_OPS:
                    info.record.playerSeasonRecord.batterRecords.Sort(BatterRecord.CompareByOPS);
                    break;

            }

            // Every listed batter category requires a positive value; entries that fail are
            // dropped, not replaced by later ones.
            for (int i = 0; i < 5; i++)
            {
                if (info.record.playerSeasonRecord.batterRecords.Count <= i)
                    break;

                switch (type)
                {
                    case UnitEnum.PlayerRecord.B_AVG:
                        if (0 < info.record.playerSeasonRecord.batterRecords[i].AVG)
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_SB:
						if (0 < info.record.playerSeasonRecord.batterRecords[i].GetRecord(BatterRecord.Type.StealSuccess))
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_AB:
                        break;
                    case UnitEnum.PlayerRecord.B_HIT:
                        if (0 < info.record.playerSeasonRecord.batterRecords[i].HIT)
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_Homerun:
						if (0 < info.record.playerSeasonRecord.batterRecords[i].GetRecord(BatterRecord.Type.Homerun))
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_RBI:
						if (0 < info.record.playerSeasonRecord.batterRecords[i].GetRecord(BatterRecord.Type.RBI))
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_Runs:
						if (0 < info.record.playerSeasonRecord.batterRecords[i].GetRecord(BatterRecord.Type.Runs))
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_OBP:
                        break;
                    case UnitEnum.PlayerRecord.B_SLG:
                        if(0 < info.record.playerSeasonRecord.batterRecords[i].SLG)
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                    case UnitEnum.PlayerRecord.B_OPS:
                        if (0 < info.record.playerSeasonRecord.batterRecords[i].OPS)
                            data.Add(info.record.playerSeasonRecord.batterRecords[i]);
                        break;
                }
            }
            return data;
        }

        /// <summary>
        /// Keeps, in input order, only the players whose card kind is active in the auction kind
        /// search table; a null list in gives null out.
        /// </summary>
        public static List<PlayerBase> GetAuctionRegistable(List<PlayerBase> lst)
        {
            if (null == lst)
                return null;

            List<PlayerBase> resultLst = new List<PlayerBase>();
            for (int i = 0; i < lst.Count; ++i)
            {
                if (MyClubAuctionKindSearchTBL.IsActive(lst[i].cardKindTID))
                {
                    resultLst.Add(lst[i]);
                }
            }

            return resultLst;
        }

        /// <summary>
        /// The minimum listing price has three parts. The first is the base price times overall,
        /// used only when the price row's multipleType is 1. The row's attributePrice is added,
        /// then a grade-based price for every filled skill slot. The price row is chosen by card
        /// kind and by whether the player's tendency counts as special.
        /// </summary>
        public static long GetAuctionRegistMinPrice(PlayerBase pBase)
        {
            if (null == pBase)
                return 0;
            long result = 0;
            bool isSpecial = PlayerDefineTendencyTBL.IsTendency(pBase.playerData.tendency);
            MyClubAuctionBasicPriceData data = MyClubAuctionBasicPriceTBL.GetData(pBase.cardKindTID, isSpecial);

            if (null != data)
            {
                int multipleType = data.multipleType;
                // Example: basePrice 100, overall 80 and attributePrice 500 give 8,500 before
                // skill slots; with any multipleType other than 1 the same row gives only 500.
                if (1 == multipleType)
                    result = data.basePrice * pBase.overall;

                result += data.attributePrice;
            }
            if (null != pBase.myClubInfo)
            {
                // Slots are scanned up to maxCount and empty ones are skipped; each filled slot
                // adds the skill price looked up by its grade.
                for (int i=0; i< pBase.myClubInfo.attribute.maxCount; i++)
                {
                    if (!pBase.myClubInfo.attribute[i].isEmpty)
                        result += MyClubAuctionSkillBasicPriceTBL.GetPrice(pBase.myClubInfo.attribute[i].data.grade);
                }
            }
            return result;
        }

        /// <summary>
        /// Multiplies the bid by the commission value in the table row for selTID and truncates
        /// toward zero on the cast to long; a missing row gives 0. With bid 1001 and a value of
        /// 0.05, 50.05 becomes 50.
        /// </summary>
        public static long GetAuctionRegistCommission(int selTID, long bid)
        {
            double result = 0;
            MyClubAuctionRegisterCommissionData commission = MyClubAuctionRegisterCommissionTBL.GetData(selTID);
            if (null != commission)
            {
                result = (double)bid * commission.commission;
            }

            return (long)(result);
        }

        /// <summary>
        /// Toggles a card's interest mark through the callbacks, keyed by cardTID. Removal asks for
        /// confirmation in an OK/Cancel box and calls onRemove only on OK. Adding calls onAdd at
        /// once unless the interest list is full. Either callback may be null.
        /// </summary>
        public static void OnInterestCheck(PlayerBase pBase, System.Action<int> onRemove, System.Action<int> onAdd)
        {
            bool bFlag = IsInterest(pBase.cardTID);

             // 관심등록 해제
            if (true == bFlag)
            {
                MessageBoxUI.Open(MsgType.OkCancel, (msgID) => {
                    if (MsgID.Ok == msgID)
                    {
                        if (null != onRemove)
                            onRemove(pBase.cardTID);
                    }
                }, Manage.Utility.GetStringFormat(930424, pBase.name), Manage.Utility.GetString(930423));
             }
            else
            {
                int maxCount = myClubMgr.auctionMgr.interest.maxCount;
                // Capacity is checked as if the new card were already counted. With maxCount 20,
                // currCount 19 passes because 20 is not above 20; currCount 20 fails and shows a
                // notice instead.
                int currCount = myClubMgr.auctionMgr.interest.currCount + 1;

                if (maxCount < currCount)
                {
                    MessageBoxUI.Open(MsgType.Ok, null, Manage.Utility.GetStringFormat(930426, maxCount), Manage.Utility.GetString(930425));
                    return;
                }

                if (null != onAdd)
                    onAdd(pBase.cardTID);
            }
        }

        /// <summary>
        /// Asks the auction manager's interest list whether cardTID is marked; OnInterestCheck uses
        /// this to choose between removing and adding.
        /// </summary>
        public static bool IsInterest(int cardTID)
        {
            return myClubMgr.auctionMgr.interest.IsInterest(cardTID);
        }

        /// <summary>
        /// Reads an integer of the form YYYYMMDD by its decimal digits: four for the year, two for
        /// the month, two for the day. Shorter values set all three outputs to 0, and only the
        /// first eight digits are read.
        /// </summary>
        public static void GetYYMMDDFromDate(int date, out int yy, out int mm, out int dd)
        {
            string dateString = date.ToString();
            if (8 > dateString.Length)
            {
                yy = mm = dd = 0;
                return;
            }

            yy = int.Parse(dateString.Substring(0, 4));
            mm = int.Parse(dateString.Substring(4, 2));
            dd = int.Parse(dateString.Substring(6, 2));
        }

        /// <summary>
        /// Returns range dates in the same YYYYMMDD integer form, each a whole number of weeks
        /// before startDate. Entry i lies 7 × (i + 1) days earlier, so entry 0 is one week back and
        /// entry 2 is three weeks back. Month and year boundaries are handled by DateTime.AddDays,
        /// and a range of 0 gives an empty array.
        /// </summary>
        public static int[] GetPreviousWeekFromStatDates(int startDate, int range)
        {
            int[] dates = new int[range];

            for (int i = 0; i < range; ++i)
            {
                int yy, mm, dd;
                GetYYMMDDFromDate(startDate, out yy, out mm, out dd);

                System.DateTime date = new System.DateTime(yy, mm, dd);

                date = date.AddDays(-(i + 1) * 7);
                // Month and day are padded to two digits so the integer keeps the eight-digit form
                // that GetYYMMDDFromDate expects when it is read back.
                dates[i] = int.Parse(date.Year.ToString() + date.Month.ToString("D2") + date.Day.ToString("D2"));
            }
            return dates;
        }

        /// <summary>
        /// Mirror of GetPreviousWeekFromStatDates moving forward: entry i lies 7 × (i + 1) days
        /// after startDate.
        /// </summary>
        public static int[] GetNextWeekFromStatDates(int startDate, int range)
        {
            int[] dates = new int[range];

            for (int i = 0; i < range; ++i)
            {
                int yy, mm, dd;
                GetYYMMDDFromDate(startDate, out yy, out mm, out dd);

                System.DateTime date = new System.DateTime(yy, mm, dd);

                date = date.AddDays((i + 1) * 7);
                dates[i] = int.Parse(date.Year.ToString() + date.Month.ToString("D2") + date.Day.ToString("D2"));
            }
            return dates;
        }
        #endregion // MyClubNetwork
        #region Trade
        /// <summary>
        /// The trade point sums three parts over all given players. The first is the kind
        /// combination point of each card kind. The second is each player's summed detail stats in
        /// three ranges. The third is the training count plus the training combination point for
        /// that count. A null or empty list gives 0, and missing table rows add 0.
        /// </summary>
        public static int CalcTradePoint(List<PlayerBase> players)
        {
            int result = 0;

            if (null == players || 0 >= players.Count)
                return 0;
            
            int KindCombPoint = 0;
            int StatCombPoint = 0;
            int TraCombPoint = 0;
            #region statMask
            // The mask passed to every GetStat call activates only the Table and Attribute status
            // bits.
            Bit32Flag statMask = new Bit32Flag();
            statMask.Active((int)PlayerBase.Status.Table);
            statMask.Active((int)PlayerBase.Status.Attribute);
            #endregion
            for (int i=0; i<players.Count; ++i)
            {
                int kindPoint = 0;
                int statPoint = 0;
                int totalPoint = 0;
                MyClubPlayerKindCombinatePointData data = MyClubPlayerKindCombinatePointTBL.GetData(players[i].cardKindTID);
                kindPoint += (null == data) ? 0 : data.point;

                
                
                KindCombPoint += kindPoint;


                /////////////////////////////////////////////
                //연습생 합 논리
                int stat1Point = 0;
                int stat2Point = 0;
                int stat3Point = 0;
                #region stat1
                // Three enum ranges are summed with both ends included: P_Command_Normal to
                // P_STAMINA, B_ContactHit to B_Traject, and D_STABILITY to D_STEAL. The loops step
                // through PlayerDetailStat values one by one, so each range covers every value
                // declared between its ends.
                for (PlayerDetailStat j=PlayerDetailStat.P_Command_Normal;j<= PlayerDetailStat.P_STAMINA;++j)
                    stat1Point += players[i].GetStat(j, statMask);
                #endregion
                #region stat2
                for (PlayerDetailStat j = PlayerDetailStat.B_ContactHit; j <= PlayerDetailStat.B_Traject; ++j)
                    stat2Point += players[i].GetStat(j, statMask);
                #endregion
                #region stat3
                for (PlayerDetailStat j = PlayerDetailStat.D_STABILITY; j <= PlayerDetailStat.D_STEAL; ++j)
                    stat3Point += players[i].GetStat(j, statMask);
                #endregion

                statPoint += stat1Point + stat2Point + stat3Point;

                StatCombPoint += statPoint;

                // In this log, C is the third stat range, P the first and B the second.
                Debug.LogFormat("[MyClub::Trade] CardTID:{0} Total:{1}(C:{2} P:{3} B:{4})", players[i].cardTID, statPoint,stat3Point,stat1Point,stat2Point);
                /////////////////////////////////////////////
                //트레이닝 포인트 합 논리
                MyClubTrainingCombinatePointData trainingData = MyClubTrainingCombinatePointTBL.GetData(players[i].myClubInfo.training.count);
                // The training count itself is added as points on top of its table bonus: a count
                // of 3 with a row point of 50 gives 53.
                totalPoint += players[i].myClubInfo.training.count;
                totalPoint += (null == trainingData) ? 0 : trainingData.point;
                TraCombPoint += totalPoint;
            }
            result = KindCombPoint + StatCombPoint + TraCombPoint;

            Debug.LogFormat("[MyClub::Trade] TradePoint:{0} (K:{1} S:{2} T:{3})", result,KindCombPoint,StatCombPoint,TraCombPoint);
            return result;
        }

        /// <summary>
        /// Groups the probability rows for a trade point by card class and sums their prob values;
        /// rows with prob of 0 or less are skipped. A non-positive trade point, no row list, or no
        /// positive rows gives null. Rows (class 1, 30), (class 1, 20) and (class 2, 50) give {1:
        /// 50, 2: 50}.
        /// </summary>
        public static Dictionary<int, int> GetNormalTradeClassProb(int tradePoint)
        {
            if (tradePoint <= 0)
                return null;

            List<MyClubCombinatePlayerKindProbData> list = MyClubCombinatePlayerKindProbTBL.GetProbList(tradePoint);
            if (null == list)
                return null;

            Dictionary<int, int> defineLst = new Dictionary<int, int>();

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].prob <= 0)
                    continue;

                if (!defineLst.ContainsKey(list[i].cardClassTID))
                    defineLst.Add(list[i].cardClassTID, 0);

                Dictionary<int, int> dic;
                dic = defineLst;
                int dicValue = dic[list[i].cardClassTID] + list[i].prob;
                dic[list[i].cardClassTID] = dicValue;
            }

            return 0 >= defineLst.Count ? null : defineLst;
        }

        /// <summary>
        /// Uses the same rows as GetNormalTradeClassProb, restricted to one card class and summed
        /// per card kind instead of per class.
        /// </summary>
        public static  Dictionary<int, int>  GetNormalTradeKindProb(int tradePoint,int cardClassTID)
        {
            if (tradePoint <= 0)
                return null;

            List<MyClubCombinatePlayerKindProbData> list =  MyClubCombinatePlayerKindProbTBL.GetProbList(tradePoint);
            if (null == list )
                return null;

            Dictionary<int, int> defineLst = new Dictionary<int, int>();

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].prob <= 0)
                    continue;

                if (list[i].cardClassTID != cardClassTID)
                    continue;

                if (!defineLst.ContainsKey(list[i].cardKindTID))
                    defineLst.Add(list[i].cardKindTID, 0);

                Dictionary<int, int> dic;
                dic = defineLst;
                int dicValue = dic[list[i].cardKindTID] + list[i].prob;
                dic[list[i].cardKindTID] = dicValue;
            }

            return 0 >= defineLst.Count ? null : defineLst;
        }

        // <CardClassTID,Prob>
        public static Dictionary<int, int> GetSpecialTradeClassProb(List<PlayerBase> players)
        {

            // A special trade requires every given card to share the first card's cardTID. Any
            // difference, an empty list, or a non-positive kind or player TID gives null.
            if (null == players || 0 >= players.Count)
                return null;
            for (int i = 1; i < players.Count; ++i)
                if (players[0].cardTID != players[i].cardTID)
                    return null;

            int cardKindTID = players[0].cardKindTID;
            int playerTID = players[0].playerTID;

            if (0 >= cardKindTID || 0 >= playerTID)
                return null;
            // Probability rows are keyed by the offered card's kind; OptimizeSpecialProbs then
            // folds away the kinds this player has no card of.
            Dictionary<int, MyClubSpecialCombinateProbData> probData = MyClubSpecialCombinateProbTBL.GetProbList(cardKindTID);

            if (null == probData)
                return null;

            Dictionary<int, int> optimizedProb = OptimizeSpecialProbs(probData, playerTID);

            if (null == optimizedProb)
                return null;


            Dictionary<int, int> classList = MyClubSpecialCombinateProbTBL.GetClassList();

            Dictionary<int, int> result = new Dictionary<int, int>();

            // Each remaining kind is mapped to its class through the class list and its
            // probability added to that class's total; one kind missing from the class list makes
            // the whole result null.
            foreach (KeyValuePair<int,int> kv   in    optimizedProb )
            {
                int cardClassTID = 0;
                if(!classList.TryGetValue(kv.Key, out cardClassTID))
                    return null;

                if (!result.ContainsKey(cardClassTID))
                    result.Add(cardClassTID,0);

                Dictionary<int, int> dic;
                dic = result;
                int dicValue = dic[cardClassTID] + kv.Value;
                dic[cardClassTID] = dicValue;
            }

            return 0 >= result.Count ? null : result;
        }

        /// <summary>
        /// Same validation and folding as GetSpecialTradeClassProb, then keeps only the kinds whose
        /// class is cardClassTID, keyed by kind with their folded probability.
        /// </summary>
        public static Dictionary<int, int> GetSpecialTradeKindProb(List<PlayerBase> players,int cardClassTID)
        {
            if (null == players || 0 >= players.Count)
                return null;
            for (int i = 1; i < players.Count; ++i)
                if (players[0].cardTID != players[i].cardTID)
                    return null;

            int cardKindTID = players[0].cardKindTID;
            int playerTID = players[0].playerTID;

            if (0 >= cardKindTID || 0 >= playerTID)
                return null;

            Dictionary<int, MyClubSpecialCombinateProbData> probData = MyClubSpecialCombinateProbTBL.GetProbList(cardKindTID);

            if (null == probData)
                return null;

            Dictionary<int, int> optimizedProb = OptimizeSpecialProbs(probData, playerTID);

            if (null == optimizedProb)
                return null;


            Dictionary<int, int> classList = MyClubSpecialCombinateProbTBL.GetClassList();

            Dictionary<int, int> result = new Dictionary<int, int>();

            foreach (KeyValuePair<int, int> kv in optimizedProb)
            {
                int findClassTID = 0;
                if (!classList.TryGetValue(kv.Key, out findClassTID))
                    return null;

                if(findClassTID != cardClassTID )
                    continue;

                result.Add(kv.Key,kv.Value);
            }

            return 0 >= result.Count ? null : result;
        }

        /// <summary>
        /// Moves probability from card kinds the player has no card of onto kinds that remain. A
        /// kind the player owns, meaning some row of PlayerTBL.FindUniqueTID has it, keeps its
        /// prob. Any other kind's prob goes to the first kind on its noneKindTID chain that is
        /// already in the result or is missing from probList. Only already-added kinds stop the
        /// walk, so the outcome depends on the enumeration order of probList.
        /// </summary>
        public static Dictionary<int, int> OptimizeSpecialProbs(Dictionary<int, MyClubSpecialCombinateProbData> probList,int playerTID)
        {
            List<PlayerData> playerList = PlayerTBL.FindUniqueTID(playerTID);
            Dictionary<int, int> optimizedProb = new Dictionary<int, int>();

            foreach (KeyValuePair<int, MyClubSpecialCombinateProbData> kv in probList)
            {
                bool exist = false;
                for (int i = 0; i < playerList.Count; i++)
                {
                    if (kv.Key == playerList[i].cardKindTID)
                    {
                        exist = true;
                        break;
                    }
                }


                if (exist)      //존재하는 선수면 확률 검사없이 통과!
                {
                    optimizedProb.Add(kv.Key, kv.Value.prob);
                    continue;
                }

                // Example: rows K1 (prob 10, none K0) and K2 (prob 5, none K1), with the player
                // owning K1. K1 is added with 10; K2's chain starts at K1, which is present, so K1
                // ends at 15.
                int noneKindTID = kv.Value.noneKindTID; //가능한 카드키값
                while (true)
                {
                    if (optimizedProb.ContainsKey(noneKindTID))
                        break;

                    MyClubSpecialCombinateProbData data = null;
                    if (false == probList.TryGetValue(noneKindTID, out data))
                        break;

                    noneKindTID = data.noneKindTID;
                }

                Dictionary<int, int> dic;
                dic = optimizedProb;
                // The read here needs the chain's end kind to be present in optimizedProb, as it
                // is when the walk stopped on an already-added kind.
                int dicValue = dic[noneKindTID] + kv.Value.prob;
                dic[noneKindTID] = dicValue;
            }

            return 0 >= optimizedProb.Count ? null : optimizedProb;
        }
        #endregion // TradeNetwork

        /// <summary>
        /// 직원 등급 명칭
        /// </summary>
        /// <param name="grade">직원등급</param>
        /// <returns></returns>
        public static string GetStaffGradeName(MyClubStaffConstData.Grade grade)
        {
            // Grades other than Low, Middle and High return the literal "-" rather than a
            // looked-up string.
            switch (grade)
            {
                case MyClubStaffConstData.Grade.Low:
                    return Manage.Utility.GetString(930109);
                case MyClubStaffConstData.Grade.Middle:
                    return Manage.Utility.GetString(930110);
                case MyClubStaffConstData.Grade.High:
                    return Manage.Utility.GetString(930111);
            }

            return "-";
        }

        /// <summary>
        /// Builds a readable description of a uniform patch effect. For each effect entry that has
        /// a lineup define row, it appends the target's name, then " : " and the stat name when the
        /// stat row exists. With no effect row, or nothing appended, the fallback string 930535 is
        /// returned.
        /// </summary>
        public static string GetTeamEquipEff(int effectTID)
        {
            string resultString = string.Empty;

            MyClubUniformPatchEffectData effectData = MyClubUniformPatchEffectTBL.GetData(effectTID);

            if (null == effectData)
                return !string.IsNullOrEmpty(resultString) ? resultString : Manage.Utility.GetString(930535);//해당 없음

            for (int i = 0; i < effectData.effects.Length; i++)
            {
                MyClubLineupDefineData define = MyClubLineupDefineTBL.GetData(effectData.effects[i].targetTID);

                if (null == define)
                    continue;

                // A line break comes before an entry only when it is not the first and its
                // addStatTID is positive. A later entry without a positive addStatTID is appended
                // straight after the previous text. Two entries with stat rows give "Target1 :
                // Stat1\nTarget2 : Stat2".
                if (0 < i && 0 < effectData.effects[i].addStatTID)
                    resultString = string.Format("{0}\n{1}", resultString, Manage.Utility.GetString(define.stringID));
                else
                    resultString = string.Format("{0}{1}", resultString, Manage.Utility.GetString(define.stringID));

                MyClubUniformPatchStatData stat = MyClubUniformPatchStatTBL.GetData(effectData.effects[i].addStatTID);
                if (null == stat)
                    continue;

                resultString = string.Format("{0} : {1}", resultString, Manage.Utility.GetString(stat.stringID));

            }

            return !string.IsNullOrEmpty(resultString) ? resultString : Manage.Utility.GetString(930535);//해당 없음
        }

        /// <summary>
        /// 상승이 필요한 선수 리스트
        /// </summary>
        /// <param name="lst">전체선수</param>
        /// <returns></returns>
        public static List<PlayerBase> GetNeedConditionUpPlayers(List<PlayerBase> lst)
        {
            // Keeps, in input order, the players whose condition reports isNeedUp; players without
            // a condition object are skipped, and a null list gives null.
            if (null == lst)
                return null;

            List<PlayerBase> resultLst = new List<PlayerBase>();
            for (int i = 0; i < lst.Count; ++i)
            {
                if(null == lst[i].condition)
                    continue;

                if (lst[i].condition.isNeedUp)
                {
                    resultLst.Add(lst[i]);
                }
            }

            return resultLst;
        }

        /// <summary>
        /// Shows the icon for state on image from the shared PlayerCardIcon atlas.
        /// ConditionState.Max is treated as no state, and a state without a resource row leaves the
        /// image unchanged.
        /// </summary>
        public static void SetCondition(Image image, ConditionState state)
        {
            if (null == image || ConditionState.Max == state)
                return;

            PlayerCardConditionResourceData dataRes = PlayerCardConditionResourceTBL.GetData((int)state);
            if (null == dataRes)
                return;

            UnityEngine.U2D.SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "PlayerCardIcon");
            string spriteName = dataRes.rescID;

            if (null != image)
                UIUtil.SetImageWithAtlas(image, atlas, spriteName);
        }

        /// <summary>
        /// 매인화면 버튼에서 TYPE이 들어왔을 때 
        /// 뿌려질 서브씬의 정보
        /// </summary>
        /// <param name="type">MainScene에서 받은 SubScnen Type</param>
        /// <returns></returns>
        public static List<MyClubSubScene.Type> GetSubSceneTypeList(MyClubSubScene.Type type)
        {
            // Every type in a group returns that group's full tab list in a fixed order, whichever
            // member was passed. FA recruitment, trade and any unlisted type return an empty list.
            List<MyClubSubScene.Type> lst = new List<MyClubSubScene.Type>();

            switch (type)
            {
                case MyClubSubScene.Type.TeamManageLineup:               //구단관리 - 라인업
                case MyClubSubScene.Type.TeamManageStorageManage:               //구단관리 - 선수편집
                case MyClubSubScene.Type.TeamManageOption:               //구단관리 - 옵션편성
                case MyClubSubScene.Type.TeamManageStaff:               //구단관리 - 직원
                    lst.Add(MyClubSubScene.Type.TeamManageLineup);
                    lst.Add(MyClubSubScene.Type.TeamManageStorageManage);
                    lst.Add(MyClubSubScene.Type.TeamManageOption);
                    lst.Add(MyClubSubScene.Type.TeamManageStaff);
                    break;
                case MyClubSubScene.Type.RecruitFAPlayer:               //선수영입 - FA선수영입
                    
                    break;
                case MyClubSubScene.Type.AuctionRecruit:                 //선수영입 - 경매장 - 선수구입
                case MyClubSubScene.Type.AuctionInterest:                //선수영입 - 경매장 - 관심선수
                case MyClubSubScene.Type.AuctionBid:                     //선수영입 - 경매장 - 입찰/거래 현황
                case MyClubSubScene.Type.AuctionHotIssue:                //선수영입 - 경매장 - 실시간핫 이슈
                case MyClubSubScene.Type.AuctionRegist:                  //선수영입 - 경매장 - 선수판매
                    // The auction tabs come back in the order Recruit, Bid, Regist, Interest,
                    // HotIssue, which differs from the order of the case labels.
                    lst.Add(MyClubSubScene.Type.AuctionRecruit);
                    lst.Add(MyClubSubScene.Type.AuctionBid);
                    lst.Add(MyClubSubScene.Type.AuctionRegist);
                    lst.Add(MyClubSubScene.Type.AuctionInterest);
                    lst.Add(MyClubSubScene.Type.AuctionHotIssue);
                    break;
                case MyClubSubScene.Type.RecruitTrade:               //선수영입 - 선수교환
                    
                    break;
                case MyClubSubScene.Type.PromoteTraining:               //선수설정 - 선수육성
                case MyClubSubScene.Type.PromoteTPChange:               //선수설정 - TP 이동
                case MyClubSubScene.Type.PromoteSkill:               //선수설정 - 특성 강화
                case MyClubSubScene.Type.PromoteSPChange:               //선수설정 - SP 강화
                    lst.Add(MyClubSubScene.Type.PromoteTraining);
                    lst.Add(MyClubSubScene.Type.PromoteTPChange);
                    lst.Add(MyClubSubScene.Type.PromoteSkill);
                    lst.Add(MyClubSubScene.Type.PromoteSPChange);
                    break;
                
            }

            return lst;
        }

        #region ApplyOfMyClubData
        /// <summary>
        /// Adds one training stat value to the player's Training added-stat slot under the given
        /// stat category; null player data does nothing.
        /// </summary>
        public static void OnActiveTraining(int statCategory, int statValue, ref Match.xPlayerData pd)
        {
            if (null == pd)
                return;

            pd.SetAddStat((int)PlayerStatus.Training, statCategory, statValue);
        }

        /// <summary>
        /// Builds a PlayerBase from the in-game data and initializes its club info. Each given
        /// skill is then built into pBase.myClubInfo.attribute, and the combined attribute stats go
        /// into the data's Attribute slot. Null data, or data that yields no player, does nothing.
        /// </summary>
        public static void OnActiveAttribute(List<Attribute> skills, ref Match.xPlayerData pd)
        {
            if (null == pd) return;

            PlayerBase pBase = pd.BuildPlayer();
            if (null == pBase) return;

            pBase.MyClubInfoInit();
            for (int i = 0; i < skills.Count; ++i)
                pBase.myClubInfo.attribute.Build(skills[i]);

            SetAddStat(PlayerStatus.Attribute, pBase.myClubInfo.attribute.GetStat(), ref pd);
        }

        /// <summary>
        /// Applies head coach tID's bonuses to each in-game player. A player on a team the coach
        /// prefers gets preferEff's stat row if IsPreferPlayer accepts them for that effect. A
        /// player on any other team is checked against dispreferEff instead. At most one stat row
        /// is added per player, into the HeadCoach slot, and players whose card cannot be built are
        /// skipped.
        /// </summary>
        public static void OnActiveHeadCoach(int tID, ref List<Match.xPlayerData> lst)
        {
            TeamHeadCoach instance = new TeamHeadCoach();
            instance.ApplyCoach(tID, 0);
            for (int i = 0; i < lst.Count; ++i)
            {
                Match.xPlayerData pd = lst[i];
                PlayerBase pBase = lst[i].BuildPlayer();
                if (null == pBase)
                    continue;

                // 선호 구단에 대한 보너스
                if (instance.IsPreferTeam(pBase))
                {
                    // 선호 선수
                    if (instance.IsPreferPlayer(pBase, instance.preferEff))
                    {
                        var stat = MyClubHeadCoachStatTBL.GetData(instance.preferEff.addStatID);
                        if (null != stat)
                            SetAddStat(PlayerStatus.HeadCoach, stat.addStat, ref pd);
                    }
                }
                // 비선호 구단에 대한 보너스
                else
                {
                    if (instance.IsPreferPlayer(pBase, instance.dispreferEff))
                    {
                        var stat = MyClubHeadCoachStatTBL.GetData(instance.dispreferEff.addStatID);
                        if (null != stat)
                            SetAddStat(PlayerStatus.HeadCoach, stat.addStat, ref pd);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a uniform patch effect to each in-game player. Every player with a buildable
        /// card gets an Equip entry for each detail stat: the patch stat when IsAdjustEquip
        /// matches, otherwise the values of a freshly built StatUnit. An effectTID below 1, a null
        /// list or a missing effect row does nothing.
        /// </summary>
        public static void OnActiveEquip(int effectTID, ref List<Match.xPlayerData> lst)
        {
            if (effectTID < 1)
                return;

            if (null == lst)
                return;

            MyClubUniformPatchEffectData effect = MyClubUniformPatchEffectTBL.GetData(effectTID);

            if (null == effect)
                return;

            for (int i = 0; i < lst.Count; ++i)
            {                
                Match.xPlayerData pd = lst[i];
                PlayerBase pBase = lst[i].BuildPlayer();
                if (null == pBase)
                    continue;

                StatUnit statUnit = StatUnit.Build();
                StatUnit addStat;

                if (IsAdjustEquip(pBase, effect, out addStat))
                    AddStatUnit(ref statUnit, addStat);

                SetAddStat(PlayerStatus.Equip, statUnit, ref pd);
            }
        }
        
        /// <summary>
        /// Linear search that returns the cardTID of the first entry whose uniqueID matches uID, or
        /// 0 when none does.
        /// </summary>
        public static int GetPlayerTIDByUIDAtInGameData(int uID, List<Match.xPlayerData> lst )
        {
            for (int i =0; i < lst.Count; ++i)
            {
                if (uID == lst[i].uniqueID)
                    return lst[i].cardTID;
            }

            return 0;
        }
        
        /// <summary>
        /// Finds the first effect entry whose lineup define row accepts the player and whose stat
        /// row exists, and returns that stat through addStat. Later matching entries are ignored,
        /// so a player gets at most one patch stat, and addStat is null whenever false is returned.
        /// </summary>
        public static bool IsAdjustEquip(PlayerBase pBase, MyClubUniformPatchEffectData data, out StatUnit addStat)
        {
            addStat = null;
            if (null == pBase || null == data)
                return false;

            for (int i = 0; i < data.effects.Length; i++)
            {
                MyClubLineupDefineData define = MyClubLineupDefineTBL.GetData(data.effects[i].targetTID);
                if (null == define)
                    continue;

                if (define.IsAdjust(pBase))
                {
                    MyClubUniformPatchStatData stat = MyClubUniformPatchStatTBL.GetData(data.effects[i].addStatTID);
                    if (null == stat)
                        continue;

                    addStat = stat.addStat;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the same matched stat directly to the PlayerBase's Equip slot and logs the
        /// player's name on success; OnActiveEquip instead writes to in-game data.
        /// </summary>
        public static bool AdjustEquip(PlayerBase pBase, MyClubUniformPatchEffectData data)
        {
            StatUnit addStat;
            if (IsAdjustEquip(pBase, data, out addStat))
            {
                pBase.MyClubAddStat(PlayerStatus.Equip, addStat);
                Debug.LogFormat("[MyClub] TeamOption Equip Buff Success! name : {0}", pBase.name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds addStat into total stat by stat, stopping at whichever ends first,
        /// PlayerDetailStat.Max or addStat's array.
        /// </summary>
        public static void AddStatUnit(ref StatUnit total, StatUnit addStat)
        {
            for (int i = 0; i < (int)PlayerDetailStat.Max; i++)
            {
                if (addStat.detailStats.Length <= i)
                    break;

                total.Add((PlayerDetailStat)i, addStat.detailStats[i]);
            }
        }

        /// <summary>
        /// 스킬에서 얻을 수 있는 SubStat을 가져옵니다.
        /// </summary>
        /// <param name="attributeTID"></param>
        /// <param name="stat"></param>
        public static bool GetAttributeStat(int attributeTID, ref StatUnit stat)
        {
            // stat is created when null even if the method then returns false, so the caller
            // always gets a StatUnit back.
            if (null == stat)
                stat = StatUnit.Build();

            if (attributeTID <= 0)
                return false;

            MyClubPlayerSkillListData data = MyClubPlayerSkillListTBL.GetData(attributeTID);

            if (null == data)
                return false;

            for (int i = 0; i < data.addStat.Length; i++)
            {
                MyClubPlayerSkillListData.AddStat stats = data.addStat[i];

                if (null == stats)
                    continue;

                if (null == stats.addStatData)
                    continue;

                // Entries with a negative stat type or value are skipped, so only non-negative
                // bonuses are collected; true is returned even when every entry was skipped.
                if (stats.addStatData.statType < 0)
                    continue;

                if (stats.addStatData.statValue < 0)
                    continue;

                stat.Add(stats.addStatData.statType, stats.addStatData.statValue);
            }

            return true;
        }

        /// <summary>
        /// Writes every detail stat of addStat into the data's added-stat slot for type, index by
        /// index. OnActiveAttribute, OnActiveHeadCoach and OnActiveEquip all apply their bonuses
        /// through this path.
        /// </summary>
        private static void SetAddStat(PlayerStatus type, StatUnit addStat, ref Match.xPlayerData data)
        {
            for (int i = 0; i < addStat.detailStats.Length; i++)
                data.AddAddStat((int)type, i, addStat.detailStats[i]);
        }
        #endregion // ApplyOfMyClubData
        #region Transcendence

        ///////////////////////////////////////////////////////
        #region Calculation
        public static int GetUseTP(PlayerBase pBase)
        {
            // TP needed to fill the rest of the current training bar: maxExp × (1 − expRate),
            // rounded with ties to even. With maxExp 1000 and expRate 0.25 that is 750; a full bar
            // or a non-positive maxExp gives 0.
            if (null == pBase || null == pBase.myClubInfo)
                return 0;

            int maxExp = pBase.myClubInfo.training.maxExp;
            double expRate = (double)1.0f - pBase.myClubInfo.training.expRate;
            double result = (0 >= maxExp || 0 >= expRate) ? 0 : System.Math.Round(maxExp * expRate);

            return (int)result;
        }

        /// <summary>
        /// Card kinds with no promote define row are treated as upgradeable; otherwise the row's
        /// isAbleUpgrade decides.
        /// </summary>
        public static bool IsAbleUpgradeKind(int cardKindTID)
        {
            MyClubPlayerPromteDefineData data = MyClubPlayerPromteDefineTBL.GetData(cardKindTID);

            if (null == data)
                return true;

            return data.isAbleUpgrade;
        }

        /// <summary>
        /// A card qualifies only if its class is in lstClass and its kind is in lstKind; both lists
        /// come from GetUpgradeClassTIDs.
        /// </summary>
        public static bool IsAbleUpgrade(PlayerData pd, List<int> lstClass, List<int> lstKind)
        {
            bool isClass = false;
            for (int i = 0; i < lstClass.Count; i++)
            {
                if (pd.cardClassTID == lstClass[i])
                {
                    isClass = true;
                }
            }

            if (!isClass)
                return false;

            for (int i = 0; i < lstKind.Count; i++)
            {
                if (pd.cardKindTID == lstKind[i])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the class TIDs and the obtainable grow kinds from the UPGRADE promote rows.
        /// Duplicates are dropped only when consecutive, so repeated classes collapse as long as
        /// the rows are grouped by class. A repeat after other values is added again, which the
        /// membership tests in IsAbleUpgrade tolerate.
        /// </summary>
        public static void GetUpgradeClassTIDs(out List<int> lstClass, out List<int> lstKind)
        {
            lstClass = new List<int>();
            lstKind = new List<int>();

            List<MyClubPromoteData> listPromote = MyClubPromoteTBL.GetListByType((int)UpgradeType.UPGRADE);
            if (null == listPromote)
                return;

            int classTIDBuff = 0;
            int kindTIDBuff = 0;
            for (int i = 0; i < listPromote.Count; i++)
            {
                if (classTIDBuff != listPromote[i].classTID)
                {
                    classTIDBuff = listPromote[i].classTID;
                    lstClass.Add(listPromote[i].classTID);
                }

                // Kinds count only with a positive getProb, and the buffer keeps the last added
                // kind across skipped rows. Rows (kind 10, prob 5), (kind 11, prob 0), (kind 10,
                // prob 5) give [10] only.
                if (kindTIDBuff != listPromote[i].growCardKindTID)
                {
                    if (0 < listPromote[i].getProb)
                    {
                        kindTIDBuff = listPromote[i].growCardKindTID;
                        lstKind.Add(kindTIDBuff);
                    }
                }
            }
        }

        /// <summary>
        /// Groups the upgradeable versions of a card by card class. All cards sharing the player's
        /// playerTID and year are scanned. basicPb is built from the first one whose kind passes
        /// IsAbleUpgradeKind. Every one passing IsAbleUpgrade is built and placed under its
        /// cardClassTID in scan order. With no matching player data the method returns null and
        /// basicPb stays null.
        /// </summary>
        public static Dictionary<int, List<PlayerBase>> GetCardTree(PlayerBase pBase, List<int> lstClass, List<int> lstKind, out PlayerBase basicPb)
        {
            basicPb = null;

            //TBL_PLAYER 에서 playerTID, year이 같은것을 찾는다.
            List<PlayerData> listPlayerData = PlayerTBL.FindUniqueTIDAndYear(pBase.playerTID, pBase.year);
            List<PlayerBase> listPlayerBase = new List<PlayerBase>();

            if (null == listPlayerData)
                return null;

            for (int i = 0; i < listPlayerData.Count; i++)
            {
                if (IsAbleUpgradeKind(listPlayerData[i].cardKindTID))
                {
                    basicPb = PlayerFactory.BuildNewCard(listPlayerData[i].cardTID);
                    break;
                }
            }

            for (int i = 0; i < listPlayerData.Count; i++)
            {
                //진화가능한 타입인지 체크
                if (!IsAbleUpgrade(listPlayerData[i], lstClass, lstKind))
                    continue;

                PlayerBase cPBase = PlayerFactory.BuildNewCard(listPlayerData[i].cardTID);
                if (null == cPBase)
                    continue;

                listPlayerBase.Add(cPBase);
            }

            Dictionary<int, List<PlayerBase>> nDicPlayer = new Dictionary<int, List<PlayerBase>>();
            for (int i = 0; i < listPlayerBase.Count; i++)
            {

                List<PlayerBase> lstPlayer = null;
                if (!nDicPlayer.TryGetValue(listPlayerBase[i].cardClassTID, out lstPlayer))
                {
                    lstPlayer = new List<PlayerBase>();
                    nDicPlayer.Add(listPlayerBase[i].cardClassTID, lstPlayer);
                }


                lstPlayer.Add(listPlayerBase[i]);
            }

            return nDicPlayer;
        }

        /// <summary>
        /// Fills each label with the user name at the same index; labels past the end of the
        /// ranking list show placeholder string 930368. With three labels and one entry, label 0
        /// shows the name and labels 1 and 2 the placeholder. A null list leaves the labels as they
        /// are.
        /// </summary>
        public static void SetRankingTexts(UILabel[] uILabels, List<MyClubBriefVersusInfo.RankInfo> lstRankinfos)
        {
            if (null == lstRankinfos)
                return;

            for (int i = 0; i < uILabels.Length; i++)
            {
                if (lstRankinfos.Count - 1 >= i)
                {
                    UIUtil.SetText(uILabels[i], lstRankinfos[i].userName);
                }
                else
                {
                    UIUtil.SetText(uILabels[i], Manage.Utility.GetString(930368));
                }
            }
        }

        /// <summary>
        /// Formats wins over total games with three decimals: 7 wins and 3 losses give "0.700", and
        /// no games give "0.000" with no division. float.ToString uses the current culture, so the
        /// decimal separator follows it.
        /// </summary>
        public static string GetWinRateString(int winCount, int loseCount)
        {
            int totalC = winCount + loseCount;
            float calc = (0 >= totalC) ? 0 : (float)winCount / (float)totalC;

            return calc.ToString("0.000");
        }
        #endregion // Calculation
        #endregion // Transcendence
    }
}
