/*
 * Builds and parses the client's packets for in-game turn reports, inning changes, match info and
 * sync, daily, growth and achievement missions, hall-of-fame queries and MyClub card data, all as
 * static members of GProtocol. Request and reply methods come in pairs. The send method takes
 * Packet.Lock for its protocol, shows WaitingUI, writes fields into a PacketWriter from
 * netMgr.PacketEx and sends. The reply method releases that same lock, hides WaitingUI, reads a
 * Result, and reads the payload only when that Result is OK. N_ sends skip the lock and the wait
 * UI. Fields are read in sequence, so every field must be read at the server's width and order,
 * even when its value is not kept.
 */
using Match;
using Net;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
    public static partial class GProtocol
    {
        #region [N]GAME IN
        #region [Send]
        /// <summary>
        /// Reports the end of a turn from the shared GameKeeper. It writes the inning fields, two
        /// counted lists, the per-team records, count and base state, decision pitchers, play
        /// pattern, situation and stamina for both teams. It only logs and resets the keeper once
        /// the send succeeds. It takes no lock and shows no wait UI, so nothing waits for a reply.
        /// </summary>
        private static Result OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE protocol)
        {
            // The writer is bound to whatever protocol the caller passes in, so the same layout
            // goes out under that protocol's id.
            PacketWriter writer = netMgr.PacketEx(protocol);
            
            GameKeeper keeper = Match.Instance.gameMgr.gameKeeper;
            // Inning and half type are narrowed to byte and the inning score to Int16. Values
            // outside 0-255 and the Int16 range wrap on the wire.
            writer.Serialize((byte)keeper.playInning);
            writer.Serialize((byte)keeper.playInningType);
            writer.Serialize((Int16)keeper.playInningScore);

            // The runner count is written as zero, so this loop writes nothing and only the count
            // byte goes out. Sending entries would mean raising the count and writing three int32
            // values per entry in card, pitcher, vars order.
            byte byRunnerCount = 0;
            writer.Serialize(byRunnerCount);
            for (int i = 0; i < byRunnerCount; i++)
            {
                int card = 0;
                int pitcher = 0;
                int vars = 0;
                writer.Serialize(card);
                writer.Serialize(pitcher);
                writer.Serialize(vars);
            }

            // Same shape as the runner list: a count byte of zero, and three int32 values per
            // entry when the count is non-zero.
            byte forceOutConditionCount = 0;
            writer.Serialize(forceOutConditionCount);
            for (int i = 0; i < forceOutConditionCount; i++)
            {
                int index = 0;
                int idx = 0;
                int player = 0;
                writer.Serialize(index);
                writer.Serialize(idx);
                writer.Serialize(player);
            }

            //PACKET(일반&하이라이트) - MATCH_PLAYER_RECORD_LIST(AwayTeamInfo-투수-개별기록) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.pitcherRecords);
            //PACKET(일반&하이라이트) - MATCH_PLAYER_RECORD_LIST(HomeTeamInfo-투수-개별기록) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.pitcherRecords);
            //PACKET(일반&하이라이트) - MATCH_PLAYER_RECORD_LIST(AwayTeamInfo-타자-개별기록) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.batterRecords);
            //PACKET(일반&하이라이트) - MATCH_PLAYER_RECORD_LIST(HomeTeamInfo-타자-개별기록) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.batterRecords);
            //PACKET(일반&하이라이트) - MATCH_PLAYER_STREAK_RECORD(연속기록) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_MATCH_PLAYER_STREAK_RECORD(writer, keeper.userTeamData.streakRecords);

            // pitchCount is written at its declared width, with no cast, so that type sets its
            // size on the wire. The batter index and the out, strike and ball counts are narrowed
            // to one byte each.
            writer.Serialize(keeper.pitchCount);
            writer.Serialize((byte)keeper.batterIndex);
            writer.Serialize((byte)keeper.outCount);
            writer.Serialize((byte)keeper.strikeCount);
            writer.Serialize((byte)keeper.ballCount);
            // Bases go out first, second, third, each as a card TID followed by a pitcher TID, six
            // values in all. The reader must take them in this pairing.
            writer.Serialize(keeper.runner_01Base.cardTID);
            writer.Serialize(keeper.runner_01Base.pitcherTID);
            writer.Serialize(keeper.runner_02Base.cardTID);
            writer.Serialize(keeper.runner_02Base.pitcherTID);
            writer.Serialize(keeper.runner_03Base.cardTID);
            writer.Serialize(keeper.runner_03Base.pitcherTID);

            // The win, loss and save pitcher ids follow the bases directly, at their declared
            // widths.
            writer.Serialize(keeper.winPitcherID);
            writer.Serialize(keeper.losePitcherID);
            writer.Serialize(keeper.savePitcherID);

            //PACKET(일반&하이라이트) - USER_PLAYPATTERN(플레이패턴) : USER_GAME_RESULT_INFO_UPDATE
            OnPack_USER_PLAYPATTERN(writer, keeper.gameMgr.isHighlightGame ? null : keeper.userPlayPattern);
            //PACKET(일반&하이라이트) - MATCH_SITUATION(플레이상황)
            OnPack_MATCH_SITUATION(writer, keeper);
            //PACKET(일반&하이라이트) - RosterVariation(calculating) : 상태값/피로도 업데이트
            OnPack_MATCH_PLAYER_STAMINA(writer, keeper.gameMgr.awayTeam);
            OnPack_MATCH_PLAYER_STAMINA(writer, keeper.gameMgr.homeTeam);
            // The three LOG_ calls and Reset run only after a successful send. On failure the
            // keeper keeps this turn's data and Failed is returned.
            if (writer.SendPacketEx())
            {
                keeper.LOG_GameTurnEnd();
                keeper.LOG_GameRecords();
                keeper.LOG_GameSituations();

                // Reset runs after the LOG_ calls, so the logs see the turn's data before Reset
                // touches it.
                keeper.Reset();
                return Result.OK;
            }
            return Result.Failed;
        }
        /// <summary>
        /// Tells the server how many hold-condition uses one side has. It writes the side as a
        /// byte, then that team's holdCondition from gameRecorder as an int.
        /// </summary>
        private static Result OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE protocol, FieldType fieldType)
        {
            PacketWriter writer = netMgr.PacketEx(protocol);

            // Any fieldType other than Away, not just Home, selects the home team's value.
            int holdConditionUsed = fieldType == FieldType.Away ? gameMgr.gameRecorder.awayTeam.holdCondition : gameMgr.gameRecorder.homeTeam.holdCondition;

            writer.Serialize((byte)fieldType);
            writer.Serialize(holdConditionUsed);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Sends a single byte, the new play type, with no lock and no reply handling here.
        /// </summary>
        private static Result OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE protocol, byte playType)
        {
            PacketWriter writer = netMgr.PacketEx(protocol);
            writer.Serialize(playType);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Reports a skipped highlight. It writes twelve away and twelve home inning scores, then
        /// the same counted lists and records as the turn-end packet. It follows with inning
        /// fields, per-team pitch counts and batting orders, count and base state, decisions,
        /// pattern, situation and stamina. On success it logs and resets the keeper like the
        /// turn-end packet. Its field order differs from OnSend_N_INGAME_TURNEND: the inning fields
        /// come after the records here.
        /// </summary>
        private static Result OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE protocol)
        {
            PacketWriter writer = netMgr.PacketEx(protocol);
            GameKeeper keeper = Match.Instance.gameMgr.gameKeeper;
            GameScoreboard gameScore = Match.Instance.gameMgr.gameInfo.gameScore;

            // Always twelve entries, whatever number of innings was played. GetInningScore is
            // 1-based, so i = 0 asks for inning 1 and i = 11 for inning 12. Top is written into
            // the away slots.
            for (int i = 0; i < 12; i++)
            {
                Int16 playAwayScore = (Int16)gameScore.GetInningScore(i + 1, InningType.Top);
                writer.Serialize(playAwayScore);
            }

            // The home block follows all twelve away values, giving 24 Int16 values, or 48 bytes,
            // before the runner count.
            for (int i = 0; i < 12; i++)
            {
                Int16 playHomeScore = (Int16)gameScore.GetInningScore(i + 1, InningType.Bottom);
                writer.Serialize(playHomeScore);
            }

            // Same empty runner list as the turn-end packet: a zero count byte and no entries.
            byte byRunnerCount = 0;
            writer.Serialize(byRunnerCount);
            for (int i = 0; i < byRunnerCount; i++)
            {
                int card = 0;
                int pitcher = 0;
                int vars = 0;
                writer.Serialize(card);
                writer.Serialize(pitcher);
                writer.Serialize(vars);
            }

            // Same empty force-out list: a zero count byte and no entries.
            byte forceOutConditionCount = 0;
            writer.Serialize(forceOutConditionCount);
            for (int i = 0; i < forceOutConditionCount; i++)
            {
                int index = 0;
                int idx = 0;
                int player = 0;
                writer.Serialize(index);
                writer.Serialize(idx);
                writer.Serialize(player);
            }

            // Record blocks go in the same order as the turn-end packet: away pitchers, home
            // pitchers, away batters, home batters, then the user team's streaks.
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.batterRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.batterRecords);
            OnPack_MATCH_PLAYER_STREAK_RECORD(writer, keeper.userTeamData.streakRecords);

            // Here the three inning fields come after the records, while OnSend_N_INGAME_TURNEND
            // sends them first.
            writer.Serialize((byte)keeper.playInning);
            writer.Serialize((byte)keeper.playInningType);
            writer.Serialize((Int16)keeper.playInningScore);

            // Unlike the turn-end packet's single keeper.pitchCount, both teams' current pitchers'
            // counts are sent, away first. Both batting orders follow, narrowed to byte, where the
            // turn-end packet sends one batter index.
            writer.Serialize(gameMgr.awayTeam.pitcher.pitchCount);
            writer.Serialize(gameMgr.homeTeam.pitcher.pitchCount);
            writer.Serialize((byte)gameMgr.awayTeam.curBattingOrder);
            writer.Serialize((byte)gameMgr.homeTeam.curBattingOrder);
            // The out, strike and ball counts go out as one byte each, as in the turn-end packet.
            writer.Serialize((byte)keeper.outCount);
            writer.Serialize((byte)keeper.strikeCount);
            writer.Serialize((byte)keeper.ballCount);
            // Bases go out in the same order and pairing as the turn-end packet: card TID then
            // pitcher TID for first, second and third.
            writer.Serialize(keeper.runner_01Base.cardTID);
            writer.Serialize(keeper.runner_01Base.pitcherTID);
            writer.Serialize(keeper.runner_02Base.cardTID);
            writer.Serialize(keeper.runner_02Base.pitcherTID);
            writer.Serialize(keeper.runner_03Base.cardTID);
            writer.Serialize(keeper.runner_03Base.pitcherTID);

            writer.Serialize(keeper.winPitcherID);
            writer.Serialize(keeper.losePitcherID);
            writer.Serialize(keeper.savePitcherID);

            // For highlight games the play pattern argument is replaced by null. Otherwise the
            // keeper's userPlayPattern is packed.
            OnPack_USER_PLAYPATTERN(writer, keeper.gameMgr.isHighlightGame ? null : keeper.userPlayPattern);
            OnPack_MATCH_SITUATION(writer, keeper);
            OnPack_MATCH_PLAYER_STAMINA(writer, keeper.gameMgr.awayTeam);
            OnPack_MATCH_PLAYER_STAMINA(writer, keeper.gameMgr.homeTeam);

            // As in the turn-end packet, logging and Reset only happen when the send succeeds.
            if (writer.SendPacketEx())
            {
                keeper.LOG_GameTurnEnd();
                keeper.LOG_GameRecords();
                keeper.LOG_GameSituations();

                keeper.Reset();
                return Result.OK;
            }
            return Result.Failed;
        }
        /// <summary>
        /// Asks the server to confirm an inning change. The lock it takes is released by
        /// OnRead_A_INGAME_INNING_CHANGE.
        /// </summary>
        private static Result OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE protocol)
        {
            // If the lock is already held, this returns Locked before the wait UI is shown or a
            // packet is built.
            if (!Packet.Lock(protocol))
                return Result.Locked;

            WaitingUI.Active(true);

            GameKeeper gameKeeper = Match.Instance.gameMgr.gameKeeper;
            PacketWriter writer = netMgr.PacketEx(protocol);
            // The half type is written before the inning, the reverse of the turn-end packet's
            // order. The reply echoes them back in this order.
            writer.Serialize((byte)gameKeeper.playInningType);
            writer.Serialize((byte)gameKeeper.playInning);
            
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }
        #endregion
        #region [Receive]
        /// <summary>
        /// Handles the inning-change reply. It releases the lock, hides the wait UI and unpauses
        /// the inning change before reading the result, so these run on error replies too. On OK it
        /// compares the echoed inning with the keeper and logs on mismatch, but changes nothing.
        /// </summary>
        private static Result OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE unlockProtocol, PacketRead reader)
        {
            Packet.Unlock(unlockProtocol);
            WaitingUI.Active(false);

            // This static call runs before the result is checked, so the inning change resumes
            // even when the server reports an error.
            GameKeeper.UnPauseInningChange();

            // The Result is constructed from the reader, so it consumes the status fields before
            // the payload reads below.
            Result result = new Result(reader);

            if (result.isOK)
            {
                GameKeeper gameKeeper = Match.Instance.gameMgr.gameKeeper;

                // With no keeper, this returns a locally built Result of (0, 1001) in place of the
                // server's one, leaving the two payload bytes unread.
                if (gameKeeper == null)
                    return new Result((ushort)0, (ushort)1001);

                // The bytes come back in the order they were sent: half type first, then inning.
                byte inningType = reader.ReadByte();                    //(0 : 초, 1 : 말)
                byte inning = reader.ReadByte();                        // 현재 회

                // For example, a keeper at inning 3, half 1, and a reply of inning 3, half 0 logs
                // an error. The server's Result is still returned unchanged.
                if (gameKeeper.playInning != inning || (int)gameKeeper.playInningType != inningType)
                    Debug.LogErrorFormat("[INGAME] Protocol Type : {0} error!", unlockProtocol);
            }

            return result;
        }
        #endregion
        #endregion


        /// <summary>
        /// Sends a header-only quit packet at once, with no lock or wait UI.
        /// </summary>
        public static Result OnSend_N_ACCOUNT_INGAME_QUIT()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_ACCOUNT_INGAME_QUIT);

            if (!writer.SendPacketEx())
                return Result.Failed;
            return Result.OK;
        }


        //=========================================================================
        //=                       N_MATCH_GAME_INFO BEGIN                      =
        #region [N_MATCH_GAME_INFO]
        //[Receive]
        public static Result OnRead_MATCH_GAME_INFO(PacketRead reader)
        {
            // Reads the match info block: four ids and mode, then two full team blocks. Everything
            // goes into locals, so this only advances the reader. It returns OK without reading a
            // Result from the stream.
            int gameSEQ = reader.ReadInt32();
            int gameID = reader.ReadInt32();
            int stadiumID = reader.ReadInt32();
            // gameMode takes one byte on the wire even though it is held in an int.
            int gameMode = reader.ReadByte();

            // Each call consumes a whole team block, including its nested lists. The second call
            // must start right where the first ends, so the two cannot be reordered or dropped
            // independently.
            OnRead_MATCH_GAME_TEAMINFO(reader);    //[A_MATCH_GAME_TEAMINFO : Away]
            OnRead_MATCH_GAME_TEAMINFO(reader);    //[A_MATCH_GAME_TEAMINFO : Home]

            return Result.OK;
        }

        /// <summary>
        /// Reads one team block: a fixed header of ids, name, formation, captain and win/loss
        /// counters, then five nested sections through the OnRead_A_ helpers. The sections come in
        /// this order: recent records, player list, staff, batter season records, pitcher season
        /// records. Returns OK unconditionally.
        /// </summary>
        public static Result OnRead_MATCH_GAME_TEAMINFO(PacketRead reader)
        {
            int teamID = reader.ReadInt32();
            string teamName = reader.ReadString();
            int club1TID = reader.ReadInt32();
            int club2TID = reader.ReadInt32();
            int club3TID = reader.ReadInt32();
            int starFormation = reader.ReadInt32();
            int reserveSkillTreeTID1 = reader.ReadInt32();
            int reserveSkillTreeTID2 = reader.ReadInt32();
            byte selectedContinuousTIDIdx = reader.ReadByte();
            byte captainIndex = reader.ReadByte();
            // aggregatePoints is the only 8-byte field in the header. The counters that follow are
            // all int32.
            long aggregatePoints = reader.ReadInt64();
            int userLeaugueRank = reader.ReadInt32();
            int win = reader.ReadInt32();
            int draw = reader.ReadInt32();
            int defeat = reader.ReadInt32();
            int consecutiveDefeat = reader.ReadInt32();
            int consecutiveHit = reader.ReadInt32();
            List<xPlayerData> uniformNumInfo;
            List<xTeamRecentRecord> teamRecentRecordList = new List<xTeamRecentRecord>();
            // subLoader is passed by ref to both season-record reads, so the second read sees what
            // the first put into it.
            GameLoader subLoader = new GameLoader();
            int visibleContinuousCardID = 0;
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref teamRecentRecordList);
            // The player list must be read first, because it produces uniformNumInfo, which both
            // season-record reads take as input.
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out uniformNumInfo);
            OnRead_A_STAFF_MYCLUB(reader, ref visibleContinuousCardID);
            // Batter records (isPitcher false) precede pitcher records on the wire.
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, isPitcher: false, FieldType.Home, uniformNumInfo, ref subLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, isPitcher: true, FieldType.Home, uniformNumInfo, ref subLoader);

            return Result.OK;
        }
        #endregion

        //=========================================================================
        //=                        N_MATCH_GAME_SYNC BEGIN                      =
        #region [N_MATCH_GAME_SYNC]
        //[Receive]
        public static Result OnRead_MATCH_GAME_SYNC(PacketRead reader)
        {
            // Reads a game sync block. The header holds ids, game and stadium types, result and
            // reward bytes, hold conditions, three away/home int pairs and a ranking list. Then
            // come the situation, two player sync lists, four record lists, two change lists,
            // streaks, user team totals and play pattern. Results go into the local gameLoader and
            // recordLoadInfo, which are not returned. It returns OK without reading a Result.
            int gameSEQ = reader.ReadInt32();
            int recordGameSEQ = reader.ReadInt32();
            int userGameSEQ = reader.ReadInt32();
            byte gameType = reader.ReadByte();
            byte stadiumType = reader.ReadByte();
            // stadiumID is read as Int16 here, while OnRead_MATCH_GAME_INFO reads its stadium id
            // as int32.
            short stadiumID = reader.ReadInt16();
            byte weatherTID = reader.ReadByte();
            byte resultType = reader.ReadByte();
            byte linkGamePlay = reader.ReadByte();
            int crcValue = reader.ReadInt32();
            int gameResultVarsInfo = reader.ReadInt32();
            byte awayTeamHoldCondition = reader.ReadByte();
            byte homeTeamHoldCondition = reader.ReadByte();
            byte winningTeamReward = reader.ReadByte();
            byte losingTeamReward = reader.ReadByte();
            // Three iterations of an away int then a home int, 24 bytes in all, interleaved per
            // pair.
            for (int i = 0; i < 3; i++)
            {
                int awayVar = reader.ReadInt32();
                int homeVar = reader.ReadInt32();
            }
            // The count is an Int16. Each entry takes 4 bytes (byte, byte, UInt16), so a count of
            // 2 consumes 2 + 8 = 10 bytes.
            short reachedLeagueRankingListCount = reader.ReadInt16();
            for (int i = 0; i < reachedLeagueRankingListCount; i++)
            {
                byte whatTeamType = reader.ReadByte();//(0 : 어웨이, 1 : 홈)
                byte nonExistentGameResultType = reader.ReadByte();//(1 : 선두타이로(전부승격권), 2 : 승격권, 3 : 입성권, 4 : 입성(승격)권, 5 : 준우승(승격경쟁전), 6 : 우승(승격), 0 : 해당없으면 이 값이옴)
                UInt16 worldRankingValue = reader.ReadUInt16();
            }
            List<xTeamRecentRecord> binaryList = new List<xTeamRecentRecord>();
            GameLoader gameLoader = new GameLoader();
            xTeamLoadInfo recordLoadInfo = new xTeamLoadInfo();
            // The situation block comes first after the header and fills gameLoader.gameSituation
            // through its out parameter.
            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);
            // Two player sync lists are read back to back, each with its own count byte.
            OnRead_A_MATCH_PLAYER_SYNC(reader);
            OnRead_A_MATCH_PLAYER_SYNC(reader);

            // Record lists arrive in the same order the turn packets send them: away pitchers,
            // home pitchers, away batters, home batters.
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);
            // The streak records go into recordLoadInfo rather than gameLoader.
            OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out recordLoadInfo.streakRecords);

            // Three int32 totals for the user team, in the order win, draw, lose, before the play
            // pattern.
            int userTeamWinSum = reader.ReadInt32();
            int userTeamDrawSum = reader.ReadInt32();
            int userTeamLoseSum = reader.ReadInt32();
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);

            return Result.OK;
        }
        /// <summary>
        /// Reads one player sync list: a count byte, then 6 bytes per player (int32 id, byte,
        /// byte). At most 255 players fit. A zero count consumes only the count byte. Values are
        /// read into locals and not stored.
        /// </summary>
        private static void OnRead_A_MATCH_PLAYER_SYNC(PacketRead reader)
        {
            byte playerCount = reader.ReadByte();
            for (int i = 0; i < playerCount; i++)
            {
                int playerID = reader.ReadInt32();
                int gameVariation = reader.ReadByte();//신체적/정신적 상황(0 : 정상, 1 : 부상, 2 : 의욕과다)
                int stamina = reader.ReadByte();//피로도  
            }
        }
        #endregion
        //-                        N_MATCH_GAME_SYNC END                      -
        //=========================================================================

        //=========================================================================
        //=                          R_MISSION_DAILY_RECV BEGIN                            =
        #region [R_MISSION_DAILY_RECV]
        //[Send]
        public static Result OnSend_R_MISSION_DAILY_INFO()
        {
            // Requests the daily mission list. There is no payload, only the protocol header.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_INFO))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_INFO);
            
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads the daily mission list. The lock and wait UI are released before the result is
        /// read. On OK the header goes to dailyMission first, then each mission is added in wire
        /// order.
        /// </summary>
        public static Result OnRecv_A_MISSION_DAILY_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (result.isOK)
            {
                //===============================================================
                //2.7.5(1) version : 미션(일일미션)의 앞 자리 숫자 5추가
                //===============================================================
                int time = reader.ReadInt32() + 5;
                // The start-time byte arrives before the count but is passed after it to
                // SetDailyMissionInfo, so the wire order and the argument order differ.
                byte SetStartTime = reader.ReadByte();
                byte missionCount = reader.ReadByte();

                // Runs before any AddMission and runs even when missionCount is zero.
                Singleton<MissionManager>.Inst.dailyMission.SetDailyMissionInfo(time, missionCount, SetStartTime);

                for (int i = 0; i < missionCount; ++i)
                {
                    // Each entry is 14 bytes: slot byte, mission TID, current and high clear
                    // counts as int32, then a status byte.
                    byte missionSolt = reader.ReadByte();
                    int missionTID = reader.ReadInt32();
                    int curClearCount = reader.ReadInt32();
                    int highClearCount = reader.ReadInt32();
					byte status = reader.ReadByte();
                    // Any status of 1 or more counts as cleared. For example, status 2 gives true
                    // and status 0 gives false.
                    bool isCleared = status < 1 ? false : true;

                    Singleton<MissionManager>.Inst.dailyMission.AddMission(missionSolt, missionTID, curClearCount, highClearCount, isCleared);
                }
            }

            return result;
        }
        #endregion
        //-                         R_MISSION_DAILY_RECV END                      -
        //=========================================================================

        //=========================================================================
        //=                       R_MISSION_DAILY_RECV_REWARD BEGIN             =
        #region [R_MISSION_DAILY_RECV_REWARD]
        //[Send]
        public static Result OnSend_R_MISSION_DAILY_RECV_REWARD(List<int> lst)
        {
            // The lock is released by OnRecv_A_MISSION_DAILY_RECV_REWARD.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD);

            // lst holds slot numbers. The count and each slot are cast to byte, so both must stay
            // within 0-255 for the server to read the same list.
            int MissionCount = lst.Count;
            writer.Serialize((byte)MissionCount);

            for (int i = 0; i < MissionCount; ++i)
                writer.Serialize((byte)lst[i]);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads daily reward results. The out list is created before the result check, so callers
        /// get an empty list on error. On OK it reads the slot numbers and makes one empty reward
        /// entry per slot, reads a step byte, then fills each slot's items. The number of items per
        /// slot comes from the local mission table, not the packet.
        /// </summary>
        public static Result OnRecv_A_MISSION_DAILY_RECV_REWARD(PacketRead reader, out List<DailyMissionRewardTBLData> rewardDataList)
        {
            rewardDataList = new List<DailyMissionRewardTBLData>(); 
            List<int> slotList = new List<int>();

            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (result.isOK)
            {
                // A one-byte slot count, so at most 255 slots.
                int slotCount = reader.ReadByte();
             
                for (int i = 0; i < slotCount; ++i)
                {
                    int slotNumber = reader.ReadByte();
                    slotList.Add(slotNumber);
                    DailyMissionRewardTBLData missionReward = new DailyMissionRewardTBLData();
                    rewardDataList.Add(missionReward);
                }
                
                // This step byte sits between the slot list and the item lists and must be read to
                // reach the items.
                int recvRewardStep = reader.ReadByte();
                for (int i = 0; i < slotCount; ++i)
                {
                    // The item count for slot i is looked up through FindMissionBaseFromSlotNum,
                    // so the client table has to agree with the server. For example, two slots
                    // with rewardCounts 2 and 3 read 5 items of 12 bytes each, 60 bytes.
                    int maxSlotClearCount =  Singleton<MissionManager>.Inst.dailyMission.FindMissionBaseFromSlotNum(slotList[i]).rewardCount;
					for (int j = 0; j < maxSlotClearCount; ++j)
					{
						DailyMissionRewardTBLData.RewardItem rewardItem = new DailyMissionRewardTBLData.RewardItem();

						// Each item is an int32 TID followed by an Int64 count.
						rewardItem.itemTID = reader.ReadInt32();
						rewardItem.itemCount = reader.ReadInt64();
						// Items land in rewardDataList[i], the entry created for slotList[i], so
						// the two lists stay index-aligned.
						rewardDataList[i].rewardItemList.Add(rewardItem);
					}
                }
                
            }
            return result;
        }
        #endregion
        //-                       R_MISSION_DAILY_RECV_REWARD END                      -
        //=========================================================================

        //=========================================================================
        //=                       R_MISSION_DAILY_RESET BEGIN                      =
        #region [R_MISSION_DAILY_RESET]
        //[Send]
        public static Result OnSend_R_MISSION_DAILY_RESET()
        {
            // Locks R_MISSION_DAILY_RECV_RESET, the same protocol the reset reply unlocks.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads the daily reset reply. It reads spend counts, a mission count, current
        /// gold/cash/mileage and a list count. It sets one money balance, then reads the mission
        /// entries.
        /// </summary>
        public static Result OnRecv_A_MISSION_DAILY_RESET(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (result.isOK)
            {
                int useGoldCount = reader.ReadInt32();
                int useCashCount = reader.ReadInt32();
                int useMileageCount = reader.ReadInt32();
                // The loop below runs on getMissionListCount, the later count byte, not on this
                // missionCount.
                byte missionCount = reader.ReadByte();
                long curGold = reader.ReadInt64();
                long curCash = reader.ReadInt64();
                long curMileage = reader.ReadInt64();
                int getMissionListCount = reader.ReadByte();

                // Only one balance is set: gold when useGoldCount is positive, otherwise cash when
                // useCashCount is positive. curMileage is read but not applied here.
                if (useGoldCount > 0)
                {
                    Singleton<UserInfo>.Inst.SetMoney(MoneyType.Gold, curGold);
                }
                else if (useCashCount > 0)
                {
                    Singleton<UserInfo>.Inst.SetMoney(MoneyType.Cash, curCash);
                }

                for (int i = 0; i < getMissionListCount; ++i)
                {
                    // Entries here carry the cleared flag through ReadBoolean, while the daily
                    // info reply uses a status byte. The values are read and not passed on.
                    byte missionSolt = reader.ReadByte();
                    int missionTID = reader.ReadInt32();
                    int curClearCount = reader.ReadInt32();
                    int highClearCount = reader.ReadInt32();
                    bool isCleared = reader.ReadBoolean();
                    byte status = (byte)(isCleared == false ? 0 : 1);
                }
            }
            return result;
        }
        #endregion
        //-                       R_MISSION_DAILY_RESET END                      -
        //=========================================================================

        //=========================================================================
        //=                       E_PROGRESS_MISSION_GROW BEGIN                      =
        #region [E_PROGRESS_MISSION_GROW]
        //[Receive]
        public static Result OnRecv_E_PROGRESS_MISSION_GROW(PacketRead reader, out int seasonTID, out int tID, out bool isReward)
        {
            // Applies a growth-mission progress push. It reads season, mission TID and clear
            // count, and two flag bytes where only exactly 1 is true. It updates missionMgr, then
            // asks whether a reward is available. IsRewardGrowth runs after Setting_Growth, so it
            // sees the updated state. Returns OK without reading a Result.
            seasonTID = reader.ReadInt32();
            tID = reader.ReadInt32();
            int clear = reader.ReadInt32();
            bool useCash = (1 == reader.ReadByte());
            bool isAllClear = (1 == reader.ReadByte());
            missionMgr.Setting_Growth(seasonTID, tID, clear, useCash, isAllClear);
            isReward = missionMgr.IsRewardGrowth(seasonTID, tID);
            
            return Result.OK;
        }
        #endregion
        //-                       E_PROGRESS_MISSION_GROW END                      -
        //=========================================================================

        //=========================================================================
        //=                       R_MISSION_GROW_REWARD BEGIN                      =
        #region [R_MISSION_GROW_REWARD]        
        //[Send]
        public static Result OnSend_R_MISSION_GROW_REWARD(int seasonTID)
        {
            // Sends the season TID. The lock is released by OnRecv_A_MISSION_GROW_REWARD.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_GROW_REWARD))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_GROW_REWARD);
            writer.Serialize(seasonTID);
            
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads a growth reward reply. On OK it updates the mission state, account exp and
        /// gold/cash/mileage. It fills reward with before and after exp and level and the items
        /// granted. reward is created before the result check, so it is never null.
        /// </summary>
        public static Result OnRecv_A_MISSION_GROW_REWARD(PacketRead reader, out MissionGrowReward reward)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_GROW_REWARD);
            WaitingUI.Active(false);
            reward = new MissionGrowReward();
            Result result = new Result(reader);

            if (result.isOK)
            {
                // Sixteen fields in fixed order: four int32, two flag bytes, eight Int64, two
                // int32. All must be read even where not used.
                int processTID = reader.ReadInt32();
                int seasonTID = reader.ReadInt32();
                int missionTID = reader.ReadInt32();
                int clear = reader.ReadInt32();
                bool useCash = (1 == reader.ReadByte());
                bool reward_isComplete = (1 == reader.ReadByte());
                long prev = reader.ReadInt64();
                long curWowPoint = reader.ReadInt64();
                long curNasLimitedPoint = reader.ReadInt64();
                long curAbsLimitedPoint = reader.ReadInt64();
                long curAccountExp = reader.ReadInt64();
                long curGold = reader.ReadInt64();
                long curCash = reader.ReadInt64();
                long curMileage = reader.ReadInt64();
                int rewardCash = reader.ReadInt32();
                int rewardCardCount = reader.ReadInt32();

                // Exp and level are snapshotted before the updates below. startLevel and prevExp
                // report these pre-update values, and endLevel is read again afterwards.
                long accountExp = userInfo.account.accountExp;
                int accountLevel = userInfo.account.accountLevel;

                missionMgr.Setting_Growth(seasonTID, missionTID, clear, useCash, reward_isComplete);
                userInfo.account.accountExp = curAccountExp;
                userInfo.SetMoney(MoneyType.Gold, curGold);
                userInfo.SetMoney(MoneyType.Cash, curCash);
                userInfo.SetMoney(MoneyType.Mileage, curMileage);

                reward.seasonTID = seasonTID;
                // reward.tID takes processTID, the first field, not missionTID.
                reward.tID = processTID;
                // startExp is fixed at 0, and endExp uses the server's prev field.
                reward.startExp = 0;
                reward.endExp = prev;
                reward.prevExp = accountExp;
                reward.startLevel = accountLevel;
                reward.endLevel = userInfo.account.accountLevel;
                // The reward summary is built from the three point totals, rewardCash and
                // rewardCardCount. The gold, cash and mileage totals are applied to the balances
                // above rather than passed here.
                reward.reward = Items.Utility.GetReward(curWowPoint, curNasLimitedPoint, curAbsLimitedPoint, rewardCash, rewardCardCount);
            }

            return result;
        }        
        #endregion
        //-                       R_MISSION_GROW_REWARD END                      -
        //=========================================================================
        
        //=========================================================================
        //=                       R_MISSION_ACHIEVEMENT_RECV BEGIN               =
        #region [R_MISSION_ACHIEVEMENT_RECV]
        //[Send]
        public static Result OnSend_R_MISSION_ACHIEVEMENT_INFO()
        {
            // Requests achievement progress with no payload.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO);
            
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads achievement progress. The list is created before the result check. Each entry is 9
        /// bytes: int32 group, byte reward step, int32 clear count. Up to 255 entries.
        /// </summary>
        public static Result OnRecv_A_MISSION_ACHIEVEMENT_INFO(PacketRead reader, out List<Achievement.ItemPacket> lstItemPacket)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO);
            WaitingUI.Active(false);
            lstItemPacket = new List<Achievement.ItemPacket>();
            Result result = new Result(reader);

            if (result.isOK)
            {
                byte missionCount = reader.ReadByte();

                for (int i = 0; i < missionCount; ++i)
                {
                    Achievement.ItemPacket _itemPacket = new Achievement.ItemPacket();

                    _itemPacket.achievementGroup = reader.ReadInt32();
                    _itemPacket.rewardStep = reader.ReadByte();
                    _itemPacket.clearCount = reader.ReadInt32();
                    
                    lstItemPacket.Add(_itemPacket);
                }
            }

            return result;
        }
        #endregion
        //-                       R_MISSION_ACHIEVEMENT_RECV END                 -
        //=========================================================================

        //=========================================================================
        //=                      R_MISSION_ACHIEVEMENT_REWARD BEGIN              =
        #region [R_MISSION_ACHIEVEMENT_REWARD]        
        //[Send]
        public static Result OnSend_R_MISSION_ACHIEVEMENT_REWARD(Achievement.RewardSerialize serialize)
        {
            // The lock is taken before the argument check below.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD))
                return Result.Locked;

            // A null request or null list returns Failed before the wait UI is shown or a packet
            // is built.
            if (serialize == null || serialize.lstAchievementInfo == null)
                return Result.Failed;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD);

            // A count byte, then per entry the group at its declared width and the step narrowed
            // to byte. More than 255 entries do not fit in the count byte.
            writer.Serialize((byte)serialize.lstAchievementInfo.Count);
            for (int i = 0; i < serialize.lstAchievementInfo.Count; ++i)
            {
                writer.Serialize(serialize.lstAchievementInfo[i].group);
                writer.Serialize((byte)serialize.lstAchievementInfo[i].step);
            }

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Reads claimed achievements and granted items. Both lists are created before the result
        /// check, so they exist even on error. On OK it reads achievements (int32 group, byte step)
        /// followed by rewards (int32 TID, Int64 count).
        /// </summary>
        public static Result OnRecv_A_MISSION_ACHIEVEMENT_REWARD(PacketRead reader, out Achievement.RewardPacket rewardPacket)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD);
            WaitingUI.Active(false);

            rewardPacket = new Achievement.RewardPacket();
            rewardPacket.lstAchievementInfo = new List<Achievement.RewardPacket.AchievementInfo>();
            rewardPacket.lstRewardInfo = new List<Achievement.RewardPacket.RewardInfo>();

            Result result = new Result(reader);

            if (result.isOK)
            {
                byte achievementCount = reader.ReadByte();
                for (int i = 0; i < achievementCount; ++i)
                {
                    Achievement.RewardPacket.AchievementInfo achievementInfo = new Achievement.RewardPacket.AchievementInfo();
                    achievementInfo.group = reader.ReadInt32();
                    achievementInfo.step = reader.ReadByte();

                    rewardPacket.lstAchievementInfo.Add(achievementInfo);
                }

                byte rewardCount = reader.ReadByte();
                for (int i = 0; i < rewardCount; ++i)
                {
                    Achievement.RewardPacket.RewardInfo rewardInfo = new Achievement.RewardPacket.RewardInfo();
                    rewardInfo.rewardItemTID = reader.ReadInt32();
                    // The Int64 count is narrowed to int, so only counts within int range keep
                    // their value.
                    rewardInfo.rewardItemCount = (int)reader.ReadInt64();

                    rewardPacket.lstRewardInfo.Add(rewardInfo);
                }
            }

            return result;
        }
        #endregion
        //-                       R_MISSION_ACHIEVEMENT_REWARD END               -
        //=========================================================================

        //=========================================================================
        //=                          R_MISSION_HOF BEGIN                         =
        #region [R_MISSION_HOF]
        //[Send]
        public static Result OnSend_R_MISSION_HOF(int subCategoryID, Hof.RecordType recordType, int seasonDiff)
        {
            // Sends the sub-category, the record type as int32 and the season offset, in that
            // order.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_HOF))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_HOF);
            writer.Serialize(subCategoryID);
            writer.Serialize((int)recordType);
            writer.Serialize(seasonDiff);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads a hall-of-fame list. itemList is created before the result check. hofItems is
        /// assigned only when the result is OK.
        /// </summary>
        public static Result OnRecv_A_MISSION_HOF(PacketRead reader, out Hof.PacketData.OtherItemList itemList)
        {
            itemList = new Hof.PacketData.OtherItemList();

            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_HOF);
            WaitingUI.Active(false);
            Result result = new Result(reader);

            if (result.isOK)
            {
                // The echoed record type is read first to reach the list, but it is not stored in
                // itemList.
                Hof.RecordType packetRecordType = (Hof.RecordType)reader.ReadInt32();
                //=============================
                // HOF INFO
                //=============================
                itemList.hofItems = new List<HofItem>();
                byte infoCount = reader.ReadByte();

                for (int i = 0; i < infoCount; i++)
                {
                    HofItem hofItem = new HofItem();

                    // Each entry reads int32 id, Int64 exp, three int32 values, then the name
                    // string, in this order.
                    hofItem.accountID = reader.ReadInt32();
                    hofItem.accountExp = reader.ReadInt64();
                    hofItem.emblemTID = reader.ReadInt32();
                    hofItem.achievementGroupTID = reader.ReadInt32();
                    hofItem.record = reader.ReadInt32();
                    hofItem.accountName = reader.ReadString();

                    itemList.hofItems.Add(hofItem);
                }
            }
            return result;
        }
        #endregion
        //-                       R_MISSION_HOF END               -
        //=========================================================================

        //=========================================================================
        //=                          R_MISSION_HOF_MY_INFO BEGIN                         =
        #region [R_MISSION_HOF_MY_INFO]
        //[Send]
        public static Result OnSend_R_MISSION_HOF_MY_INFO(int seasonDiff)
        {
            // Sends only the season offset.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MISSION_HOF_MY_INFO))
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_HOF_MY_INFO);
            writer.Serialize(seasonDiff);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Reads the account's own hall-of-fame figures as two lists of the same shape, each an
        /// int32 TID and an int32 record. The per-season list comes first, then the best-record
        /// list. infoCount is reused for the second count byte.
        /// </summary>
        public static Result OnRecv_A_MISSION_HOF_MY_INFO(PacketRead reader, out Hof.PacketData.MyInfoList myInfoList)
        {
            myInfoList = new Hof.PacketData.MyInfoList();

            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_HOF_MY_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);

            if (result.isOK)
            {
                // 시즌별
                byte infoCount = reader.ReadByte();
                // Entries go into seasonInfos, the first of the two lists on the wire.
                for (int i = 0; i < infoCount; i++)
                {
                    Hof.PacketData.MyInfoList.MyInfo myInfo = new Hof.PacketData.MyInfoList.MyInfo();

                    myInfo.TID = reader.ReadInt32();
                    myInfo.record = reader.ReadInt32();
                    myInfoList.seasonInfos.Add(myInfo);
                }
                // 최고기록
                infoCount = reader.ReadByte();
                // The second list follows directly and fills totalInfos.
                for (int i = 0; i < infoCount; i++)
                {
                    Hof.PacketData.MyInfoList.MyInfo myInfo = new Hof.PacketData.MyInfoList.MyInfo();

                    myInfo.TID = reader.ReadInt32();
                    myInfo.record = reader.ReadInt32();
                    myInfoList.totalInfos.Add(myInfo);
                }
            }
            return result;
        }
        #endregion
        //-                       R_MISSION_HOF_MY_INFO END               -
        //=========================================================================

        //=========================================================================
        //=                          N_MISSION_CONTENTS_ENTER BEGIN               =
        #region [N_MISSION_CONTENTS_ENTER]
        public static Result OnSend_N_MISSION_CONTENTS_ENTER(PROTOCOL_TYPE protocol)
        {
            // Sends a header-only packet for the protocol the caller passes in, with no lock or
            // wait UI.
            PacketWriter writer = netMgr.PacketEx(protocol);
            
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }
        #endregion
        //-                          N_MISSION_CONTENTS_ENTER END               -
        //=========================================================================
        private static void OnConnectResult_MyClub(NetworkResult result)
        {
            // Callback for the MyClub connection. Only on success does it switch the game mode and
            // send the join request. On failure it does nothing.
            if (result.bResult)
            {
                // The mode is set before the join request is sent, using the game number from the
                // versus match data.
                GameData.OnMatchMode(GameMode.MyClub, GameSubMode.MyClub_Versus);
                OnSend_R_USER_JOIN(GetDeviceID(SERVER_TYPE.ASERVER), myClubMgr.versus.matchDataMgr.setInfo.gameNo);
            }
        }

        #region [myclub.card]
        /// <summary>
        /// Reads a card's condition block: int32 stamina, a reason byte and a reset-day byte. pBase
        /// is not modified. The day byte is cast straight to DayOfWeek (0 Sunday to 6 Saturday),
        /// with no range check.
        /// </summary>
        public static void OnRead_MYCLUB_CARD_CONDITION(PacketRead reader, ref PlayerBase pBase)
        {
            int stamina = reader.ReadInt32();                                       //스태미나
                                                                                    //(어떤 경위에서 스태미나를 소모하였는지에 대한 근거 : 이상 발생시 체크 용도로 남겨놓음)
            byte reason = reader.ReadByte();                                        //(피로도가 감소된 이유)
            System.DayOfWeek resetDay = (System.DayOfWeek)reader.ReadByte();        //(리셋이 되어야할 날짜)
        }

        /// <summary>
        /// Reads a player card and adds it to the roster's inventory only when both the card and
        /// the roster are non-null. It returns OK in every case, including a null card.
        /// </summary>
        public static Result OnRead_MYCLUB_CARD(PacketRead reader, Roster teamRoster, out PlayerBase newCard)
        {
            OnRead_PLAYER_CARD(reader, out newCard);

            if (newCard != null && teamRoster != null)
            {
                teamRoster.AddCard(newCard, RosterType.Inven);
            }

            return Result.OK;
        }

        /// <summary>
        /// Reads MyClub training data into an existing card. It reads the source card TID and
        /// reason, then builds the training info. It marks the card's training status, then reads
        /// one byte per detail stat. newCard must be non-null.
        /// </summary>
        public static Result OnRead_MYCLUB_CARD_TRAINING(PacketRead reader, ref PlayerBase newCard)
        {
            int sourceCardTID = reader.ReadInt32();
            byte reason = reader.ReadByte();

            // MyClubInfoInit runs when IsValidMyClubInfo is true, before Build writes the training
            // data.
            if (newCard.IsValidMyClubInfo)
            {
                newCard.MyClubInfoInit();
            }
            newCard.myClubInfo.training.Build(sourceCardTID, reason);
            newCard.playerStatus.Add(PlayerStatusAdd.MyClubTraining, true);
            // Exactly (int)PlayerDetailStat.Max bytes are read, one per stat index from 0. Each is
            // a 0-255 bonus added under the index cast back to the enum.
            for (int i = 0; i < (int)PlayerDetailStat.Max; ++i)
            {
                int addValue = (int)reader.ReadByte();
                newCard.myClubTrainingStatus.Add((PlayerDetailStat)i, addValue);
            }
            return Result.OK;
        }

        /// <summary>
        /// Reads three MyClub attributes into slots 0-2 and adds each one's skill stats to the
        /// card's attribute status. Entries that are null, have null data, or have a negative stat
        /// type or value are skipped.
        /// </summary>
        public static Result OnRead_MYCLUB_CARD_ATTRIBUTE(PacketRead reader, ref PlayerBase newCard)
        {
            newCard.playerStatus.Add(PlayerStatusAdd.MyClubAttribute, true);
            for (int i = 0; i < 3; ++i)
            {
                int attribute = reader.ReadInt32();
                // Build stores attribute i before it is read back through the indexer on the next
                // line to reach its skill data.
                newCard.myClubInfo.attribute.Build(i, attribute);
                MyClub.Attribute attrInfo = newCard.myClubInfo.attribute[i];

                MyClubPlayerSkillListData data = attrInfo.data;
                for (int j = 0; j < data.addStat.Length; ++j)
                {
                    MyClubPlayerSkillListData.AddStat addStat = data.addStat[j];
                    if (addStat == null)
                        continue;

                    if (addStat.addStatData == null)
                        continue;

                    // Negative types and values are skipped. A stat value of 0 still passes and is
                    // added.
                    if ((int)addStat.addStatData.statType < 0)
                        continue;

                    if (addStat.addStatData.statValue < 0)
                        continue;

                    newCard.myClubAttributeStatus.Add(addStat.addStatData.statType, addStat.addStatData.statValue);
                }
            }

            return Result.OK;
        }
        #endregion

    }
}
