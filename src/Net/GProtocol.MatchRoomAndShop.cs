/*
 * Packet handlers for the match room, in-match relay messages, item, emblem and skin lists, the
 * shop, inventory use and delete, and a server time query. They read and write fields in a fixed
 * order and store the results in shared managers such as quickMatchMgrX, shopMgr, itemMgr and
 * userInfo. Most request and answer pairs work the same way. OnSend_R_* takes a lock for its
 * protocol with Packet.Lock, shows the waiting UI and writes its fields. The matching OnRecv_A_*
 * releases that lock, hides the UI and reads a Result before any payload. E_* broadcasts update
 * state directly, and the N_MATCH_* senders use no lock or waiting UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Manage;
using User;

namespace Net
{
    /// <summary>
    /// 패킷을 직렬화 및 서버에 전송을 담당합니다.
    /// </summary>
    public static partial class GProtocol
    {
        #region MatchRoom - Player, Classic
        /// <summary>
        /// Reads a team-change broadcast: room ID, team, uniform, two single bytes, then a list of
        /// card placements. The whole payload is read before the team lookup, so a Failed return
        /// for an unknown room still leaves the reader past this packet.
        /// </summary>
        public static Result OnRecv_E_MATCHROOM_USER_CHANGE(PacketRead reader)
        {
            int roomID = reader.ReadInt32();
            int teamTID = reader.ReadInt32();
            int unifTID = reader.ReadInt32();
            byte charSex = reader.ReadByte();
            byte starter = reader.ReadByte();
            var newList = new List<PlayerBase>();

            // The count is one byte, so there are at most 255 placements. With zero placements
            // newList stays empty and only the team-level fields below change.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int cardTID = reader.ReadInt32();
                byte posType = reader.ReadByte();
                byte slotIndex = reader.ReadByte();

                // These cards are built from the TID only to carry a position and a slot index.
                // They are matched by cardTID against the rebuilt roster further down and are not
                // added to the team themselves.
                var card = PlayerFactory.BuildNewCard(cardTID);
                card.SetPosition((PlayerPosition)posType);
                card.SetIndex(slotIndex);
                newList.Add(card);
            }
            var team = quickMatchMgrX.GetTeam(roomID);
            if (team == null)
                return Result.Failed;

            team.teamTID = teamTID;
            team.starter = starter;
            // The loop below searches team.roster, so it has to run after MakeRoster, which in
            // turn runs after teamTID and starter have been assigned.
            team.MakeRoster();
            team.uniformTID = unifTID;
            for (int i = 0; i < newList.Count; i++)
            {
                // Entries are matched by cardTID, and an entry whose TID is not in the roster is
                // skipped without error. If two entries share a TID, the card FindCard returns is
                // updated by each of them, so the later entry's position and index win.
                var card = team.roster.FindCard(newList[i].cardTID);
                if (card == null)
                    continue;
                card.SetPosition(newList[i].position);
                card.SetIndex(newList[i].slotIndex);
            }
            return Result.OK;
        }
        #endregion

        #region MatchRoom - GameSetting
        /// <summary>
        /// Writes the inning type as a byte, then the stadium, weather and time TIDs as 32-bit
        /// values. OnRecv_E_MATCHROOM_GAME_CHANGE reads them back in this same order. A second call
        /// before the answer arrives returns Result.Locked.
        /// </summary>
        public static Result OnSend_R_MATCHROOM_GAME_CHANGE(
            byte gameTypeInning, int StadiumTID, int WeatherOptionTID, int TimeOptionTID)
        {
            if (Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE);
            writer.Serialize(gameTypeInning);
            writer.Serialize(StadiumTID);
            writer.Serialize(WeatherOptionTID);
            writer.Serialize(TimeOptionTID);

            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }
        /// <summary>
        /// The lock and the waiting UI are released before the Result is read, so they are cleared
        /// for error answers as well as for OK.
        /// </summary>
        public static Result OnRecv_A_MATCHROOM_GAME_CHANGE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE);
            WaitingUI.Active(false);
            var res = new Result(reader);
            if (res.isOK)
            {
                // 서버에서 E_MATCHROOM_GAME_CHANGE 뿌려줌
            }
            return res;
        }
        /// <summary>
        /// The inning byte goes through PlayTypeSettingTBL.ConvertPlayType to become a table key.
        /// If no row matches, nothing is applied to matchInfo, not even stadium, weather or time,
        /// although all four fields have already been read.
        /// </summary>
        public static void OnRecv_E_MATCHROOM_GAME_CHANGE(PacketRead reader)
        {
            int gameTypeInning = reader.ReadByte();
            int stadium = reader.ReadInt32();
            int weather = reader.ReadInt32();
            int time = reader.ReadInt32();

            var pst = PlayTypeSettingTBL.GetData(PlayTypeSettingTBL.ConvertPlayType((byte)gameTypeInning));
            if (pst == null)
                return;

            quickMatchMgrX.matchInfo.SetPlayType(pst.TID);
            quickMatchMgrX.matchInfo.SetStadium(stadium);
            quickMatchMgrX.matchInfo.SetWeather(weather);
            quickMatchMgrX.matchInfo.SetTime(time);
        }

        /// <summary>
        /// Reads the same layout as the overload above and also hands the values back to the
        /// caller. All out parameters are assigned before the possible early return, as C#
        /// requires. playTypeTID comes from the switch below, not from the table row that is stored
        /// in matchInfo.
        /// </summary>
        public static void OnRecv_E_MATCHROOM_GAME_CHANGE( PacketRead reader, out int playTypeTID, out int stadiumTID, out int weatherOptionTID, out int timeOptionTID)
        {
            int gameTypeInning = reader.ReadByte();
            stadiumTID = reader.ReadInt32();
            weatherOptionTID = reader.ReadInt32();
            timeOptionTID = reader.ReadInt32();

            // Maps the inning byte to a play type ID: 1 gives 1, 4 gives 2, 9 gives 3 and 0 gives
            // 4. Any other byte, for example 5, gives -1, although the table lookup below may
            // still succeed for it.
            switch (gameTypeInning)
            {
                case 1: playTypeTID = 1; break;
                case 4: playTypeTID = 2; break;
                case 9: playTypeTID = 3; break;
                case 0: playTypeTID = 4; break;
                default: playTypeTID = -1; break;
            }

            var pst = PlayTypeSettingTBL.GetData(PlayTypeSettingTBL.ConvertPlayType((byte)gameTypeInning));
            if (pst == null)
                return;

            quickMatchMgrX.matchInfo.SetPlayType(pst.TID);
            quickMatchMgrX.matchInfo.SetStadium(stadiumTID);
            quickMatchMgrX.matchInfo.SetWeather(weatherOptionTID);
            quickMatchMgrX.matchInfo.SetTime(timeOptionTID);
        }
        #endregion

        #region MatchRoom - Close
        /// <summary>
        /// Sends an expel request that has no payload beyond the protocol ID. It follows the same
        /// lock and waiting-UI pattern as the other room requests.
        /// </summary>
        public static Result OnSend_R_MATCHROOM_EXPEL()
        {
            if (Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }
        public static Result OnRecv_A_MATCHROOM_EXPEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL);
            WaitingUI.Active(false);
            var res = new Result(reader);
            if (res.isOK)
            {
                // 서버에서 E_MATCHROOM_DESTROY 를 뿌려주니, 바로 화면 처리는 그쪽에서 해주면됨.
            }
            return res;
        }
        public static void OnRecv_E_MATCHROOM_EXPEL(PacketRead reader)
        {

        }
        #endregion

        #region MatchRoom - Cancel
        /// <summary>
        /// Sends a room destroy request with no payload. The result of the room teardown is handled
        /// by OnRecv_E_MATCHROOM_DESTROY.
        /// </summary>
        public static Result OnSend_R_MATCHROOM_DESTROY()
        {
            if (Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }
        public static Result OnRecv_A_MATCHROOM_DESTROY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY);
            WaitingUI.Active(false);
            var res = new Result(reader);
            if (res.isOK)
            {
                // 서버에서 E_MATCHROOM_DESTROY 를 뿌려주니, 바로 화면 처리는 그쪽에서 해주면됨.
            }
            return res;
        }
        /// <summary>
        /// Hides the waiting UI even though no request may be pending, because this broadcast can
        /// arrive without a local request.
        /// </summary>
        public static void OnRecv_E_MATCHROOM_DESTROY(PacketRead reader)
        {
            WaitingUI.Active(false);
            int roomID = reader.ReadInt32();

            // My team stays but its field type goes back to Home. The opponent team and the home
            // and away ready flags in prepareInfo are cleared.
            quickMatchMgrX.myTeam.fieldType = FieldType.Home;
            quickMatchMgrX.opTeam.Clear();
            quickMatchMgrX.prepareInfo.Clear();
        }
        #endregion

        #region MatchRoom - Player Ready
        /// <summary>
        /// The ready flag is sent as a byte. The broadcast handler treats only 1 as ready, and
        /// every other value as not ready.
        /// </summary>
        public static Result OnSend_R_MATCHROOM_READY(byte isReady)
        {
            if (Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_READY) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_READY);
            writer.Serialize(isReady);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }
        public static Result OnRecv_A_MATCHROOM_READY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_READY);
            WaitingUI.Active(false);
            var res = new Result(reader);
            if (res.isOK)
            {
                // 서버에서 E_MATCHROOM_READY 를 뿌려주니, 바로 화면 처리는 그쪽에서 해주면됨.
            }
            return res;
        }

        /// <summary>
        /// Finds the team for the room ID and stores the flag in the home or away slot of
        /// prepareInfo, chosen by team.isHome. isHome is set to false before the lookup so that it
        /// is assigned on every path, including the Failed return for an unknown room.
        /// </summary>
        public static Result OnRecv_E_MATCHROOM_READY(PacketRead reader, out bool isHome)
        {
            int roomID = reader.ReadInt32();
            byte isReady = reader.ReadByte();

            isHome = false;
            var team = quickMatchMgrX.GetTeam(roomID);
            if (team == null)
                return Result.Failed;

            isHome = team.isHome;
            if( isHome)
                quickMatchMgrX.prepareInfo.isHomeReady = (isReady == 1);
            else
                quickMatchMgrX.prepareInfo.isAwayReady = (isReady == 1);

            return Result.OK;
        }
        #endregion

        #region MatchRoom - Battle Result Record
        /// <summary>
        /// Builds a net-mode GameLoader for the finished match. Team IDs and user codes come from
        /// the shared matchDataMgr, and innings, lines, players, substitutions, records, decisions
        /// and situations come from the packet. The result is applied to that same data object.
        /// Every read is sequential, so the order of the calls below must match the server's order
        /// exactly.
        /// </summary>
        public static void OnRecv_E_MATCH_GAME_RESULT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT);
            WaitingUI.Active(false);

            int nMatchResult = reader.ReadByte();
            int nMatchEndType = reader.ReadByte();

            // The play type is fixed to Play for every result read here.
            var playType = Match.PlayType.Play;
            int playingInning = reader.ReadByte();
            int beforeInning = reader.ReadByte();
            int playeInningType = reader.ReadByte();
            int curInning = reader.ReadByte();
            int curPoint = reader.ReadByte();

            var data = quickMatchMgrX.matchInfo.matchDataMgr;

            var gLoader = new Match.GameLoader();
            gLoader.isNetMode = true;
            gLoader.playType = playType;
            gLoader.homeTeamInfo.teamTID = data.homeTeamTID;
            gLoader.homeTeamInfo.userID = data.teamMgr.homeTeam.userCode;
            gLoader.awayTeamInfo.teamTID = data.awayTeamTID;
            gLoader.awayTeamInfo.userID = data.teamMgr.awayTeam.userCode;
            gLoader.playInning = curInning;
            gLoader.playInningType = (Match.InningType)playeInningType;

            // The count is 16-bit. Each entry is an inning byte, a half-inning byte and a 16-bit
            // score. Top-half scores go to the away team and bottom-half scores to the home team,
            // and entries with any other half-inning value are read and dropped. For example, the
            // entry (3, Top, 2) adds xInningScore(3, 2) to the away team.
            int count = reader.ReadInt16();
            for (int i = 0; i < count; i++)
            {
                int inning = reader.ReadByte();
                int inningType = reader.ReadByte();
                int score = reader.ReadInt16();
                if (inningType == (int)Match.InningType.Top)
                    gLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
                else if (inningType == (int)Match.InningType.Bottom)
                    gLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
            }

            // Player lists and substitution lists are read away first, then home.
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.awayTeamInfo.players);
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.homeTeamInfo.players);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.homeTeamInfo.changeDatas);

            // Records are read home pitchers, home batters, away pitchers, away batters. This
            // differs from the away/home/away/home grouping that OnSend_N_MATCH_SITUATION writes,
            // so the two layouts are not interchangeable.
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.batterRecords);

            // Win, lose and save pitcher IDs as 32-bit values, in the same order the situation
            // sender writes them.
            gLoader.winPitcherID = reader.ReadInt32();
            gLoader.losePitcherID = reader.ReadInt32();
            gLoader.savePitcherID = reader.ReadInt32();

            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);
            gLoader.ApplyMatchResult(data);

            // The match-server connection is closed only after ApplyMatchResult has consumed the
            // loader.
            netMgr.Disconnect(SERVER_TYPE.ASERVER);
        }
        #endregion

        #region MatchRoom - Match End ( QuickMatch )
        /// <summary>
        /// A null reward object returns error code 1001, and a failed reward read returns 1002. On
        /// success the reward is cleared, filled, given the account EXP before and after, and
        /// marked complete last.
        /// </summary>
        public static Result OnRecv_E_NETWORKMATCH_MATCH_END_QUICKMATCH(PacketRead reader, Match.GameReward gReward)
        {
            if (gReward == null)
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_QUICKMATCH.ToString(), 1001);

            gReward.Clear(); //<--유저 보상형 정보 클리어

            if (!OnRead_E_MATCH_REWARD(reader, ref gReward))
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_QUICKMATCH.ToString(), 1002);

            long getAccountEXP = reader.ReadInt64();
            gReward.SetReward(Match.GameReward.Type.EXP_Prev, userInfo.account.accountExp);
            gReward.SetReward(Match.GameReward.Type.EXP_Remain, getAccountEXP);
            userInfo.account.accountExp = getAccountEXP;

            gReward.Complete();

            return Result.OK;
        }
        /// <summary>
        /// Creates the Data object when the caller passes null, and because the parameter is ref
        /// the caller receives it. It then reads the team TID, wins, draws and losses, followed by
        /// two fixed blocks of 18 32-bit records each. It returns true only for a positive team
        /// TID.
        /// </summary>
        public static bool ReadPacket_Statistic(PacketRead reader, ref QuickMatch.Statistic.Data statistic)
        {
            if (statistic == null)
                statistic = new QuickMatch.Statistic.Data();

            statistic.teamTID = reader.ReadInt32();
            statistic.win = reader.ReadInt32();
            statistic.draw = reader.ReadInt32();
            statistic.lose = reader.ReadInt32();

            statistic.pitcherRec.SetTeamTID(statistic.teamTID);
            statistic.batterRec.SetTeamTID(statistic.teamTID);

            int PitcherRecCount = 18;
            // All 18 pitcher values map to PitcherRecord.Type 0 to 17 in wire order.
            for (int i = 0; i < PitcherRecCount; i++)
            {
                int recValue = reader.ReadInt32();
                if (i < 18)
                    statistic.pitcherRec.SetRecord((PitcherRecord.Type)i, recValue);
            }

            int BatterRecCount = 18;
            for (int i = 0; i < BatterRecCount; i++)
            {
                int recValue = reader.ReadInt32();
                // Only the first 15 batter values are stored. The last three are read so the
                // reader stays aligned with what follows.
                if (i < 15)
                    statistic.batterRec.SetRecord((BatterRecord.Type)i, recValue);
            }

            return statistic != null && 0 < statistic.teamTID;
        }
        #endregion

        #region MatchRoom - Match Status ( Only Multi Play )
        /// <summary>
        /// Sends the match status as a single byte. Like the other N_MATCH senders it takes no lock
        /// and shows no waiting UI, so calls can be repeated freely.
        /// </summary>
        public static Result OnSend_N_MATCH_STATUS( Match.MatchStatus status)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_STATUS);
            writer.Serialize((byte)status);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// What the turn (or the substitution) left: the half inning and its runs, the records and
        /// decisions the keeper holds, and the situations since the last report.
        /// </summary>
        public static Result OnSend_N_MATCH_SITUATION(Match.GameKeeper keeper)
        {
            Match.GameInfo info = keeper.gameMgr.gameInfo;
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_SITUATION);
            // The inning and half inning are sent as bytes, and the score for that half inning is
            // sent as Int16.
            writer.Serialize((byte)info.inning);
            writer.Serialize((byte)info.inningType);
            writer.Serialize((Int16)info.gameScore.GetInningScore(info.inning, info.inningType));
            // Records are packed away pitchers, home pitchers, away batters, home batters.
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.awayTeamData.batterRecords);
            OnPack_MATCH_PLAYER_RECORD(writer, keeper.homeTeamData.batterRecords);
            writer.Serialize(keeper.winPitcherID);
            writer.Serialize(keeper.losePitcherID);
            writer.Serialize(keeper.savePitcherID);
            // The situation block is written last, after the three decision pitcher IDs.
            OnPack_MATCH_SITUATION(writer, keeper);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The batted ball: batter, result, bases and direction.
        /// </summary>
        public static Result OnSend_N_MATCH_HIT(int batterTID, Match.HitResult hitResult, int hitBases, int hitDirection)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_HIT);
            // The batter TID is sent as 32-bit and the other three fields as single bytes. The int
            // casts keep only the low 8 bits, so for example 257 would be sent as 1.
            writer.Serialize(batterTID);
            writer.Serialize((byte)hitResult);
            writer.Serialize((byte)hitBases);
            writer.Serialize((byte)hitDirection);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The pitch is over: its type and the count after it.
        /// </summary>
        public static Result OnSend_N_MATCH_THROWEND(int pitchTID, int ballCount, int strikeCount, int outCount)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_THROWEND);
            // The pitch TID is sent as 32-bit, and the ball, strike and out counts as one byte
            // each.
            writer.Serialize(pitchTID);
            writer.Serialize((byte)ballCount);
            writer.Serialize((byte)strikeCount);
            writer.Serialize((byte)outCount);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnSend_N_MATCH_PLAYPATTERN(Match.UserPlayPattern upp)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_PLAYPATTERN);
            // The whole layout of the play pattern is left to OnPack_USER_PLAYPATTERN.
            OnPack_USER_PLAYPATTERN(writer, upp);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The fielding side (FieldType) takes its place for the next pitch.
        /// </summary>
        public static Result OnSend_N_MATCH_SWITCH_DEFFORM(FieldType defenseField)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_SWITCH_DEFFORM);
            // The defending side's FieldType is sent as one byte.
            writer.Serialize((byte)defenseField);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(E_PLAYER_POSITION position, runDirection direction, Match.BaseType pathStartBase)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_ATTACKER_CHANGE_TOBASE);
            // Sends three enum values as bytes: the runner's position, the run direction and the
            // base the path starts from.
            writer.Serialize((byte)position);
            writer.Serialize((byte)direction);
            writer.Serialize((byte)pathStartBase);
            return writer.SendPacketAx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Logs every received status as a warning. Only Buff and Ready are stored, in
        /// quickMatchMgr rather than the quickMatchMgrX used by the room handlers, and any other
        /// status is logged and ignored.
        /// </summary>
        public static void OnRecv_E_MATCH_STATUS(PacketRead reader)
        {
            var status = (Match.MatchStatus)reader.ReadByte();

            UnityEngine.Debug.LogWarningFormat("E_MATCH_STATUS {0}", status);

            switch (status)
            {
                case Match.MatchStatus.Buff:
                    quickMatchMgr.matchStatus = Match.MatchStatus.Buff;
                    break;
                case Match.MatchStatus.Ready:
                    quickMatchMgr.matchStatus = Match.MatchStatus.Ready;
                    break;
            }
        }
        #endregion

        #region ITEM_INFO
        /// <summary>
        /// 네트워크 입력 담당
        /// </summary>
        public static void OnRead_A_ITEM_INFO( PacketRead reader)
        {
            // The count is a byte. Each entry holds five 32-bit values: inventory UID, TID, count,
            // remaining time and proficiency.
            int iCount = reader.ReadByte();
            for (int i = 0; i < iCount; ++i)
            {
                int invenUID = reader.ReadInt32();
                int itemTID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                // The item state is not on the wire, so it is passed to AddItem as 0 for every
                // item.
                byte itemState = 0;
                int remainTime = reader.ReadInt32(); // remaining time ( 유효 기간)
                int proficiency = reader.ReadInt32();

                itemMgr.AddItem(invenUID, itemTID, itemCount, itemState, remainTime, proficiency);
            }
        }

        /// <summary>
        /// 네트워크 입력 담당
        /// </summary>
        public static void OnRead_A_EMBLEM_INFO( PacketRead reader)
        {
            // The count is a byte. Each entry is a TID, a new byte, a use byte, a 16-bit rest time
            // and a 32-bit price. A flag is true only when its byte is exactly 1. The constructor
            // takes the use flag before the new flag, the reverse of the wire order.
            int count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int tid = reader.ReadInt32();
                int nNewInfo = reader.ReadByte();
                int nUseInfo = reader.ReadByte();
                int restTime = reader.ReadInt16();
                int buyPrice = reader.ReadInt32();
                userInfo.emblemMgr.Add(new EmblemBase(tid, 1 == nUseInfo, 1 == nNewInfo, restTime, buyPrice));
            }
        }

        /// <summary>
        /// 네트워크 입력 담당
        /// </summary>
        public static void OnRead_A_UISKIN_INFO( PacketRead reader)
        {
            // Uses the same entry layout and flag rules as the emblem reader above, but adds to
            // skinMgr.
            int count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int tid = reader.ReadInt32();
                int nNewInfo = reader.ReadByte();
                int nUseInfo = reader.ReadByte();
                int restTime = reader.ReadInt16();
                int buyPrice = reader.ReadInt32();
                userInfo.skinMgr.Add( new SkinBase( tid, 1 == nUseInfo, 1 == nNewInfo, restTime, buyPrice));
            }
        }
        #endregion

        #region Shop
        /// <summary>
        /// Send - 상점 리스트 요청. protocol_ex
        /// </summary>
        public static Result OnSend_R_SHOP_LIST( byte btCategory)
        {
            // The category is sent as one byte. Shop and item requests go out through
            // SendPacketEx, while the match-room requests use SendPacketAx.
            if (Packet.Lock(PROTOCOL_TYPE.R_SHOP_LIST) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_LIST);
            writer.Serialize( btCategory);

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Receive - 상점 리스트 결과를 받습니다. protocol_ex
        /// </summary>
        public static Result OnRecv_A_SHOP_LIST( PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_LIST);
            WaitingUI.Active(false);

            var res = new Result(reader);
            if (res.isOK)
            {
                byte   btCategory = reader.ReadByte();
                shopMgr.ClearGoods( btCategory);

                byte   nGoodsCount = reader.ReadByte();
                for( int nIdx = 0; nIdx < nGoodsCount; ++nIdx)
                {
                    // This field layout is the same one OnRecv_A_SHOP_ELEMENT reads, so a change
                    // to either must be made to both.
                    GoodsData goodsData = new GoodsData();
                    goodsData.shopUID           = reader.ReadInt32();
                    goodsData.elementType       = ShopElementType.None;
                    goodsData.subCategory       = reader.ReadByte();
                    goodsData.goodsTitle        = reader.ReadString();
                    goodsData.goodsDescript     = reader.ReadString();
                    goodsData.mainTitle         = reader.ReadString();
                    goodsData.isMainGoods       =  0 < reader.ReadByte() ? true : false;
                    goodsData.mainOrderNo       = reader.ReadInt32();
                    goodsData.orderNo           = reader.ReadInt32();

                    int tempRemainSec           = reader.ReadInt32();
                    int tempNewRemainSec        = reader.ReadInt32();
                    int tempSaleRemainSec       = reader.ReadInt32();
                    int tempConditionLevel      = reader.ReadInt32();
                    int tempConditionCash       = reader.ReadInt32();
                    goodsData.moneyType         = (MoneyType)reader.ReadInt32();
                    goodsData.itemTID           = reader.ReadInt32();
                    // The remaining-time timer starts from the first of the seconds values read
                    // above.
                    goodsData.remainTimer.Active( tempRemainSec);

                    bool tempIsOpen         =  0 < reader.ReadByte() ? true : false;
                    bool tempIsSale         =  0 < reader.ReadByte() ? true : false;
                    bool tempIsMainBuy      =  0 < reader.ReadByte() ? true : false;
                    bool tempIsSaleTimer    =  0 < reader.ReadByte() ? true : false;
                    bool tempIsNew          =  0 < reader.ReadByte() ? true : false;

                    // The list is cleared first so each index lines up with the tag named in the
                    // trailing comments.
                    goodsData.lstTags.Clear();
                    goodsData.lstTags.Add(tempIsOpen);                              // GoodsMainTag.IsOpen
                    goodsData.lstTags.Add(tempIsSale);                              // GoodsMainTag.IsSale
                    goodsData.lstTags.Add(tempIsMainBuy);                           // GoodsMainTag.IsMainBuy
                    goodsData.lstTags.Add(tempIsSaleTimer);                         // GoodsMainTag.IsSaleTimer
                    goodsData.lstTags.Add(tempIsNew);                               // GoodsMainTag.IsNew
                    // Here the timer flag comes from the IsMainBuy tag. The element handler
                    // instead sets it from whether the remaining seconds are above zero.
                    goodsData.isOnTimer = tempIsMainBuy;

                    // The wire always carries three option slots of six 32-bit values each. Bonus
                    // items are zeroed when the sale-timer tag is off, and the discount price
                    // falls back to the original price when the sale tag is off. For example,
                    // original 100 and discount 80 with sale off gives priceDiscount 100. Slots
                    // with a count of zero or less are read and then dropped.
                    for( int nIdx2 = 0; nIdx2 < 3; ++nIdx2)
                    {
                        int     itemTID             = reader.ReadInt32();
                        int     itemCount           = reader.ReadInt32();
                        int     originalPrice       = reader.ReadInt32();
                        int     discountPrice       = reader.ReadInt32();
                        int     bonusItemTID        = reader.ReadInt32();
                        int     bonusItemCount      = reader.ReadInt32();

                        if( false == tempIsSaleTimer)
                        {
                            bonusItemTID = 0;
                            bonusItemCount = 0;
                        }
                        if( false == tempIsSale)
                        {
                            discountPrice = originalPrice;
                        }

                        if( 0 >= itemCount)
                            continue;

                        var buyOption = new Shop.BuyOption();
                        buyOption.itemTID           = itemTID;
                        buyOption.itemCount         = itemCount;
                        buyOption.priceOriginal     = originalPrice;
                        buyOption.priceDiscount     = discountPrice;
                        buyOption.bonusItem         = new ItemUnitEx( bonusItemTID, bonusItemCount);
                        goodsData.buyOptions.Add( buyOption);
                    }

                    shopMgr.AddGoods( btCategory, goodsData);
                }
                Debug.LogFormat("[SHOP] {0} Category Goods Count = {1}", btCategory, nGoodsCount);
            }

            return res;
        }

        /// <summary>
        /// Send - 이벤트, 프리미엄 상점 아이템 요청. protocol_ex
        /// </summary>
        public static Result OnSend_R_SHOP_ELEMENT( int shopLinkID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_SHOP_ELEMENT) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_ELEMENT);
            writer.Serialize( shopLinkID);

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

         /// <summary>
        /// Receive - 이벤트, 프리미엄 상점 정보를 받습니다. protocol_ex
        /// </summary>
        public static Result OnRecv_A_SHOP_ELEMENT( PacketRead reader, ref GoodsData goodsData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_ELEMENT);
            WaitingUI.Active(false);

            var res = new Result(reader);
            if (res.isOK)
            {
                int     shopLinkID          = reader.ReadInt32();

                goodsData = new GoodsData();
                goodsData.shopUID           = reader.ReadInt32();
                goodsData.elementType       = ShopElementType.None;
                goodsData.subCategory       = reader.ReadByte();
                goodsData.goodsTitle        = reader.ReadString();
                goodsData.goodsDescript     = reader.ReadString();
                goodsData.mainTitle         = reader.ReadString();
                goodsData.isMainGoods       =  0 < reader.ReadByte() ? true : false;
                goodsData.mainOrderNo       = reader.ReadInt32();
                goodsData.orderNo           = reader.ReadInt32();

                int tempRemainSec           = reader.ReadInt32();
                int tempNewRemainSec        = reader.ReadInt32();
                int tempSaleRemainSec       = reader.ReadInt32();
                int tempConditionLevel      = reader.ReadInt32();
                int tempConditionCash       = reader.ReadInt32();
                goodsData.moneyType         = (MoneyType)reader.ReadInt32();
                goodsData.itemTID           = reader.ReadInt32();
                // A timer is marked active only when the remaining seconds are positive. A value
                // of 0 still reaches remainTimer.Active below.
                goodsData.isOnTimer         = (0 < tempRemainSec);
                goodsData.remainTimer.Active( tempRemainSec);

                bool tempIsOpen         =  0 < reader.ReadByte() ? true : false;
                bool tempIsSale         =  0 < reader.ReadByte() ? true : false;
                bool tempIsMainBuy      =  0 < reader.ReadByte() ? true : false;
                bool tempIsSaleTimer    =  0 < reader.ReadByte() ? true : false;
                bool tempIsNew          =  0 < reader.ReadByte() ? true : false;

                goodsData.lstTags.Clear();
                goodsData.lstTags.Add(tempIsOpen);                              // GoodsMainTag.IsOpen
                goodsData.lstTags.Add(tempIsSale);                              // GoodsMainTag.IsSale
                goodsData.lstTags.Add(tempIsMainBuy);                           // GoodsMainTag.IsMainBuy
                goodsData.lstTags.Add(tempIsSaleTimer);                         // GoodsMainTag.IsSaleTimer
                goodsData.lstTags.Add(tempIsNew);                               // GoodsMainTag.IsNew

                for( int nIdx2 = 0; nIdx2 < 3; ++nIdx2)
                {
                    int     itemTID             = reader.ReadInt32();
                    int     itemCount           = reader.ReadInt32();
                    int     originalPrice       = reader.ReadInt32();
                    int     discountPrice       = reader.ReadInt32();
                    int     bonusItemTID        = reader.ReadInt32();
                    int     bonusItemCount      = reader.ReadInt32();

                    if (false == tempIsSaleTimer)
                    {
                        bonusItemTID = 0;
                        bonusItemCount = 0;
                    }
                    if (false == tempIsSale)
                    {
                        discountPrice = originalPrice;
                    }

                    if (0 >= itemCount)
                        continue;

                    var buyOption = new Shop.BuyOption();
                    buyOption.itemTID       = itemTID;
                    buyOption.itemCount     = itemCount;
                    buyOption.priceOriginal = originalPrice;
                    buyOption.priceDiscount = discountPrice;
                    buyOption.bonusItem     = new ItemUnitEx( bonusItemTID, bonusItemCount);
                    goodsData.buyOptions.Add( buyOption);
                }
            }

            return res;
        }

        /// <summary>
        /// Send - 상품 구입. protocol_ex - 서버 검증.
        /// </summary>
        public static Result OnSend_R_SHOP_BUY( int shopUID, byte slotIndex, bool isSaleTag, bool isBonusTag)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_SHOP_BUY) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_BUY);
            writer.Serialize( shopUID);
            writer.Serialize( slotIndex);
            writer.Serialize( (byte)(isSaleTag ? 1 : 0));
            writer.Serialize( (byte)(isBonusTag ? 1 : 0));

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Receive - 상품 구입 결과를 받습니다. protocol_ex - 서버 검증.
        /// </summary>
        public static Result OnRecv_A_SHOP_BUY(PacketRead reader, out ShopBuyList buyList)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_BUY);
            WaitingUI.Active(false);
            buyList = null;
            var res = new Result(reader);
            if (res.isOK)
            {
                buyList = new ShopBuyList();
                buyList.shopUID         = reader.ReadInt32();
                byte    isOpenPack      = reader.ReadByte();               // 카드 팩 뽑기.
                buyList.isPackOpen      = 0 < isOpenPack ? true : false;
                int     currencyType    = reader.ReadInt32();              // 고정 화폐 가격.
                int     currencyCount   = reader.ReadInt32();
                // Gold, cash and mileage are left out here because they are listed later from the
                // separate append amounts.
                if( currencyType != ItemTBL.goldTID && currencyType != ItemTBL.cashTID && currencyType != ItemTBL.mileageTID)
                {
                    buyList.getItems.Add(new ItemUnitEx(currencyType, currencyCount));
                }

                int     plusItemTID     = reader.ReadInt32();              // 보너스 아이템.
                int     plusItemCount   = reader.ReadInt32();
                int     plusItemValue   = reader.ReadInt32();
                // A bonus is listed only if its TID is positive and it is not one of the three
                // currencies.
                if( 0 < plusItemTID && plusItemTID != ItemTBL.goldTID && plusItemTID != ItemTBL.cashTID && plusItemTID != ItemTBL.mileageTID)
                {
                    buyList.getItems.Add(new ItemUnitEx(plusItemTID, plusItemCount));
                }

                // Item, emblem and skin lists follow in that order. The same readers used
                // elsewhere add them straight to their managers.
                OnRead_A_ITEM_INFO( reader);
                OnRead_A_EMBLEM_INFO( reader);
                OnRead_A_UISKIN_INFO( reader);

                int     accountLevel        = reader.ReadInt32();
                int     accountCurrentExp   = reader.ReadInt32();
                int     accountMaxExp       = reader.ReadInt32();
                long    appendGold          = reader.ReadInt64();
                long    appendCash          = reader.ReadInt64();
                long    appendMileage       = reader.ReadInt64();
                int     inventorySlotNum    = reader.ReadInt32();
                long    tempMaxGainExp      = reader.ReadInt64();
                int     tempTodayGainScore  = 0;

                // Gains are listed only when they are positive. The currency balances further down
                // are replaced by the server totals rather than increased by these gains.
                if (0 < appendGold)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.goldTID, appendGold));

                if (0 < appendCash)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.cashTID, appendCash));

                if (0 < appendMileage)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.mileageTID, appendMileage));

                long    gold                = reader.ReadInt64();
                long    cash                = reader.ReadInt64();
                long    mileage             = reader.ReadInt64();
                int     mileagePP           = reader.ReadInt32();
                long    myClubTPDay         = reader.ReadInt64();
                int     myClubTPDayCnt      = 0;

                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);
                userInfo.SetMoney(MoneyType.MyClubSP, mileagePP);
                userInfo.SetMoney(MoneyType.MyClubTP, myClubTPDay);
                // myClubTPDayCnt is fixed to 0 above, so this handler always sets MyClubTeamSP to
                // 0.
                userInfo.SetMoney(MoneyType.MyClubTeamSP, myClubTPDayCnt);
            }

            return res;
        }

        /// <summary>
        /// Receive - 카드 팩 오픈 결과를 받습니다. ( 상점구입, 임무 완료, 경품 따위에 해당 카드 팩 오픈 )
        /// </summary>
        public static Result OnRecv_E_CARDPACK_OPEN( PacketRead reader, out CardPackOpen cardPackOpen)
        {
            WaitingUI.Active(false);
            cardPackOpen = new CardPackOpen();
            int cardPackTID = reader.ReadInt32();
            int cardCount = reader.ReadByte();
            for( int i = 0; i < cardCount; ++i)
            {
                int cardTID = reader.ReadInt32();
                int cardLevel = reader.ReadInt32();
                int cardLimit = reader.ReadInt32();

                List<MyClub.Attribute> attrbuteList = new List<MyClub.Attribute>();
                for( int j = 0; j < 3; ++j)
                {
                    int attributeValue = reader.ReadInt32();
                    attrbuteList.Add(new MyClub.Attribute( j, attributeValue));
                }

                PlayerBase playerBase = PlayerFactory.BuildMyClubCard(cardTID, cardLevel, attrbuteList);
                // A card the factory cannot build is skipped, but its six values have already been
                // read, so the next card still starts at the right place.
                if( playerBase == null)
                    continue;

                // 새로운 뽑기라면, 피로도 날짜 체크 해야합니다.
                playerBase.ApplyCondition( cardLimit, 0, Utility.dayOfWeek);
                cardPackOpen.cardList.Add( playerBase);
            }
            return Result.OK;
        }
        #endregion

        #region Item
        /// <summary>
        /// Send - 아이템 사용. protocol_ex
        /// </summary>
        public static Result OnSend_R_INVENTORY_ITEM_USE( int itemUID, int itemCount)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE);
            writer.Serialize( itemUID);
            writer.Serialize( itemCount);

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Receive - 아이템 사용 결과를 받습니다. protocol_ex
        /// </summary>
        public static Result OnRecv_A_INVENTORY_ITEM_USE(PacketRead reader, out ItemUseData itemUseData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE);
            WaitingUI.Active(false);
            itemUseData = null;

            var res = new Result(reader);
            if (res.isOK) {
                itemUseData = new ItemUseData();
                int     itemUID             = reader.ReadInt32();      // 유효.
                int     useCount            = reader.ReadInt32();      // 사용 갯수.
                byte    isOpenPack          = reader.ReadByte();       // 팩 오픈.
                long    appendExp           = reader.ReadInt64();
                long    appendGold          = reader.ReadInt64();      // 골드 획득
                long    appendCash          = reader.ReadInt64();      // 캐시 획득.
                long    appendMileage       = reader.ReadInt64();      // 마일리지 획득.

                int     inventorySlotInfo   = reader.ReadInt32();
                long    maxGainTodayExp     = reader.ReadInt64();
                int     todayTrainingScore  = 0;

                int     itemCount           = reader.ReadInt32();      // 남은 갯수.
                long    accountExp          = reader.ReadInt64();      // 보유 경험치.
                long    gold                = reader.ReadInt64();      // 보유 골드.
                long    cash                = reader.ReadInt64();      // 보유 캐시.
                long    mileage             = reader.ReadInt64();      // 보유 마일리지.

                int     mileagePP           = reader.ReadInt32();      // 보유 마일리지PP.
                long    myClubTPDay         = reader.ReadInt64();      // 보유 myClubTPDay.
                int     myClubTPDayCnt      = 0;                       // 보유 myClubTPDayCnt.

                // The local item is consumed using the UID and count that the server echoed back,
                // not the values that were sent. A remaining count that differs from the server's
                // is only logged, and the local value is kept.
                var itemData = itemMgr.UseItem(itemUID, useCount);
                if (itemData != null)
                {
                    if (itemData.itemCount != itemCount)
                    {
                        Debug.LogErrorFormat("Not match item remain counts ( {0}, {1} )", itemData.itemUID, itemData.itemCount);
                    }
                }

                // Account EXP and every currency balance are overwritten with the server totals.
                userInfo.account.accountExp = accountExp;
                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);
                userInfo.SetMoney(MoneyType.MyClubSP, mileagePP);
                userInfo.SetMoney(MoneyType.MyClubTP, myClubTPDay);
                userInfo.SetMoney(MoneyType.MyClubTeamSP, myClubTPDayCnt);

                itemUseData.isOpen      = 0 < isOpenPack ? true : false;
                // The item TID is 0 when the UID was not found in itemMgr.
                itemUseData.useItemTID  = (null != itemData) ? itemData.itemTID : 0;
                itemUseData.useItemCount= useCount;

                itemUseData.getGold     = appendGold;
                itemUseData.getCash     = appendCash;
                itemUseData.getMileage  = appendMileage;
            }

            return res;
        }

        /// <summary>
        /// Send - 아이템 삭제 요청. protocol
        /// </summary>
        public static Result OnSend_R_INVENTORY_ITEM_DELETE( int invenUID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE);
            writer.Serialize( invenUID);

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Receive - 아이템 삭제 결과를 받습니다. protocol
        /// </summary>
        public static Result OnRecv_A_INVENTORY_ITEM_DELETE(PacketRead reader, out int uID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE);
            WaitingUI.Active(false);
            uID = 0;

            var res = new Result(reader);
            if (res.isOK)
            {
                uID = reader.ReadInt32();
                byte    isChangedPatch      = reader.ReadByte();
                byte    isChangedUniform    = reader.ReadByte();

                itemMgr.DelItem(uID);

                // Each piece of equipment is removed only when its server flag is exactly 1 and a
                // team option exists.
                if (1 == isChangedPatch && myClubMgr.teamOption != null)
                {
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
                }

                if( 1 == isChangedUniform && myClubMgr.teamOption != null)
                {
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
                }
            }

            return res;
        }

        #endregion

        #region TodayMode
        /// <summary>
        /// Send - 이달의 게임을 위한 서버 시간정보 요청. protocol
        /// </summary>
        public static Result OnSend_R_TODAYMODE_TIME_STATUS()
        {
            // Sends a request with no payload beyond the protocol ID.
            if (Packet.Lock(PROTOCOL_TYPE.R_TODAYMODE_TIME_STATUS) == false)
                return Result.Locked;

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_TODAYMODE_TIME_STATUS);

            return writer.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Receive - 이달의 게임을 위한 서버 시간정보를 받습니다. protocol
        /// </summary>
        public static Result OnRecv_A_TODAYMODE_TIME_STATUS(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_TODAYMODE_TIME_STATUS);
            WaitingUI.Active(false);

            var res = new Result(reader);
            if (res.isOK)
            {
                // The previous state is captured before SetState so that a move out of Settlement
                // can be detected below.
                Today.LiveMatchStatus prevState = DataCenter.Inst.todayMgr.state.currState;

                // The server time arrives as a double and is converted with DateTime.FromOADate.
                DataCenter.Inst.todayMgr.state.SetServerTime( DateTime.FromOADate(reader.ReadDouble()));
                DataCenter.Inst.todayMgr.state.SetCurrentWeek( reader.ReadInt32());               // 현재 회차.
                DataCenter.Inst.todayMgr.state.SetState( (Today.LiveMatchStatus)reader.ReadInt32());      // 현재 선수 정보 변경 가능.
                int remain = reader.ReadInt32();
                // The remaining seconds are stored in two places: the state and the brief info.
                DataCenter.Inst.todayMgr.state.SetRemainTime(remain);
                DataCenter.Inst.todayMgr.common.briefInfo.remainTimeSec = remain;

                // Only a move from Settlement to any other state resets the two pick flags to
                // false. Settlement followed by Settlement, or any other pair of states, leaves
                // them unchanged.
                if (prevState == Today.LiveMatchStatus.Settlement &&
                    DataCenter.Inst.todayMgr.state.currState != Today.LiveMatchStatus.Settlement)
                {
                    DataCenter.Inst.todayMgr.pick.SetLoadLastDayPlayer(false);
                    DataCenter.Inst.todayMgr.pick.SetLoadChoiceList(false);
                }
            }

            return res;
        }
        #endregion
    }
}
