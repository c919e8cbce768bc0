/*
 * Handles the season-mode network exchanges: each request method locks its protocol type, shows
 * the waiting UI and sends a packet, and the matching receive handler unlocks that type, hides the
 * UI, parses a Result header and reads the rest of the payload only when that header is OK. Season
 * records feed team and player totals into the season manager's teams, and round updates push
 * scores into the pennant race schedule. Match start and match continue build a DataLoader and a
 * GameLoader from packet fields plus local tables, apply head coach and equipment effects, and
 * hand both to the schedule's match data manager. Every helper consumes the same reader, so reads
 * must follow the server's write order exactly or every later field is misread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using MyClub;
using LeagueSeason;
using Match;
using Manage;
using Team = LeagueSeason.Team;

namespace Net
{
    #region 시즌 기록
    public static partial class GProtocol
    {
        /// <summary>
        /// Loads the whole season record payload in four blocks: user team totals, other teams'
        /// pitching totals, other teams' batting totals, then per-player pitching and batting
        /// records. Any early return leaves the load state at Failed.
        /// </summary>
        public static Result OnRecv_A_SEASON_INFO_RECORD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_RECORD);
            WaitingUI.Active(false);
            {
                // The load state is set to Failed before parsing begins, and only a payload parsed
                // to the end moves it on to Schedule, so every error return below leaves it at
                // Failed.
                seasonMgr.OnLoadState(SeasonLoadState.Failed);
                Result result = new Result(reader);
                if (result.isOK)
                {
                    var teamMgr = seasonMgr.teamMgr;
                    // 유저 팀 기록 설정
                    {
                        // The first three ints are wins, losses and draws, in that order.
                        var rec = new OtherRecord();
                        rec.winCount = reader.ReadInt32();
                        rec.loseCount = reader.ReadInt32();
                        rec.drawCount = reader.ReadInt32();
                        seasonMgr.userTeam.SetTotalSeasonResult(rec);
                        TeamTotalRecord record = new TeamTotalRecord(seasonMgr.userTeamTID, seasonMgr.userTeamTID);
                        // The user's pitching block is a fixed 18 ints, and each one is stored
                        // under the PitcherRecord.Type cast from its index.
                        for (int i = 0; i < 18; ++i)
                        {
                            int v = reader.ReadInt32();
                            if (i < 18)
                                record.pitcherRecords.SetRecord((PitcherRecord.Type)i, v);

                        }
                        // The batting block is also 18 ints on the wire, but only indexes 0 to 14
                        // are stored; the last three are read only to keep the reader aligned with
                        // the next block.
                        for (int i = 0; i < 18; ++i)
                        {
                            int v = reader.ReadInt32();
                            if (i < 15)
                                record.batterRecords.SetRecord((BatterRecord.Type)i, v);
                        }
                        seasonMgr.userTeam.SetTotalSeasonRecord(record);
                    }
                    // 타팀 기록 설정
                    {
                        // The team count is a single byte, so at most 255 entries; each entry is a
                        // team id followed by 18 pitching ints.
                        int count = reader.ReadByte();
                        for (int i = 0; i < count; ++i)
                        {
                            int teamTID = reader.ReadInt32();
                            Team actor = teamMgr.FindTeam(teamTID);
                            // A team unknown to the team manager is skipped, but its 18 values
                            // must still be consumed or the next team id would be read from the
                            // middle of this entry.
                            if (actor == null)
                            {
                                for (int r = 0; r < 18; ++r)
                                    reader.ReadInt32();
                                continue;
                            }
                            // Values are written into the team's existing total record object; a
                            // team that has none aborts the whole load with code 1002 and leaves
                            // the remaining bytes unread.
                            TeamTotalRecord record = actor.recordInfo.totalRecord;
                            if (record == null)
                                return new Result((ushort)0, (ushort)1002);

                            for (int r = 0; r < 18; ++r)
                            {
                                int v = reader.ReadInt32();
                                if (r < 18)
                                    record.pitcherRecords.SetRecord((PitcherRecord.Type)r, v);
                            }
                        }
                        // The second team block has the same layout but carries batting values: a
                        // missing total record aborts with 1004, and only the first 15 of each 18
                        // values are stored.
                        count = reader.ReadByte();
                        for (int i = 0; i < count; ++i)
                        {
                            int teamTID = reader.ReadInt32();
                            Team actor = teamMgr.FindTeam(teamTID);
                            if (actor == null)
                            {
                                for (int r = 0; r < 18; ++r)
                                    reader.ReadInt32();
                                continue;
                            }
                            TeamTotalRecord record = actor.recordInfo.totalRecord;
                            if (record == null)
                                return new Result((ushort)0, (ushort)1004);

                            for (int r = 0; r < 18; ++r)
                            {
                                int v = reader.ReadInt32();
                                if (r < 15)
                                    record.batterRecords.SetRecord((BatterRecord.Type)r, v);
                            }
                        }
                    }
                    // 플레이어
                    {               //투수
                        // Player pitching entries are a player id followed by 18 Int16 values,
                        // which are narrower than the Int32 team totals above.
                        int count = reader.ReadByte();
                        for (int i = 0; i < count; ++i)
                        {
                            PitcherRecord record;
                            int playerTID = reader.ReadInt32();
                            Team team = null;
                            // The lookup also reports the owning team. No team means the entry is
                            // skipped after consuming its 18 values, but a team found without a
                            // player aborts with 1006.
                            PlayerBase player = seasonMgr.teamMgr.FindPlayerInTeam(playerTID, out team);
                            if (team == null)
                            {
                                for (int r = 0; r < 18; ++r)
                                    reader.ReadInt16();
                                continue;
                            }
                            if (player == null)
                                return new Result((ushort)0, (ushort)1006);
                            // Each entry gets a fresh record seeded with the card ids, team id and
                            // main position before the values are filled in. It is then passed to
                            // the team's InsertPitcherRecord with true.
                            record = new PitcherRecord(player.cardUID, player.cardTID, team.teamTID);
                            record.SetBaseInfo((int)player.mainPosition);

                            for (int r = 0; r < 18; ++r)
                            {
                                int v = reader.ReadInt16();
                                if (r < 18)
                                    record.SetRecord((PitcherRecord.Type)r, v);
                            }
                            team.recordInfo.InsertPitcherRecord(record, true);
                        }
                    }
                    {               //타자
                        // The batter block mirrors the pitcher block: 18 Int16 values per entry
                        // with only the first 15 stored, and 1008 when a team is found but its
                        // player is not.
                        int count = reader.ReadByte();
                        for (int i = 0; i < count; ++i)
                        {
                            BatterRecord record;
                            int cardTID = reader.ReadInt32();
                            Team team = null;
                            PlayerBase player = seasonMgr.teamMgr.FindPlayerInTeam(cardTID, out team);
                            if (team == null)
                            {
                                for (int r = 0; r < 18; ++r)
                                    reader.ReadInt16();
                                continue;
                            }
                            if (player == null)
                                return new Result((ushort)0, (ushort)1008);
                            record = new BatterRecord(player.cardUID, player.cardTID, team.teamTID);
                            record.SetBaseInfo((int)player.mainPosition);

                            for (int r = 0; r < 18; ++r)
                            {
                                int v = reader.ReadInt16();
                                if (r < 15)
                                    record.SetRecord((BatterRecord.Type)r, v);
                            }
                            team.recordInfo.InsertBatterRecord(record, true);
                        }
                    }
                    // Reached only after every block has been parsed, so Schedule marks a complete
                    // record load.
                    seasonMgr.OnLoadState(SeasonLoadState.Schedule);
                }
                return result;
            }
        }
    }
    #endregion

    #region 일정 갱신
    public static partial class GProtocol
    {
        /// <summary>
        /// Requests the round results; the packet has no body beyond the protocol type, and the
        /// Lock result is not checked here.
        /// </summary>
        public static Result OnSend_R_SEASON_INFO_ROUND()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_ROUND);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_ROUND, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }

        /// <summary>
        /// Applies round results to the pennant race schedule. The schedule and pennant race must
        /// both report isValid, otherwise 1001 is returned before any entry is read.
        /// </summary>
        public static Result OnRecv_A_SEASON_INFO_ROUND(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_ROUND);
            WaitingUI.Active(false);
            {
                Result result = new Result(reader);
                if (result.isOK)
                {
                    var pennantRace = seasonMgr.scheduleMgr.pennantRace;
                    if (seasonMgr.scheduleMgr.isValid == false || seasonMgr.scheduleMgr.pennantRace.isValid == false)
                        return new Result((ushort)0, (ushort)1001);
                    {
                        // Each entry is a fixed 21 bytes (byte, Int32, Int32, Int16, Int16, Int32,
                        // Int32), so a count of 3 consumes 63 bytes after the count.
                        short count = reader.ReadInt16();
                        for (int i = 0; i < count; ++i)
                        {
                            int seriestype = reader.ReadByte();
                            int questRound = reader.ReadInt32();
                            int homeTeamID = reader.ReadInt32();
                            short awayTeamScore = reader.ReadInt16();
                            short homeTeamScore = reader.ReadInt16();
                            int scoreEx = reader.ReadInt32();
                            int scoreTypeEx = reader.ReadInt32();
                            // Matches are looked up by series type, round and home team. An entry
                            // with no match is still fully read, so skipping it keeps the reader
                            // aligned.
                            var matchInfo = pennantRace.matchSchedule.Find(seriestype, questRound, homeTeamID);
                            if (matchInfo != null)
                            {
                                matchInfo.Result(awayTeamScore, homeTeamScore);
                                matchInfo.ResultEx(scoreEx, scoreTypeEx);
                            }
                        }
                    }
                }
                return result;
            }
        }
    }
    #endregion

    #region 시즌 생성
    public static partial class GProtocol
    {
        /// <summary>
        /// Sends the creation request: a leading byte that is always 0, then the level, then the
        /// user's chosen team id.
        /// </summary>
        public static Result OnSend_R_SEASON_START(byte level, int userTeamTID)
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_START);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((Byte)0); //select
            writer.Serialize(level);
            writer.Serialize(userTeamTID);
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }

        /// <summary>
        /// On success the season is marked NowCreate and loading restarts at BaseInfo; stamina use
        /// and fatigue are then zeroed for each player on the club roster.
        /// </summary>
        public static Result OnRecv_A_SEASON_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_START);
            WaitingUI.Active(false);
            {
                Result result = new Result(reader);
                if (result.isOK)
                {
                    seasonMgr.OnCreateState(SeasonCreateState.NowCreate);
                    seasonMgr.OnLoadState(SeasonLoadState.BaseInfo);
                    //피로도 초기화
                    var playerList = myClubMgr.roster.GetPlayers();
                    // A null roster is tolerated and no reset happens.
                    if (playerList != null)
                    {
                        foreach (PlayerBase tply in playerList)
                        {
                            tply.useStamina = 0;
                            tply.fatigue = 0;
                        }
                    }
                }
                return result;
            }
        }
    }
    #endregion

    #region 시즌 삭제
    public static partial class GProtocol
    {
        /// <summary>
        /// Sends a bodiless destroy request; as with the round request, the Lock result is ignored.
        /// </summary>
        public static Result OnSend_R_SEASON_DESTROY()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_DESTROY);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_DESTROY, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }

        /// <summary>
        /// The season manager's data is cleaned up before the state is set to NotCreate, and
        /// nothing changes on a failed result.
        /// </summary>
        public static Result OnRecv_A_SEASON_DESTROY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_DESTROY);
            WaitingUI.Active(false);
            {
                Result result = new Result(reader);
                if (result.isOK)
                {
                    seasonMgr.CleanUp();
                    seasonMgr.OnCreateState(SeasonCreateState.NotCreate);
                }
                return result;
            }
        }
    }
    #endregion

    #region 시즌 게임 시작
    public static partial class GProtocol
    {
        /// <summary>
        /// Unlike the season requests above, this returns Locked without showing the waiting UI
        /// when Packet.Lock refuses the type. The body is the play type byte followed by the item
        /// uid.
        /// </summary>
        public static Result OnSend_R_SEASON_MATCH_START(byte playType, int uniformTID, int itemUID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_START) == false)
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(playType);
            writer.Serialize(itemUID);
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Builds a fresh match from the server's reply: it reads header fields and item state,
        /// fills the DataLoader's game and team data, reads both player lists and staff, adjusts AI
        /// players, builds recent records, and applies staff and equipment effects before handing
        /// everything to the match data manager. Error codes 1001 to 1004 come back before the
        /// loaders are applied.
        /// </summary>
        public static Result OnRecv_A_SEASON_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_START);
            WaitingUI.Active(false);
            {
                Result result = new Result(reader);
                if (result.isOK)
                {
                    var seasonSchedule = seasonMgr.scheduleMgr;
                    var seasonTeam = seasonMgr.teamMgr;
                    var matchDataMgr = seasonSchedule.matchDataMgr;
                    DataLoader gameData = new DataLoader();
                    GameLoader gLoader = new GameLoader();

                    // The header is read in a fixed order: play type byte, user side, a stadium
                    // field, time, then temperature.
                    byte playtype = reader.ReadByte();
                    PlayType playType = LeagueManager.ConvertByteToPlayType(playtype);
                    FieldType userSideType = (FieldType)reader.ReadByte();
                    int stadiumTID = reader.ReadInt32();
                    int timeTID = reader.ReadInt32();
                    byte temperature = reader.ReadByte();

                    // Two item id and equipped player pairs follow, then the uid and remaining
                    // count of an item used to start the match.
                    int u_ItemID_U = reader.ReadInt32();
                    int u_EquipPlayerTID_U = reader.ReadInt32();
                    int u_ItemID_A = reader.ReadInt32();
                    int u_EquipPlayerTID_A = reader.ReadInt32();
                    int u_ItemUID = reader.ReadInt32();
                    int u_ItemCount = reader.ReadInt32();
                    int awayTeamTID = reader.ReadInt32();
                    int homeTeamTID = reader.ReadInt32();
                    // The starter indexes are single bytes, so 0 to 255, and are stored as each
                    // team's starter.
                    int awayPlayerTID = (int)reader.ReadByte();
                    int homePlayerTID = (int)reader.ReadByte();
                    int awayHeadCoachTID = 0, homeHeadCoachTID = 0;

                    // 구매았이템 유효성 파악
                    if (u_ItemUID > 0)
                    {
                        // The local item is consumed once and compared against the server's count.
                        // A missing item with a positive server count gives 1001, and a returned
                        // itemCount that differs from a positive server count gives 1002. For
                        // example, if the server says 2 and the returned item holds 2, the check
                        // passes. A server count of 0 skips both checks.
                        var item = itemMgr.UseItem(u_ItemUID, 1);
                        if (item == null && u_ItemCount > 0)
                            return new Result((ushort)0, (ushort)1001);
                        if (u_ItemCount > 0 && item.itemCount != u_ItemCount)
                            return new Result((ushort)0, (ushort)1002);
                    }
                    // 시즌 시작 셋팅
                    seasonSchedule.ApplyPlayType(playType, playType, PlayStyle.All);
                    // 게임 시작 
                    gameData.gameNo = seasonSchedule.GetMatchNo();
                    // The stadium field read from the packet goes into weatherTID, while
                    // stadiumTID is derived from the home team id below.
                    gameData.weatherTID = stadiumTID;
                    gameData.timeTID = timeTID;
                    gameData.temperature = temperature;
                    gameData.playStyle = seasonSchedule.playStyle;
                    gameData.passInning = seasonSchedule.passInning;
                    gameData.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTeamTID);
                    gameData.isWithDH = true;
                    gameData.isAllStar = false;
                    // Start and end innings come from the play type setting row for the schedule's
                    // play inning; with no row they fall back to 1 and 12.
                    PlayTypeSettingData td = PlayTypeSettingTBL.GetData(seasonSchedule.playInning);
                    gameData.startInning = td == null ? 1 : td.startInning;
                    gameData.endInning = td == null ? 12 : td.endInning;
                    // 사용자 팀 데이터 / 사용자 팀 데이터 / 화이트 팀 데이터
                    if (OnRead_SEASON_MATCH_TEAM(ref gameData.awayTeamData, awayTeamTID, awayPlayerTID, userSideType == FieldType.Away ? true : false, u_ItemID_U) == false)
                        return new Result((ushort)0, (ushort)1001);
                    // Each side is marked as the user team by comparing it with userSideType. An
                    // unknown team id returns 1001 for away or 1002 for home before any player
                    // list is read, leaving the rest of the payload unread.
                    if (OnRead_SEASON_MATCH_TEAM(ref gameData.homeTeamData, homeTeamTID, homePlayerTID, userSideType == FieldType.Home ? true : false, u_ItemID_U) == false)
                        return new Result((ushort)0, (ushort)1002);
                    // 개별 팀 데이터들
                    OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out gameData.awayTeamData.players);
                    // Player lists are read away first, then home, matching the server's order;
                    // the out parameters replace any existing lists.
                    OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out gameData.homeTeamData.players);
                    // 시즌 AI 로스터
                    {
                        // Only the side the user does not control gets the AI lineup and training
                        // stats; a userSideType that is neither Away nor Home adjusts neither
                        // side.
                        if (userSideType == FieldType.Away)
                            OnRead_A_SEASON_MATCH_AI_PLAYER(homeTeamTID, ref gameData.homeTeamData.players);
                        else if (userSideType == FieldType.Home)
                            OnRead_A_SEASON_MATCH_AI_PLAYER(awayTeamTID, ref gameData.awayTeamData.players);
                    }
                    // Head coach ids are read into locals here and applied only after the loader
                    // is set up.
                    OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachTID);
                    OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachTID);
                    // 팀 별 최근 전적
                    OnRead_A_SEASON_RECENT_RECORD(awayTeamTID, ref gameData.awayRecord);
                    // Recent records are built from the local schedule, not from the packet, so
                    // they consume no reader bytes and can sit between packet reads.
                    OnRead_A_SEASON_RECENT_RECORD(homeTeamTID, ref gameData.homeRecord);

                    // A new match begins with the starting and current play types equal and the
                    // inning at the table's start inning.
                    gLoader.playTypeBegin = playType;
                    gLoader.playType = playType;
                    gLoader.playInning = gameData.startInning;

                    // 스탭 효과
                    MyClub.Utility.OnActiveHeadCoach(awayHeadCoachTID, ref gameData.awayTeamData.players);
                    // Head coaches apply to both sides, but equipment applies only to the user's
                    // side. When the user is away, both equipped player ids go to the away list
                    // and the home calls get 0; otherwise it is the reverse.
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? u_EquipPlayerTID_U : 0, ref gameData.awayTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? u_EquipPlayerTID_A : 0, ref gameData.awayTeamData.players);
                    MyClub.Utility.OnActiveHeadCoach(homeHeadCoachTID, ref gameData.homeTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? 0 : u_EquipPlayerTID_U, ref gameData.homeTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? 0 : u_EquipPlayerTID_A, ref gameData.homeTeamData.players);

                    // 매치 데이터 준비 
                    if (gameData.ApplyMatchData(matchDataMgr) == false)
                        return new Result((ushort)0, (ushort)1004);
                    // Match data must be applied before the game loader; if ApplyMatchData fails,
                    // 1004 is returned and the loader is never applied.
                    matchDataMgr.ApplyGameLoader(gLoader);
                    // 연승 누적정보 구성
                    if (MyClub.Utility.BuildUserStreakRecords(matchDataMgr) == false)
                    {
                        // A failed streak build only logs and pauses the editor through
                        // Debug.Break; the returned result stays OK.
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                    // Rank and season record info is built only for non-quick play, for both
                    // sides, and each builder gets the same argument 5.
                    if (matchDataMgr.isQuickPlay == false)
                    {
                        // 기록순위 정보 구성 (투/타 임시 구성)
                        if (MyClub.Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Away, 5) == false || MyClub.Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Home, 5) == false)
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                        // 시즌 개인기록순위 정보 구성
                        if (MyClub.Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Away) == false || MyClub.Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Home) == false)
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Adjusts AI players using the season tables for the current level. Players with a lineup
        /// row get their attribute stats summed into slot 4. Players whose table row is found also
        /// get level-based training stats in slot 3 plus a training count. A null list does
        /// nothing, and players without a lineup row get neither adjustment.
        /// </summary>
        static void OnRead_A_SEASON_MATCH_AI_PLAYER(int teamTID, ref List<xPlayerData> list)
        {
            if (list == null)
                return;
            int level = seasonMgr.scheduleMgr.level;
            for (int i = 0; i < list.Count; ++i)
            {
                // The lineup row is keyed by season level, team and card, so the same card can get
                // different attributes on different teams.
                var aa = SeasonLineupTBL.GetLineup(level, teamTID, list[i].cardTID);
                if (aa == null)
                    continue;
                StatUnit accum = null;
                for (int j = 0; j < aa.attributeTIDs.Length; ++j)
                    MyClub.Utility.GetAttributeStat(aa.attributeTIDs[j], ref accum);
                // All 21 detail stat indexes are written, each cast to PlayerDetailStat to read
                // the accumulated value.
                for (int j = 0; j < 21; ++j)
                    list[i].SetAddStat(4, j, accum.Get((PlayerDetailStat)j));
                PlayerData pr = PlayerTBL.GetData(list[i].cardTID);
                if (pr == null)
                    continue;
                // Pitcher or batter is decided from the player table's main position, which
                // selects the training row.
                bool bPitcher = Manage.Utility.IsPitcherPosition((PlayerPosition)pr.mainposition);
                var tt = SeasonPlayerTrainingTBL.GetTraining(level, bPitcher);
                if (tt == null)
                    continue;
                list[i].trainingCount = tt.trainingCount;
                for (int j = 0; j < 21; ++j)
                    list[i].SetAddStat(3, j, tt.addStats[j]);
            }
        }

        /// <summary>
        /// Rebuilds a team's recent record list from at most the five rounds before the current
        /// round, skipping rounds that are not positive, rounds the team has no match in, and
        /// unfinished matches. If the series schedule is not found, the list is left untouched.
        /// </summary>
        static void OnRead_A_SEASON_RECENT_RECORD(int teamTID, ref List<xTeamRecentRecord> lst)
        {
            MatchSchedule mSchedule = seasonMgr.scheduleMgr.GetMatchSchedule(seasonMgr.scheduleMgr.seriesType, 1);
            if (mSchedule == null)
                return;
            lst.Clear();
            for (int i = 0; i < 5; ++i)
            {
                // With roundNumber 7 this visits rounds 2 to 6; with roundNumber 3 it computes -2,
                // -1, 0, 1 and 2, so only rounds 1 and 2 remain.
                int round = seasonMgr.scheduleMgr.roundNumber - 5 + i;
                if (round <= 0)
                    continue;
                LeagueSeason.MatchInfo info = null;
                if (mSchedule.GetRoundMatch(round, teamTID, out info) == false)
                    continue;
                if (info.isMatchEnd == false)
                    continue;
                // The date is the current time minus one hour per round number, so a higher round
                // gets an earlier timestamp.
                DateTime dt = DateTime.Now;
                dt = dt.AddHours(-round);
                xTeamRecentRecord t = new xTeamRecentRecord();
                int state = 0;
                // The state is from this team's view: 0 for a win, 1 for a loss and 2 for a tie.
                // If the team matches neither side, the state stays 0.
                if (info.awayTeamID == teamTID)
                {
                    if (info.awayTeamScore > info.homeTeamScore)
                        state = 0;
                    else if (info.awayTeamScore < info.homeTeamScore)
                        state = 1;
                    else
                        state = 2;
                }
                else if (info.homeTeamID == teamTID)
                {
                    if (info.awayTeamScore > info.homeTeamScore)
                        state = 1;
                    else if (info.awayTeamScore < info.homeTeamScore)
                        state = 0;
                    else
                        state = 2;
                }
                t.awayTeamTID = info.awayTeamID;
                t.homeTeamTID = info.homeTeamID;
                t.awayScore = info.awayTeamScore;
                t.homeScore = info.homeTeamScore;
                t.state = state;
                // Stored as an OLE Automation date double.
                t.date = dt.ToOADate();
                lst.Add(t);
            }
        }
    }
    #endregion

    #region 시즌 게임
    public static partial class GProtocol
    {
        /// <summary>
        /// Sends a bodiless request to resume a match in progress and refuses with Locked when the
        /// lock is not granted.
        /// </summary>
        public static Result OnSend_R_SEASON_MATCH_CONTINUE()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE) == false)
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Rebuilds a match in progress from a larger payload than match start: it adds pitch
        /// counts, batter indexes, hold conditions, inning and count, inning scores, substitutions,
        /// player records, streaks, runners, pitchers of record, play pattern and game situation.
        /// If the restored game has already ended and the match is not quick play, the result is
        /// applied and the round finished.
        /// </summary>
        public static Result OnRecv_A_SEASON_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE);
            WaitingUI.Active(false);
            {
                Result result = new Result(reader);
                if (result.isOK)
                {
                    var seasonSchedule = seasonMgr.scheduleMgr;
                    var seasonTeam = seasonMgr.teamMgr;
                    var matchDataMgr = seasonSchedule.matchDataMgr;
                    GameLoader gLoader = new GameLoader();
                    DataLoader gameData = new DataLoader();

                    // Any nonzero byte marks an all-star game.
                    bool bAllStar = reader.ReadByte() > 0 ? true : false;
                    PlayType playTypeBegin = LeagueManager.ConvertByteToPlayType(reader.ReadByte());
                    PlayType playType = LeagueManager.ConvertByteToPlayType(reader.ReadByte());
                    int stadiumTID = reader.ReadInt32();
                    int weatherTID = reader.ReadInt32();
                    int timeTID = reader.ReadInt32();
                    byte temperature = reader.ReadByte();

                    FieldType userSideType = (FieldType)reader.ReadByte();
                    int u_ItemID_U = reader.ReadInt32();
                    int u_EquipPlayerTID_U = reader.ReadInt32();
                    int u_ItemID_A = reader.ReadInt32();
                    int u_EquipPlayerTID_A = reader.ReadInt32();
                    int awayTeamTID = reader.ReadInt32();
                    int homeTeamTID = reader.ReadInt32();
                    int awayPitchCount = reader.ReadInt32();
                    int homePitchCount = reader.ReadInt32();

                    // Starter indexes, batter indexes, hold conditions, inning type and number,
                    // and the out, strike and ball counts are each a single byte.
                    int awayPlayerTID = (int)reader.ReadByte();
                    int homePlayerTID = (int)reader.ReadByte();
                    int awayBatterIndex = (int)reader.ReadByte();
                    int homeBatterIndex = (int)reader.ReadByte();
                    int awayHoldCondition = (int)reader.ReadByte();
                    int homeHoldCondition = (int)reader.ReadByte();
                    InningType innType = (InningType)reader.ReadByte();
                    int inningNumber = (int)reader.ReadByte();
                    int out_n = (int)reader.ReadByte();
                    int strike_n = (int)reader.ReadByte();
                    int ball_n = (int)reader.ReadByte();

                    int awayHeadCoachTID = 0, homeHeadCoachTID = 0;

                    /// 시즌모드
                    GameData.OnMatchMode(GameMode.MyClub, GameSubMode.MyClub_Season);

                    // 시즌 시작 셋팅
                    seasonSchedule.ApplyPlayType(playTypeBegin, playType, PlayStyle.All);
                    // 게임 시작 
                    gameData.gameNo = seasonSchedule.GetMatchNo();
                    gameData.weatherTID = weatherTID;
                    gameData.timeTID = timeTID;
                    gameData.temperature = temperature;
                    gameData.playStyle = seasonSchedule.playStyle;
                    gameData.passInning = seasonSchedule.passInning;
                    // Unlike match start, stadium and weather come as separate packet fields and
                    // the stadium is not derived from the home team.
                    gameData.stadiumTID = stadiumTID;
                    gameData.isWithDH = true;
                    gameData.isAllStar = bAllStar;
                    PlayTypeSettingData td = PlayTypeSettingTBL.GetData(seasonSchedule.playInning);
                    gameData.startInning = td == null ? 1 : td.startInning;
                    gameData.endInning = td == null ? 12 : td.endInning;
                    // 사용자 팀 데이터 / 사용자 팀 데이터 / 화이트 팀 데이터
                    if (OnRead_SEASON_MATCH_TEAM(ref gameData.awayTeamData, awayTeamTID, awayPlayerTID, userSideType == FieldType.Away ? true : false, u_ItemID_U) == false)
                        return new Result((ushort)0, (ushort)1001);
                    if (OnRead_SEASON_MATCH_TEAM(ref gameData.homeTeamData, homeTeamTID, homePlayerTID, userSideType == FieldType.Home ? true : false, u_ItemID_U) == false)
                        return new Result((ushort)0, (ushort)1002);
                    // 개별 팀 데이터들
                    OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out gameData.awayTeamData.players);
                    OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out gameData.homeTeamData.players);
                    // 시즌 AI 로스터
                    {
                        if (userSideType == FieldType.Away)
                            OnRead_A_SEASON_MATCH_AI_PLAYER(homeTeamTID, ref gameData.homeTeamData.players);
                        else if (userSideType == FieldType.Home)
                            OnRead_A_SEASON_MATCH_AI_PLAYER(awayTeamTID, ref gameData.awayTeamData.players);
                    }
                    // 일부 데이터
                    OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachTID);
                    OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachTID);
                    // These build from the local schedule and read no packet bytes, so their place
                    // among the reads does not shift the reader.
                    OnRead_A_SEASON_RECENT_RECORD(awayTeamTID, ref gameData.awayRecord);
                    OnRead_A_SEASON_RECENT_RECORD(homeTeamTID, ref gameData.homeRecord);
                    // 저장 전 스코어 수집
                    OnRead_SEASON_INNING_SCORE(reader, ref gLoader);
                    // 선수 교체 내역
                    OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.awayTeamInfo.changeDatas);
                    // Substitution lists are read away then home, after the inning scores.
                    OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.homeTeamInfo.changeDatas);
                    // 플레이어 기록 누적
                    OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.pitcherRecords);
                    // Player records come in the order away pitchers, home pitchers, away batters,
                    // home batters.
                    OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.pitcherRecords);
                    OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.batterRecords);
                    OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.batterRecords);
                    // 연승기록
                    if (gameData.awayTeamData.isUserTeam)
                        OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gLoader.awayTeamInfo.streakRecords);
                    // Streak records are on the wire only for a user-team side, so this depends on
                    // isUserTeam having been set by the team setup above; if neither side is the
                    // user's, nothing is read.
                    if (gameData.homeTeamData.isUserTeam)
                        OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gLoader.homeTeamInfo.streakRecords);
                    // 주자 상황
                    OnRead_SEASON_MATCH_RUNNER(reader, out gLoader.runner_01base);
                    // Runners on first, second and third base are read in that order, each as two
                    // Int32 values.
                    OnRead_SEASON_MATCH_RUNNER(reader, out gLoader.runner_02base);
                    OnRead_SEASON_MATCH_RUNNER(reader, out gLoader.runner_03base);
                    // Win, loss and save pitcher ids follow the runners as three Int32 values.
                    gLoader.winPitcherID = reader.ReadInt32();
                    gLoader.losePitcherID = reader.ReadInt32();
                    gLoader.savePitcherID = reader.ReadInt32();
                    OnRead_A_MATCH_PLAYPATTERN(reader, ref gLoader.userPlayPattern);
                    OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);

                    gLoader.playTypeBegin = playTypeBegin;
                    gLoader.playType = playType;
                    gLoader.playInningType = innType;
                    gLoader.playInning = inningNumber;
                    gLoader.awayTeamInfo.holdCondition = awayHoldCondition;
                    gLoader.homeTeamInfo.holdCondition = homeHoldCondition;
                    gLoader.awayTeamInfo.pitchCount = awayPitchCount;
                    gLoader.homeTeamInfo.pitchCount = homePitchCount;
                    gLoader.awayTeamInfo.batterIndex = awayBatterIndex;
                    gLoader.homeTeamInfo.batterIndex = homeBatterIndex;
                    gLoader.outCount = out_n;
                    gLoader.strikeCount = strike_n;
                    gLoader.ballCount = ball_n;
                    // The loader is flagged as a continuation, and the state above replaces the
                    // fresh-start defaults used by match start.
                    gLoader.isContinue = true;

                    // 스탭 효과
                    MyClub.Utility.OnActiveHeadCoach(awayHeadCoachTID, ref gameData.awayTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? u_EquipPlayerTID_U : 0, ref gameData.awayTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? u_EquipPlayerTID_A : 0, ref gameData.awayTeamData.players);
                    MyClub.Utility.OnActiveHeadCoach(homeHeadCoachTID, ref gameData.homeTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? 0 : u_EquipPlayerTID_U, ref gameData.homeTeamData.players);
                    MyClub.Utility.OnActiveEquip(userSideType == FieldType.Away ? 0 : u_EquipPlayerTID_A, ref gameData.homeTeamData.players);

                    // 매치 데이터 준비 
                    if (gameData.ApplyMatchData(matchDataMgr) == false)
                        return new Result((ushort)0, (ushort)1004);
                    // Applied in the same order as match start: match data first, then the loader.
                    matchDataMgr.ApplyGameLoader(gLoader);

                    // 경기종료정보 구성
                    if (gLoader.IsGameEnd() && seasonSchedule.isQuickPlay == false)
                    {
                        //복사
                        gLoader.homeTeamInfo.players = new List<xPlayerData>(gameData.homeTeamData.players.Count);
                        // The end-of-game step gets new list objects holding the same elements, so
                        // later changes to list membership on one side do not affect the other.
                        foreach (xPlayerData v in gameData.homeTeamData.players)
                            gLoader.homeTeamInfo.players.Add(v);
                        gLoader.awayTeamInfo.players = new List<xPlayerData>(gameData.awayTeamData.players.Count);
                        foreach (xPlayerData v in gameData.awayTeamData.players)
                            gLoader.awayTeamInfo.players.Add(v);

                        // When the result applies, the schedule moves to Finish and a Result with
                        // code 1005 replaces the OK header result, so callers can tell that a
                        // resumed game had already ended. If it does not apply, the OK result is
                        // returned and no rank info is built.
                        if (gLoader.ApplyMatchResult(matchDataMgr) == true)
                        {
                            seasonSchedule.OnMatchState(LeagueSeason.MatchState.Finish);
                            return new Result((ushort)0, (ushort)1005);
                        }
                    }
                    else if (matchDataMgr.isQuickPlay == false)
                    {
                        // 기록순위 정보 구성 (투/타 임시 구성)
                        if (MyClub.Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Away, 5) == false || MyClub.Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Home, 5) == false)
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                        // 시즌 개인기록순위 정보 구성
                        if (MyClub.Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Away) == false || MyClub.Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Home) == false)
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Fills one side's team load data. An unknown team returns false without touching
        /// teamData, and a null teamData is allocated. The user team takes the account id, account
        /// name, emblem and the given uniform; an AI team uses its team id as user id, a fixed
        /// string table entry as name and an AI emblem.
        /// </summary>
        static bool OnRead_SEASON_MATCH_TEAM(ref xTeamLoadData teamData, int teamTID, int starterIDx, bool bUserTeam, int uniformTID)
        {
            var t = seasonMgr.teamMgr.FindTeam(teamTID);
            if (t == null)
                return false;
            if (teamData == null)
                teamData = new xTeamLoadData();
            teamData.userID = bUserTeam == true ? userInfo.accountID : teamTID;
            teamData.teamTID = teamTID;
            teamData.teamName = bUserTeam == true ? userInfo.accountName : Manage.Utility.GetString(932136);
            teamData.isUserTeam = bUserTeam;
            teamData.countryCode = 0;
            teamData.starter = starterIDx;
            teamData.emblemTID = bUserTeam == true ? userInfo.emblemTID : UserEmblemListTBL.GetAITID();
            // An AI side always starts at 0, and a non-positive user uniform also falls back to
            // the team list's uniform; with no table row the uniform stays at that value.
            int bu = bUserTeam == true ? uniformTID : 0;
            if (bu <= 0)
            {
                TeamListData td = TeamListTBL.GetData(teamTID);
                if (td != null)
                    bu = td.teamUniform;
            }
            teamData.teamUniformTID = bu;
            return true;
        }

        /// <summary>
        /// Inning scores are an Int16 count of 4-byte entries (inning byte, type byte, Int16
        /// score). Top goes to away and Bottom goes to home; other types are read and dropped.
        /// Entries are appended to the loader's existing lists.
        /// </summary>
        static void OnRead_SEASON_INNING_SCORE(PacketRead reader, ref GameLoader gLoader)
        {
            int count = (int)reader.ReadInt16();
            for (int i = 0; i < count; ++i)
            {
                int inning = (int)reader.ReadByte();
                int innType = (int)reader.ReadByte();
                int score = (int)reader.ReadInt16();
                switch ((InningType)innType)
                {
                    case InningType.Top:
                        gLoader.awayTeamInfo.inningScore.Add(new xInningScore(inning, score));
                        break;
                    case InningType.Bottom:
                        gLoader.homeTeamInfo.inningScore.Add(new xInningScore(inning, score));
                        break;
                }
            }
        }


        /// <summary>
        /// A runner is two Int32 values, player id then batting order number, and a new xRunnerData
        /// is always produced.
        /// </summary>
        static void OnRead_SEASON_MATCH_RUNNER(PacketRead reader, out xRunnerData data)
        {
            int playerID = reader.ReadInt32();
            int orderNum = reader.ReadInt32();
            data = new xRunnerData(playerID, orderNum);
        }
    }
    #endregion

    #region 선수 교체
    public static partial class GProtocol
    {
        /// <summary>
        /// Delegates to the shared in-game substitution sender, supplying only the season protocol
        /// type.
        /// </summary>
        public static Result OnSend_R_SEASON_INGAME_PLAYER_CHANGE(FieldType fieldType, System.Collections.Generic.List<Match.ChangeData> listData)
        {
            return OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_PLAYER_CHANGE, fieldType, listData);
        }

        /// <summary>
        /// Delegates to the shared substitution reader, keyed by the same season protocol type so
        /// the matching lock is released.
        /// </summary>
        public static Result OnRecv_A_SEASON_INGAME_PLAYER_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_PLAYER_CHANGE, reader);
        }
    }
    #endregion

    #region 이닝 종료
    public static partial class GProtocol
    {
        /// <summary>
        /// Delegates to the shared inning change sender with the season protocol type.
        /// </summary>
        public static Result OnSend_R_SEASON_INGAME_INNING_CHANGE()
        {
            return OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_INNING_CHANGE);
        }

        /// <summary>
        /// Delegates to the shared inning change reader with the season protocol type.
        /// </summary>
        public static Result OnRecv_A_SEASON_INGAME_INNING_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_INNING_CHANGE, reader);
        }
    }
    #endregion

    #region N Packet
    public static partial class GProtocol
    {
        /// <summary>
        /// The N packets below are fire-and-forget notifications routed through shared senders with
        /// season protocol types.
        /// </summary>
        public static Result OnSend_N_SEASON_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_SEASON_INGAME_TURNEND);
        }

        /// <summary>
        /// Tells the server which side's hold condition changed.
        /// </summary>
        public static Result OnSend_N_SEASON_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_SEASON_INGAME_HOLDCONDITION, fieldType);
        }

        public static Result OnSend_N_SEASON_INGAME_PLAYTYPE_CHANGE(PlayType playType)
        {
            // The play type is converted to its byte form with Season.ConvertPlayTypeToByte before
            // sending, while received play types are decoded with
            // LeagueManager.ConvertByteToPlayType.
            return OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE.N_SEASON_INGAME_PLAYTYPE_CHANGE, MyClub.Season.ConvertPlayTypeToByte(playType));
        }

        public static Result OnSend_N_SEASON_INGAME_SKIPPED()
        {
            // The season skip notification uses the protocol type
            // N_SEASON_HIGHLIGHT_INGAME_SKIPPED.
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_SEASON_HIGHLIGHT_INGAME_SKIPPED);
        }
    }
    #endregion

    #region 시즌 게임 종료
    public static partial class GProtocol
    {
        /// <summary>
        /// Reports the results of the other round matches once the round has ended. The
        /// preconditions are checked before locking, so a failure returns 1001 with no lock taken
        /// and no waiting UI shown. This packet uses AES encryption, while the other season
        /// requests use none.
        /// </summary>
        public static Result OnSend_R_SEASON_MATCH_END()
        {
            var seasonSchedule = seasonMgr.scheduleMgr;
            if (seasonSchedule.pennantRace == null
                || seasonSchedule.pennantRace.matchPlaying == null
                || seasonSchedule.pennantRace.matchPlaying.IsRoundEnd() == false)
            {
                Debug.LogError("!!!--ERROR--!!!");
                return new Result((ushort)0, (ushort)1001);
            }
            if (Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_END) == false)
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_END, PACKET_ENCRYPT_TYPE.pET_AES);
            {
                var pennantRace = seasonSchedule.pennantRace;
                var matchPlaying = pennantRace.matchPlaying;
                int mvpPlayerTID = 0;
                // The MVP id is sent only when the MVP's team is the user's; otherwise 0 is
                // written.
                if (matchPlaying.mvpRecord != null && matchPlaying.mvpRecord.teamTID == seasonSchedule.userTeamTID)
                    mvpPlayerTID = matchPlaying.mvpRecord.cardTID;
                writer.Serialize(mvpPlayerTID);
                int userTeamTID = seasonMgr.userTeamTID;
                // The count byte is the number of round matches minus one, so with 5 round matches
                // it announces 4 entries, on the assumption that exactly one match involves the
                // user's team.
                writer.Serialize((byte)(matchPlaying.roundMatches.Count - 1)); //유저팀 제외
                foreach (MatchPlay mPlay in matchPlaying.roundMatches)
                {
                    if (mPlay.matchResult.isValid == false)
                    {
                        Debug.LogError("!!!--ERROR--!!!");
                        break;
                    }
                    // The user's own match is left out; only matches between two other teams are
                    // serialized.
                    if (mPlay.matchInfo.awayTeamID == userTeamTID || mPlay.matchInfo.homeTeamID == userTeamTID)
                        continue;
                    writer.Serialize(mPlay.matchInfo.awayTeamID);
                    writer.Serialize(mPlay.matchInfo.homeTeamID);
                    // Scores are narrowed to ushort, and each entry carries away and home team
                    // ids, both scores and both starter ids.
                    writer.Serialize((ushort)mPlay.matchResult.awayScore);
                    writer.Serialize((ushort)mPlay.matchResult.homeScore);
                    writer.Serialize(mPlay.matchResult.awayStarterTID);
                    writer.Serialize(mPlay.matchResult.homeStarterTID);
                }
            }
            if (writer.SendPacketEx() == false)
                return Result.Failed;
            return Result.OK;
        }
    }
    #endregion
}
