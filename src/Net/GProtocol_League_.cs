/*
 * Client side of the league network protocol. Each OnSend_R_ method locks its protocol type, shows
 * the waiting UI and sends a request. The matching OnRecv_A_ handler unlocks that type, hides the
 * UI, parses the server Result and returns early unless it is OK. Loading a league is a chain of
 * load states held by leagueMgr: the info, team and record handlers each first mark the load as
 * Failed, and only a complete parse moves it on to TeamInfo, Record and then Schedule. Match start
 * and match continue rebuild a DataLoader and GameLoader from the reply and hand them to the
 * schedule's match data manager. Every handler reads fields one after another with no offsets, so
 * one missing or reordered read shifts every field after it.
 */
using System;
using System.Collections.Generic;
using Match;
using LeagueSeason;
using Manage;
using Team = LeagueSeason.Team;
using Utility = Manage.Utility;

namespace Net
{
    public static partial class GProtocol
    {
        #region S_A_LEAGUE_INFO

        /// <summary>
        /// Restores the league's base state. League type, level and user team go into leagueInfo.
        /// The schedule is then started, reset to the received series type and round, and given the
        /// current series win counts.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO);
            WaitingUI.Active(false);
            // Marked Failed before parsing, so any early return below leaves the load in the
            // failed state; only the end of the method moves it on.
            leagueMgr.OnLoadState(League.LoadState.Failed);

            Result result = new Result(reader);
            if (!result.isOK)
                return result;

            // Fields must be read in exact wire order and width, since each read advances the
            // reader; the one-byte matchPlayTID is widened to int.
            byte leagueType = reader.ReadByte();
            byte level = reader.ReadByte();
            byte seriesType = reader.ReadByte();
            int userTeamTID = reader.ReadInt32();
            long leagueSeed = reader.ReadInt64();
            byte round = reader.ReadByte();
            byte series = reader.ReadByte();
            byte match = reader.ReadByte();
            int passInning = reader.ReadInt32();
            int matchPlayTID = reader.ReadByte();
            bool bInMatch = (reader.ReadByte() > 0) == true;
            byte awayWinCount = reader.ReadByte();
            byte homeWinCount = reader.ReadByte();

            var _seriesType = (LeagueSeason.SeriesType)seriesType;
            // A None series type is rejected before leagueInfo or the schedule is touched, so both
            // keep their previous values.
            if (_seriesType == LeagueSeason.SeriesType.None)
            {
                return new Result(ushort.MinValue, 1001);
            }

            var scheduleMgr = leagueMgr.scheduleMgr;
            var teamMgr = leagueMgr.teamMgr;

            // Written before scheduleMgr.Start, which is given leagueTeamTID and leagueLevel read
            // back from leagueInfo rather than the local variables.
            leagueMgr.leagueInfo.SetLeagueType((League.LeagueType)leagueType);
            leagueMgr.leagueInfo.SetLeagueLevel(level);
            leagueMgr.leagueInfo.SetLeagueTeam(userTeamTID);

            // Any nonzero matchPlayTID maps to state value 1 and zero maps to 0; for example, a
            // received 4 gives (MatchState)1.
            var _matchState = (MatchState)(matchPlayTID > 0 ? 1 : 0);

            // The call order is Start, then Reset with series type, round and match state, then
            // Result with the away/home win counts and the in-match flag.
            scheduleMgr.Start(leagueMgr.leagueInfo.leagueTeamTID, leagueMgr.leagueInfo.leagueLevel, false);
            scheduleMgr.Reset(_seriesType, round, _matchState);
            scheduleMgr.Result(awayWinCount, homeWinCount, bInMatch);

            // Both counters are set to 0 on every league info load.
            scheduleMgr.SetHRDerby(0);
            scheduleMgr.SetAllStar(0);

            // A SeasonResult series ends loading at Ending with progress End; any other series
            // moves on to the TeamInfo step with progress Ing.
            if (_seriesType == LeagueSeason.SeriesType.SeasonResult)
            {
                leagueMgr.OnState(ProgressState.End);
                leagueMgr.OnLoadState(League.LoadState.Ending);
            }
            else
            {
                leagueMgr.OnState(ProgressState.Ing);
                leagueMgr.OnLoadState(League.LoadState.TeamInfo);
            }

            return result;
        }

        #endregion

        #region S_A_LEAGUE_INFO_TEAM

        /// <summary>
        /// Requests the team list, records and rosters; nothing beyond the protocol type is
        /// written.
        /// </summary>
        public static Result OnSend_R_LEAGUE_INFO_TEAM()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Rebuilds the teams from the reply. The reply carries four sections in order: team
        /// records, per-card roster entries with league info, lineup placements, and an
        /// accumulation block, each prefixed by its own count.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_INFO_TEAM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM);
            WaitingUI.Active(false);
            leagueMgr.OnLoadState(League.LoadState.Failed);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            var scheduleMgr = leagueMgr.scheduleMgr;
            var teamMgr = leagueMgr.teamMgr;
            var userTeamTID = leagueMgr.userTeamTID;

            // Clear runs before any field is read, so it has already happened even if the team
            // loop later returns an error.
            teamMgr.Clear();

            // The team count is one byte, so a reply holds at most 255 teams.
            byte teamCount = reader.ReadByte();
            for (int i = 0; i < teamCount; i++)
            {
                int teamTID = reader.ReadInt32();
                // Wire order is gb, w, d, l, while ApplyTeamRecord takes wins, losses, draws, so
                // the arguments are passed in a different order from how they were read.
                byte gb = reader.ReadByte();
                byte w = reader.ReadByte();
                byte d = reader.ReadByte();
                byte l = reader.ReadByte();

                // The second argument is true only when this TID equals leagueMgr.userTeamTID; a
                // null build aborts the whole reply with code 1001.
                var team = League.Utility.BuildKBOLeagueTeam(teamTID, teamTID == userTeamTID);
                if (team == null)
                {
                    return new Result(ushort.MinValue, 1001);
                }

                team.rankInfo.ApplyTeamRecord(w, l, d);

                // The game count is derived after the record has been applied to rankInfo, so it
                // sees the new wins, losses and draws.
                team.SetGameCountFromRankInfo();

                var record = new OtherRecord
                {
                    winCount = w,
                    loseCount = l,
                    drawCount = d
                };

                // The same three counts are also stored as the team's total season result.
                team.SetTotalSeasonResult(record);
            }

            // This count is a UInt16, unlike the byte counts around it. An entry whose team TID
            // teamMgr cannot find is read and passed over rather than failing the reply.
            var pitcherInfoCount = reader.ReadUInt16();
            for (int i = 0; i < pitcherInfoCount; i++)
            {
                int teamTID = reader.ReadInt32();
                int cardTID = reader.ReadInt32();
                byte uid = reader.ReadByte();
                byte heal = reader.ReadByte();
                var team = teamMgr.FindTeam(teamTID);
                if (team != null)
                {
                    var playerInfo = team.teamRoster.BuildToStorage(cardTID, cardTID);
                    if (playerInfo != null)
                    {
                        // uid and heal come straight from the packet. The base condition is then
                        // looked up by cardTID in LeaguePlayerinfoTBL and applied through a ref
                        // parameter.
                        playerInfo.leagueInfo = new LeagueInfo(uid, heal);

                        var condition = LeaguePlayerinfoTBL.GetConditionTID(playerInfo.cardTID);
                        Utility.SetPlayerBaseCondition(ref playerInfo, condition);
                    }
                }
            }

            // Placed after the loop above, so each cardTID passed to MoveStorageToLineup has
            // already been built into that team's roster. Unknown team TIDs are passed over.
            var lineupInfoCount = reader.ReadByte();
            for (int i = 0; i < lineupInfoCount; i++)
            {
                int teamTID = reader.ReadInt32();
                int cardTID = reader.ReadInt32();
                byte slotIndex = reader.ReadByte();
                byte position = reader.ReadByte();
                var team = teamMgr.FindTeam(teamTID);
                if (team != null)
                {
                    team.teamRoster.MoveStorageToLineup(cardTID, slotIndex, (PlayerPosition)position);
                }
            }

            // Each accumulation entry is 14 bytes (two bytes, two Int16, two Int32) and is only
            // consumed here. A zero or negative Int16 count means the loop body never runs.
            var accumulateCount = reader.ReadInt16();
            for (int i = 0; i < accumulateCount; i++)
            {
                int userTeamTID2 = reader.ReadByte();
                int accType = reader.ReadByte();
                short userCount = reader.ReadInt16();
                short teamCount2 = reader.ReadInt16();
                int userAccValue = reader.ReadInt32();
                int teamAccValue = reader.ReadInt32();
            }

            // Season team records are initialised only after every team, roster entry and lineup
            // placement is in place.
            scheduleMgr.InitSeasonTeamRecords();

            // Reaching here is the only path that advances the load to the Record step.
            leagueMgr.OnLoadState(League.LoadState.Record);
            return result;
        }

        #endregion

        #region S_A_LEAGUE_INFO_RECORD

        /// <summary>
        /// Requests team and player season records; nothing beyond the protocol type is written.
        /// </summary>
        public static Result OnSend_R_LEAGUE_INFO_RECORD()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Fills season stats in four sections: per-team pitching totals, per-team batting totals,
        /// then per-player pitching and per-player batting records. Each lookup failure returns its
        /// own code from 1001 to 1008 and leaves the load state at Failed.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_INFO_RECORD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD);
            WaitingUI.Active(false);
            leagueMgr.OnLoadState(League.LoadState.Failed);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            var teamMgr = leagueMgr.teamMgr;

            // Each team entry is a 4-byte TID plus 18 Int32 values (76 bytes), stored in order as
            // PitcherRecord.Type 0 to 17.
            byte teamRecordCount = reader.ReadByte();
            for (int i = 0; i < teamRecordCount; i++)
            {
                int teamTID = reader.ReadInt32();
                // Teams are looked up by TID in teamMgr; an unknown TID aborts this and all
                // remaining sections.
                var team = teamMgr.FindTeam(teamTID);
                if (team == null)
                {
                    return new Result(ushort.MinValue, 1001);
                }

                var totalRecord = team.recordInfo.totalRecord;
                if (totalRecord == null)
                {
                    return new Result(ushort.MinValue, 1002);
                }

                for (int recordindex = 0; recordindex < 18; recordindex++)
                {
                    int recordValue = reader.ReadInt32();

                    if (recordindex < 18)
                    {
                        var type = (PitcherRecord.Type)recordindex;
                        totalRecord.pitcherRecords.SetRecord(type, recordValue);
                    }
                }
            }

            byte batterRecordCount = reader.ReadByte();
            for (int i = 0; i < batterRecordCount; i++)
            {
                int teamTID = reader.ReadInt32();
                var team = teamMgr.FindTeam(teamTID);
                if (team == null)
                {
                    return new Result(ushort.MinValue, 1003);
                }

                var totalRecord = team.recordInfo.totalRecord;
                if (totalRecord == null)
                {
                    return new Result(ushort.MinValue, 1004);
                }

                // 18 Int32 values are read per team, but only indexes 0 to 14 are stored as
                // BatterRecord.Type. Indexes 15 to 17 are read only to keep the reader aligned.
                for (int recordindex = 0; recordindex < 18; recordindex++)
                {
                    int recordValue = reader.ReadInt32();

                    if (recordindex < 15)
                    {
                        var type = (BatterRecord.Type)recordindex;
                        totalRecord.batterRecords.SetRecord(type, recordValue);
                    }
                }
            }

            // Player sections carry Int16 values rather than Int32, so each entry is a 4-byte card
            // UID plus 36 bytes.
            var pitcherRecordCount = reader.ReadByte();
            for (int i = 0; i < pitcherRecordCount; i++)
            {
                int cardUID = reader.ReadInt32();

                Team team = null;
                // The card UID is resolved through teamMgr, with the owning team returned through
                // the out parameter. A missing team is checked before a missing player.
                var player = leagueMgr.teamMgr.FindPlayerInTeam(cardUID, out team);
                if (team == null)
                {
                    return new Result(ushort.MinValue, 1005);
                }

                if (player == null)
                {
                    return new Result(ushort.MinValue, 1006);
                }

                // A new record is built from the found player's UID, TID and team, and its base
                // info is set from the player's main position before the 18 values are applied.
                var record = new PitcherRecord(player.cardUID, player.cardTID, team.teamTID);
                record.SetBaseInfo((int)player.mainPosition);

                for (int recordindex = 0; recordindex < 18; recordindex++)
                {
                    int recordValue = reader.ReadInt16();
                    if (recordindex < 18)
                    {
                        var type = (PitcherRecord.Type)recordindex;
                        record.SetRecord(type, recordValue);
                    }
                }

                // Stored through the owning team's recordInfo insert, separate from the
                // totalRecord filled above.
                team.recordInfo.InsertPitcherRecord(record);
            }

            var batterRecordCount2 = reader.ReadByte();
            for (int i = 0; i < batterRecordCount2; i++)
            {
                int cardUID = reader.ReadInt32();

                Team team = null;
                var player = leagueMgr.teamMgr.FindPlayerInTeam(cardUID, out team);
                if (team == null)
                {
                    return new Result(ushort.MinValue, 1007);
                }

                if (player == null)
                {
                    return new Result(ushort.MinValue, 1008);
                }

                var record = new BatterRecord(player.cardUID, player.cardTID, team.teamTID);
                record.SetBaseInfo((int)player.mainPosition);

                // As with the team batting totals, 18 values are read and only the first 15 are
                // stored.
                for (int recordindex = 0; recordindex < 18; recordindex++)
                {
                    int recordValue = reader.ReadInt16();
                    if (recordindex < 15)
                    {
                        var type = (BatterRecord.Type)recordindex;
                        record.SetRecord(type, recordValue);
                    }
                }

                team.recordInfo.InsertBatterRecord(record);
            }

            // Reaching here is the only path that advances the load to the Schedule step.
            leagueMgr.OnLoadState(League.LoadState.Schedule);
            return result;
        }

        #endregion

        #region S_A_LEAGUE_START

        /// <summary>
        /// Sends the league setup in this order: header fields, then team TIDs, then every lineup
        /// player, then every stored player. Lineup and storage lists are gathered during the team
        /// pass, so their totals are known and written as counts before the entries.
        /// </summary>
        public static Result OnSend_R_LEAGUE_START(byte leagueType, byte level, int userTeamTID, TeamManager teamMgr)
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_START);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(leagueType);
            writer.Serialize(level);
            writer.Serialize(userTeamTID);

            int playerCount = 0;
            int storagerCount = 0;
            // Keyed by teamTID; Dictionary.Add throws ArgumentException if two teams share a TID.
            var dicPlayerList = new Dictionary<int, List<PlayerBase>>();
            var dicStorageList = new Dictionary<int, List<PlayerBase>>();

            int teamCount = teamMgr.teamCount;
            // Counts are written as single bytes; the cast keeps only the low 8 bits, so for
            // example 300 entries would be announced as 44.
            writer.Serialize((byte)teamCount);
            for (int i = 0; i < teamCount; i++)
            {
                Team team = teamMgr.GetTeamByIndex(i);
                // A null team returns Failed before anything is sent.
                if (team == null)
                {
                    return Result.Failed;
                }

                int teamTID = team.teamTID;

                var lineupList = team.teamRoster.GetPlayers(RosterType.Lineup);
                var storageList = team.teamRoster.GetPlayers(RosterType.Storage);

                // A null list leaves that team out of the section and adds nothing to its count.
                if (lineupList != null)
                {
                    playerCount += lineupList.Count;
                    dicPlayerList.Add(teamTID, lineupList);
                }

                if (storageList != null)
                {
                    storagerCount += storageList.Count;
                    dicStorageList.Add(teamTID, storageList);
                }

                writer.Serialize(teamTID);
            }

            // player
            writer.Serialize((byte)playerCount);
            int writtenCount = 0;
            // Each lineup entry is team TID, card TID, slot index byte and position byte, 10 bytes
            // in all.
            foreach (var d in dicPlayerList)
            {
                foreach (var player in d.Value)
                {
                    writtenCount++;
                    writer.Serialize(d.Key);
                    writer.Serialize(player.cardTID);
                    writer.Serialize((byte)player.slotIndex);
                    writer.Serialize((byte)player.position);
                }
            }

            // storage
            writer.Serialize((byte)storagerCount);
            writtenCount = 0;
            // Storage entries are just team TID and card TID, 8 bytes each.
            foreach (var d in dicStorageList)
            {
                foreach (var player in d.Value)
                {
                    writtenCount++;
                    writer.Serialize(d.Key);
                    writer.Serialize(player.cardTID);
                }
            }

            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// On success, marks the league-start setting, sets the create state to NowCreate and
        /// begins loading at BaseInfo. Unlike the info handlers, it does not set Failed first, so
        /// an error reply leaves the load state unchanged.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_START);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            GameSetting.UpdateSetting(SettingType.LeagueStart, true);

            leagueMgr.OnCreateState(League.CreateState.NowCreate);
            leagueMgr.OnLoadState(League.LoadState.BaseInfo);
            return result;
        }
        #endregion

        #region S_A_LEAGUE_DESTROY

        /// <summary>
        /// Asks the server to remove the current league; nothing beyond the protocol type is
        /// written.
        /// </summary>
        public static Result OnSend_R_LEAGUE_DESTROY()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_DESTROY);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_DESTROY, PACKET_ENCRYPT_TYPE.pET_NONE);


            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_DESTROY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_DESTROY);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            // Local league data is cleaned up only after the server confirms; the create state
            // then returns to NotCreate.
            leagueMgr.CleanUp();

            leagueMgr.OnCreateState(League.CreateState.NotCreate);
            return result;
        }

        #endregion

        #region S_A_LEAGUE_LINEUP_SWAP

        /// <summary>
        /// Sends a request with no body.
        /// </summary>
        public static Result OnSend_R_LEAGUE_LINEUP_SWAP()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);


            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Only the lock, the waiting UI and the result are handled; the reply body is not read and
        /// no local state changes.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_LINEUP_SWAP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            return result;
        }

        #endregion

        #region S_A_LEAGUE_POSITION_SWAP

        /// <summary>
        /// Sends a request with no body.
        /// </summary>
        public static Result OnSend_R_LEAGUE_POSITION_SWAP()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);


            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// As with the lineup swap reply, only the result is checked.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSITION_SWAP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            return result;
        }

        #endregion

        #region S_A_LEAGUE_HISTORY

        /// <summary>
        /// Sends a request with no body.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HISTORY()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HISTORY);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HISTORY, PACKET_ENCRYPT_TYPE.pET_NONE);


            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Only the result is checked; no history data is read from the reply.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_HISTORY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HISTORY);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            return result;
        }

        #endregion

        #region S_A_LEAGUE_MATCH_BREAK_TIME

        /// <summary>
        /// Sends a request with no body.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_BREAK_TIME()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME, PACKET_ENCRYPT_TYPE.pET_NONE);


            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Only the result is checked; the reply changes no local state.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_BREAK_TIME(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            return result;
        }

        #endregion

        #region S_A_LEAGUE_MATCH_START

        /// <summary>
        /// Starts a league match with the chosen play type, uniform and item. Unlike the earlier
        /// requests, the lock result is checked: if the protocol is already locked, it returns
        /// Locked before showing the waiting UI or sending.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_START(byte playType, int uniformTID, int itemUID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_START) == false)
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(playType);
            writer.Serialize(uniformTID);
            writer.Serialize(itemUID);

            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Builds a new match from the reply. It reads the game header and spends the item the
        /// server reports, then applies the play type to the schedule. It fills a DataLoader with
        /// both teams and their player lists and hands it and a GameLoader to the match data
        /// manager. Streak and player records are built last.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_START);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            var scheduleMgr = leagueMgr.scheduleMgr;
            var teamMgr = leagueMgr.teamMgr;

            var matchDataMgr = scheduleMgr.matchDataMgr;

            DataLoader dataLoader = new DataLoader();
            GameLoader gameLoader = new GameLoader();

            // 게임 정보
            byte byPlayType = reader.ReadByte();
            PlayType playType = LeagueManager.ConvertByteToPlayType(byPlayType);
            FieldType startField = (FieldType)reader.ReadByte();    // play진행할 공격팀
            int weatherTID = reader.ReadInt32();
            int timeTID = reader.ReadInt32();
            byte temperature = reader.ReadByte();
            int uniformTID = reader.ReadInt32();
            int userItemUID = reader.ReadInt32();              // 사용 아이템
            int userItemCount = reader.ReadInt32();
            int awayTeamTID = reader.ReadInt32();                 // 원정팀
            int homeTeamTID = reader.ReadInt32();                 // 홈팀
            // Starter indexes are one byte on the wire and become each team's starter in its load
            // data.
            int awayTeamIdx = reader.ReadByte();
            int homeTeamIdx = reader.ReadByte();

            // 아이템 사용시,
            if (0 < userItemUID)
            {
                // The item is used locally first, then its remaining count must equal the server's
                // count. A null item returns 1001 and a mismatch returns 1002, after the local use
                // has already happened.
                var item = itemMgr.UseItem(userItemUID, 1);
                if (item == null)
                {
                    return new Result(ushort.MinValue, 1001);
                }
                if (item.itemCount != userItemCount)
                {
                    return new Result(ushort.MinValue, 1002);
                }
            }

            // 게임 생성
            scheduleMgr.ApplyPlayType(playType, playType, PlayStyle.All);

            // Match number, play style and pass inning are read from scheduleMgr only after
            // ApplyPlayType, which for a new match receives the same play type as both begin and
            // next type.
            dataLoader.gameNo = scheduleMgr.GetMatchNo();
            dataLoader.weatherTID = weatherTID;
            dataLoader.timeTID = timeTID;
            dataLoader.temperature = temperature;
            dataLoader.playStyle = scheduleMgr.playStyle;
            dataLoader.passInning = scheduleMgr.passInning;
            dataLoader.stadiumTID = Utility.GetStadiumTIDFromTeamTID(homeTeamTID);       // 홈팀 경기장으로 설정
            // A new match always uses the designated hitter and is never an all-star game.
            dataLoader.isWithDH = true;
            dataLoader.isAllStar = false;

            // The inning range comes from PlayTypeSettingTBL for the schedule's play inning; with
            // no row, it defaults to innings 1 through 12.
            var matchModeInfo = PlayTypeSettingTBL.GetData(scheduleMgr.playInning);
            dataLoader.startInning = matchModeInfo == null ? 1 : matchModeInfo.startInning;
            dataLoader.endInning = matchModeInfo == null ? 12 : matchModeInfo.endInning;

            // Only the side matching startField is marked as the user team, which also decides
            // whose account ID and chosen uniform are used. A missing team gives 1001 for away and
            // 1002 for home.
            if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.awayTeamData, awayTeamTID, awayTeamIdx, startField == FieldType.Away ? true : false, uniformTID))
            {
                return new Result(ushort.MinValue, 1001);
            }

            if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.homeTeamData, homeTeamTID, homeTeamIdx, startField == FieldType.Home ? true : false, uniformTID))
            {
                return new Result(ushort.MinValue, 1002);
            }

            // player정보
            OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.awayTeamData.players);
            // Player lists are read away first, then home, in the same order they arrive.
            OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.homeTeamData.players);

            gameLoader.playTypeBegin = playType;
            gameLoader.playType = playType;
            // A new match begins at the table's start inning, with the same play type as both
            // begin and current type.
            gameLoader.playInning = dataLoader.startInning;

            // ApplyMatchData must succeed before the GameLoader is applied; failure returns 1004.
            if (!dataLoader.ApplyMatchData(matchDataMgr))
            {
                return new Result(ushort.MinValue, 1004);
            }

            matchDataMgr.ApplyGameLoader(gameLoader);

            // team streak record
            if (!League.Utility.BuildUserStreakRecords(matchDataMgr))
            {
                // A failed build only logs and calls Debug.Break, which pauses the Unity editor;
                // the handler still returns the server's OK result.
                UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                UnityEngine.Debug.Break();
            }

            // player record : Quick플레이는 안 이어받음
            if (matchDataMgr.isQuickPlay == false)
            {
                // Player records are carried over only for non-quick matches. Away is built first,
                // and home is not attempted if away fails, because of the short-circuit ||.
                if (!League.Utility.BuildLeaguePlayerRecords(matchDataMgr, FieldType.Away) ||
                    !League.Utility.BuildLeaguePlayerRecords(matchDataMgr, FieldType.Home))
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    UnityEngine.Debug.Break();
                }
            }

            return result;
        }

        #endregion

        #region S_A_LEAGUE_MATCH_CONTINUE

        /// <summary>
        /// Asks to resume an unfinished match. Like match start, it returns Locked without sending
        /// when the protocol is already locked.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_CONTINUE()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE) == false)
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);

            return writer.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Restores a match in progress. Teams and the DataLoader are rebuilt as in match start,
        /// then the GameLoader is filled with the saved inning, counts, pitch counts, batting
        /// order, substitutions, records, runners and result state. If the saved game has already
        /// ended, its result is applied at once instead.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == false)
                return result;

            var scheduleMgr = leagueMgr.scheduleMgr;
            var teamMgr = leagueMgr.teamMgr;

            var matchDataMgr = scheduleMgr.matchDataMgr;

            GameLoader gameLoader = new GameLoader();
            DataLoader dataLoader = new DataLoader();

            // 게임 정보
            bool bAllStar = (reader.ReadByte() > 0) == true;
            PlayType playType = LeagueManager.ConvertByteToPlayType(reader.ReadByte());
            PlayType nextPlayType = LeagueManager.ConvertByteToPlayType(reader.ReadByte());
            int stadiumTID = reader.ReadInt32();
            int weatherTID = reader.ReadInt32();
            int timeTID = reader.ReadInt32();
            byte temperature = reader.ReadByte();
            FieldType startField = (FieldType)reader.ReadByte();
            int awayTeamTID = reader.ReadInt32();                 // 원정팀
            int homeTeamTID = reader.ReadInt32();                 // 홈팀
            int awayPitchCount = reader.ReadInt32();
            int homePitchCount = reader.ReadInt32();
            int awayTeamIdx = reader.ReadByte();
            int homeTeamIdx = reader.ReadByte();
            int awayTeamBatIdx = reader.ReadByte();
            int homeTeamBatIdx = reader.ReadByte();
            int awayHoldCondition = reader.ReadByte();
            int homeHoldCondition = reader.ReadByte();
            InningType inningType = (InningType)reader.ReadByte();
            int inning = reader.ReadByte();
            int outCount = reader.ReadByte();
            int strikeCount = reader.ReadByte();
            int ballCount = reader.ReadByte();
            // Kept at 0, so both teams take their uniform from TeamListTBL in
            // OnRead_LEAGUE_MATCH_TEAM.
            int uniformTID = 0;

            // Match mode is set to League before the schedule and loaders are built.
            GameData.OnMatchMode(Match.GameMode.League, Match.GameSubMode.None);

            // 게임 생성
            scheduleMgr.ApplyPlayType(playType, nextPlayType, PlayStyle.All);

            dataLoader.gameNo = scheduleMgr.GetMatchNo();
            dataLoader.weatherTID = weatherTID;
            dataLoader.timeTID = timeTID;
            dataLoader.temperature = temperature;
            dataLoader.playStyle = scheduleMgr.playStyle;
            dataLoader.passInning = scheduleMgr.passInning;
            // Unlike match start, the stadium and all-star flag come from the packet rather than
            // from the home team and a fixed false.
            dataLoader.stadiumTID = stadiumTID;
            dataLoader.isWithDH = true;
            dataLoader.isAllStar = bAllStar;

            var matchModeInfo = PlayTypeSettingTBL.GetData(scheduleMgr.playInning);
            dataLoader.startInning = matchModeInfo == null ? 1 : matchModeInfo.startInning;
            dataLoader.endInning = matchModeInfo == null ? 12 : matchModeInfo.endInning;

            if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.awayTeamData, awayTeamTID, awayTeamIdx, startField == FieldType.Away ? true : false, uniformTID))
            {
                return new Result(ushort.MinValue, 1001);
            }

            if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.homeTeamData, homeTeamTID, homeTeamIdx, startField == FieldType.Home ? true : false, uniformTID))
            {
                return new Result(ushort.MinValue, 1002);
            }

            // player정보
            OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.awayTeamData.players);
            OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.homeTeamData.players);

            // 계속하기 정보
            gameLoader.playTypeBegin = playType;
            // Begin type and current type can differ on resume: play restarts at nextPlayType,
            // while playTypeBegin keeps the original.
            gameLoader.playType = nextPlayType;
            gameLoader.playInningType = inningType;
            gameLoader.playInning = inning;
            gameLoader.awayTeamInfo.holdCondition = awayHoldCondition;
            gameLoader.homeTeamInfo.holdCondition = homeHoldCondition;
            gameLoader.awayTeamInfo.pitchCount = awayPitchCount;
            gameLoader.homeTeamInfo.pitchCount = homePitchCount;
            gameLoader.awayTeamInfo.batterIndex = awayTeamBatIdx;
            gameLoader.homeTeamInfo.batterIndex = homeTeamBatIdx;
            gameLoader.outCount = outCount;
            gameLoader.strikeCount = strikeCount;
            gameLoader.ballCount = ballCount;
            gameLoader.isContinue = true;

            // The variable-length sections follow in fixed order: inning scores, substitution
            // lists, pitcher then batter records (away before home), streak records, runners on
            // first to third, decision pitcher IDs, play pattern and game situation.
            OnRead_LEAGUE_INNING_SCORE(reader, ref gameLoader);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);
            // Streak records are present only for the side marked as user team, which follows
            // startField. Reading one for the other side would misalign everything after it.
            if (dataLoader.awayTeamData.isUserTeam)
                OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gameLoader.awayTeamInfo.streakRecords);
            if (dataLoader.homeTeamData.isUserTeam)
                OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gameLoader.homeTeamInfo.streakRecords);
            OnRead_LEAGUE_MATCH_RUNNER(reader, out gameLoader.runner_01base);
            OnRead_LEAGUE_MATCH_RUNNER(reader, out gameLoader.runner_02base);
            OnRead_LEAGUE_MATCH_RUNNER(reader, out gameLoader.runner_03base);
            // Win, loss and save pitcher IDs are three consecutive Int32 values.
            gameLoader.winPitcherID = reader.ReadInt32();
            gameLoader.losePitcherID = reader.ReadInt32();
            gameLoader.savePitcherID = reader.ReadInt32();
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);
            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

            if (!dataLoader.ApplyMatchData(matchDataMgr))
            {
                return new Result(ushort.MinValue, 1004);
            }

            matchDataMgr.ApplyGameLoader(gameLoader);

            // An ended game outside quick play is finished here instead of resumed; this check
            // reads isQuickPlay from scheduleMgr.
            if (gameLoader.IsGameEnd() && !scheduleMgr.isQuickPlay)
            {
                // Each new list is sized to its source count and holds the same elements as the
                // DataLoader's player list.
                gameLoader.homeTeamInfo.players = new List<xPlayerData>(dataLoader.homeTeamData.players.Count);
                foreach (var data in dataLoader.homeTeamData.players)
                {
                    gameLoader.homeTeamInfo.players.Add(data);
                }

                gameLoader.awayTeamInfo.players = new List<xPlayerData>(dataLoader.awayTeamData.players.Count);
                foreach (var data in dataLoader.awayTeamData.players)
                {
                    gameLoader.awayTeamInfo.players.Add(data);
                }

                // When the result applies, the match state becomes Finish and a Result built from
                // 0 and 1005 is returned in place of the server's result. Otherwise the method
                // falls through and returns the server's result without building player records.
                if (gameLoader.ApplyMatchResult(matchDataMgr))
                {
                    // 정상적으로 Match가 끝났으면 바로 권한 놓기
                    scheduleMgr.OnMatchState(MatchState.Finish);
                    return new Result(ushort.MinValue, 1005);
                }
            }
            else
            {
                // player record : Quick플레이는 안 이어받음
                if (matchDataMgr.isQuickPlay == false)
                {
                    // A game still in progress has its player records carried over the same way as
                    // at match start.
                    if (!League.Utility.BuildLeaguePlayerRecords(matchDataMgr, FieldType.Away) ||
                        !League.Utility.BuildLeaguePlayerRecords(matchDataMgr, FieldType.Home))
                    {
                        UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                        UnityEngine.Debug.Break();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fills one side's load data from teamMgr. It returns false only when the team TID is
        /// unknown, and creates teamData if it is null.
        /// </summary>
        private static bool OnRead_LEAGUE_MATCH_TEAM(ref xTeamLoadData teamData, int teamTID, int starterIDx, bool bUserTeam, int uniformTID)
        {
            Team team;

            team = leagueMgr.teamMgr.FindTeam(teamTID);
            if(team == null)
            {
                return false;
            }

            if (teamData == null)
            {
                teamData = new xTeamLoadData();
            }
            
            // The user side takes the account ID; the other side uses its team TID as its ID.
            teamData.userID = !bUserTeam ? teamTID : userInfo.accountID;
            teamData.teamTID = teamTID;
            teamData.teamName = Utility.GetTeamNameFromTeamTID(teamTID);
            teamData.isUserTeam = bUserTeam;
            teamData.countryCode = 0;
            teamData.starter = starterIDx;
            // The other side always starts from 0, and any value at or below 0 falls back to the
            // team's TeamListTBL uniform. If the table has no row, the value stays as it is; for
            // example, a user side given 0 with no table row keeps 0.
            int uniformTIDInUse = !bUserTeam ? 0 : uniformTID;
            if (uniformTIDInUse <= 0)
            {
                var teamInfo = TeamListTBL.GetData(teamTID);
                uniformTIDInUse = teamInfo != null ? teamInfo.teamUniform : uniformTIDInUse;
            }
            teamData.teamUniformTID = uniformTIDInUse;
            return true;
        }
        /// <summary>
        /// Each score entry is an inning byte, a type byte and an Int16 score. Top goes to the away
        /// team and Bottom to the home team; for example, (3, Top, 2) adds xInningScore(3, 2) to
        /// away. Other types are read and ignored.
        /// </summary>
        private static void OnRead_LEAGUE_INNING_SCORE(PacketRead reader, ref GameLoader gLoader)
        {
            int scoreCount = reader.ReadInt16();

            for (int i = 0; i < scoreCount; ++i)
            {
                int inningNo = reader.ReadByte();
                int inningType = reader.ReadByte();
                int score = reader.ReadInt16();

                switch ((InningType)inningType)
                {
                    case InningType.Top:
                        gLoader.awayTeamInfo.inningScore.Add(new xInningScore(inningNo, score));
                        break;
                    case InningType.Bottom:
                        gLoader.homeTeamInfo.inningScore.Add(new xInningScore(inningNo, score));
                        break;
                }
            }
        }

        /// <summary>
        /// A runner is two Int32 values, TID then UID; a runner object is created whatever the
        /// values are.
        /// </summary>
        private static void OnRead_LEAGUE_MATCH_RUNNER(PacketRead reader, out xRunnerData data)
        {
            int tid = reader.ReadInt32();
            int uid = reader.ReadInt32();

            data = new xRunnerData(tid, uid);
        }

        #endregion

        #region S_A_LEAGUE_INGAME_PLAYER_CHANGE

        /// <summary>
        /// This and the in-game calls below pass the league protocol type to the shared in-game
        /// send and read routines.
        /// </summary>
        public static Result OnSend_R_LEAGUE_INGAME_PLAYER_CHANGE(FieldType fieldType, List<ChangeData> listData)
        {
            return OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_PLAYER_CHANGE, fieldType, listData);
        }

        public static Result OnRecv_A_LEAGUE_INGAME_PLAYER_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_PLAYER_CHANGE, reader);
        }

        #endregion

        #region S_A_LEAGUE_INGAME_INNING_CHANGE

        public static Result OnSend_R_LEAGUE_INGAME_INNING_CHANGE()
        {
            return OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_INNING_CHANGE);
        }

        public static Result OnRecv_A_LEAGUE_INGAME_INNING_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_INNING_CHANGE, reader);
        }

        #endregion

        #region N_LEAGUE_INGAME_TURNEND
        /// <summary>
        /// Turn end is sent as a notification through the shared routine, with no paired receive
        /// handler here.
        /// </summary>
        public static Result OnSend_N_LEAGUE_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_LEAGUE_INGAME_TURNEND);
        }
        #endregion

        #region N_LEAGUE_INGAME_HOLDCONDITION
        /// <summary>
        /// The hold-condition notification carries only the field side.
        /// </summary>
        public static Result OnSend_N_LEAGUE_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_LEAGUE_INGAME_HOLDCONDITION, fieldType);
        }
        #endregion

        #region N_LEAGUE_HIGHLIGHT_INGAME_SKIPPED
        /// <summary>
        /// The highlight-skip notification uses the league highlight protocol type.
        /// </summary>
        public static Result OnSend_N_LEAGUE_INGAME_SKIPPED()
        {
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_LEAGUE_HIGHLIGHT_INGAME_SKIPPED);
        }
        #endregion
    }
}
