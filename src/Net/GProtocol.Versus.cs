/*
 * Builds and parses the versus-mode packets for the shared GProtocol class, plus three auction
 * event replies. Each OnSend_R_ method takes the per-protocol lock from Packet.Lock, shows the
 * waiting UI and serializes its arguments. Each matching OnRecv_A_ method releases that lock and
 * hides the UI before it reads the Result header. Parsed data is written into myClubMgr.versus,
 * choosing the action or highlight VersusInfo from a type byte. Every read must follow the
 * server's field order exactly, so fields the client does not use are still read and dropped. The
 * highlight join reply assembles a full Match.DataLoader and GameLoader and hands them to the
 * versus match data manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using LitJson;
using System;
using Net;
using System.Reflection.Emit;
using UnityEngine.UI;
using static NetworkCallBack;
using Match;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// The auction event handlers read only the Result header and return it as is, on success
        /// or failure; the caller decides what to do from the Result alone.
        /// </summary>
        public static Result OnRecv_E_AUCTION_SOLD_FAIL(PacketRead reader)
        {
            Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

		public static Result OnRecv_E_AUCTION_BID_SUCCESSFUL(PacketRead reader)
		{
			Result r = new Result(reader);
			if (!r.isOK)
				return r;

			return r;
		}

		public static Result OnRecv_E_AUCTION_BID_FAIL(PacketRead reader)
		{
			Result r = new Result(reader);
			if (!r.isOK)
				return r;

			return r;
		}

        /// <summary>
        /// Reads a fixed-size block of 21 byte-sized training values, widened to int, and then 3
        /// Int32 attribute values, followed by two Int32 timers. The array sizes are part of the
        /// wire format, so changing either one shifts every later read.
        /// </summary>
        static void OnRead_A_PLAYER_TRAINING_ATTRIBUTE(PacketRead reader, out int[] training, out int[] attribute, out int expireSec, out int waitSec)
        {
            training = new int[21];
            for (int i = 0; i < training.Length; ++i)
            {
                training[i] = reader.ReadByte();
            }

            attribute = new int[3];
            for (int i = 0; i < attribute.Length; ++i)
            {
                attribute[i] = reader.ReadInt32();
            }
            
            // The caller gets the server value plus 5, so a sent 60 becomes 65, while waitSec is
            // passed through unchanged.
            expireSec = reader.ReadInt32() + 5;
            waitSec = reader.ReadInt32();
        }

        /// <summary>
        /// When a request of this protocol type is already pending, Packet.Lock fails and Locked is
        /// returned without sending. Otherwise the result reflects only whether SendPacketEx
        /// accepted the packet.
        /// </summary>
        public static Result OnSend_R_VERSUS_LOBBY_INFO(byte btType)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO);
            pw.Serialize(btType);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// 플레이모드별 시즌 정보
        /// </summary>
        public static Result OnRecv_A_VERSUS_LOBBY_INFO(PacketRead reader, ref byte type, ref byte seasonUpdate, ref bool isMatchContinue)
        {
			// The lock is released and the waiting UI hidden before the Result is checked, so an
			// error reply also lets the next lobby request through.
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            // The header fields come in this order: season-update flag, continue flag, season
            // number, match type, then two rank/point pairs and the win/draw/lose counts.
            byte sU = reader.ReadByte();
            byte isContinue = reader.ReadByte();
            int seasonNo = reader.ReadInt32();
            byte matchType = reader.ReadByte();

            int tournamentRank = reader.ReadInt32();
            int tournamentRankPoint = reader.ReadInt32();
            int highlightRank = reader.ReadInt32();
            int highlightRankPoint = reader.ReadInt32();

            int win = reader.ReadInt32();
            int draw = reader.ReadInt32();
            int lose = reader.ReadInt32();
            // These five Int32 values are consumed only to keep the reader aligned with the
            // per-player sections that follow.
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            // A scratch buffer of 18 values is reused for every player entry below and is
            // overwritten on each iteration.
            int[] data = new int[18];
            int teamTID = myClubMgr.teamTID;

            isMatchContinue = (isContinue == 1);
            int versusSeason = seasonNo;
			myClubMgr.versus.OnSeasonNo(versusSeason);
            // Any match type other than Action selects the highlight info, so an unknown type byte
            // is treated as highlight.
            MyClub.VersusInfo vInfo = matchType != (byte)MyClub.VersusType.Action ? myClubMgr.versus.highlight : myClubMgr.versus.action;
			// When the chosen info is null, none of the counted sections are read, and the type
			// and seasonUpdate ref arguments keep the caller's values.
			if (null != vInfo)
            {
				vInfo.SetExpireSeason(highlightRankPoint);
				vInfo.SetCurrRank(tournamentRank, tournamentRankPoint);
				vInfo.SetContinue(isContinue);
                vInfo.record.winCount = win;
				vInfo.record.drawCount = draw;
				vInfo.record.loseCount = lose;
				vInfo.record.Reset();
				
                // Each pitcher entry is a card UID followed by 18 Int16 stats. The stats are read
                // before the roster lookup, so the stream stays aligned even when the card is not
                // in the roster.
                byte pitcherRecCnt = reader.ReadByte();
                for (int i = 0; i < pitcherRecCnt; ++i)
                {
                    int cardUID = reader.ReadInt32();
                    for (int j = 0; j < 18; ++j)
                        data[j] = reader.ReadInt16();

                    PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                    if (player != null)
                    {
                        PitcherRecord rec = vInfo.MakePitcherSeasonRecord(player.cardUID, player.cardTID, teamTID);
                        for (int j = 0; j < 18; ++j)
                        {
                            rec.SetRecord((PitcherRecord.Type)j, data[j]);
                        }
                        rec.SetBaseInfo((int)player.mainPosition);
                    }
                    // The UID is listed even when the roster has no such card and no record was
                    // made.
                    vInfo.record.lstSeasonPitcherUID.Add(cardUID);
                }
				byte batterRecCnt = reader.ReadByte();
                for (int i = 0; i < batterRecCnt; ++i)
                {
                    int cardUID = reader.ReadInt32();
                    // All 18 Int16 values are consumed to stay aligned, but only the first 15 are
                    // applied as batter record types below.
                    for (int j = 0; j < 18; ++j)
                        data[j] = reader.ReadInt16();

                    PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                    if (player != null)
                    {
                        BatterRecord rec = vInfo.MakeBatterSeasonRecord(player.cardUID, player.cardTID, teamTID);
                        for (int j = 0; j < 15; ++j)
                        {
                            rec.SetRecord((BatterRecord.Type)j, data[j]);
                        }
                        rec.SetBaseInfo((int)player.mainPosition);
                    }
                    vInfo.record.lstSeasonBatterUID.Add(cardUID);
                }
				byte teamRecRecordCnt = reader.ReadByte();
				for (int i = 0; i < teamRecRecordCnt; ++i)
				{
                    // The tier point is read only to advance the reader. The first score read is
                    // passed to the same constructor slot in the history reply as well, and the
                    // second-to-last argument is the result byte.
                    byte result = reader.ReadByte();
                    int tierEloPoint = reader.ReadInt32();
                    int awayTeamTID = reader.ReadInt32();
                    int homeTeamTID = reader.ReadInt32();
                    string userName = reader.ReadString();
                    short homeTeamScore = reader.ReadInt16();
					short awayTeamScore = reader.ReadInt16();
				    byte uniformTID = reader.ReadByte();
                    int getPoint = reader.ReadInt32();
					double date = reader.ReadDouble();
					MyClub.VersusRecentTeam versusRecentTeam = new MyClub.VersusRecentTeam(awayTeamTID, homeTeamTID, userName, 0, uniformTID, homeTeamScore, awayTeamScore, result, date);
					versusRecentTeam.team.getPoint = getPoint;
                    // Entries are stored by arrival index i. Sorting by time happens only after
                    // all entries are in.
                    vInfo.SetRecentRecordTeamInfo(i, versusRecentTeam);
                }
                vInfo.OnSortRecentRecordByTime();

				//배치경기 기록
				byte placementCount = reader.ReadByte();
                for (int i = 0; i < placementCount; i++)
                {
                    int matchNo = reader.ReadInt32();
                    byte result = reader.ReadByte();
                    int opTeamTID = reader.ReadInt32();
                    short selfScore = reader.ReadInt16();
                    short opScore = reader.ReadInt16();

                    MyClub.PlacementMatch.Data pData = new MyClub.PlacementMatch.Data();

                    pData.matchNo = matchNo;
                    pData.result = result;
                    pData.opTeamTID = opTeamTID;
                    pData.awayScore = selfScore;
                    pData.homeScore = opScore;

                    // Placement match numbers start at 1 and are stored in zero-based slots, so
                    // match 1 goes to slot 0 and match 3 to slot 2. The own score is kept as
                    // awayScore and the opponent's as homeScore.
                    myClubMgr.placementMatchRec.Set(vInfo.type, matchNo - 1, pData);
                }
				// The out-of-band results are assigned only after every section has parsed, and
				// only when vInfo exists.
				type = matchType;
				seasonUpdate = sU;
            }
            return r;
        }

        /// <summary>
        /// This pushed event has no Result header, so parsing starts at the type byte and the
        /// method always returns OK. The reward list comes as a count byte followed by pairs of an
        /// Int32 item id and an Int64 quantity.
        /// </summary>
        public static Result OnRecv_E_VERSUS_SEASON_REWARD(PacketRead reader, out MyClubVersusSeasonReward reward)
        {
            reward = new MyClubVersusSeasonReward();
            reward.type = (MyClub.VersusType)reader.ReadByte();
            byte cnt = reader.ReadByte();
            for (int i = 0; i < cnt; ++i)
            {
                int tid = reader.ReadInt32();
                long qty = reader.ReadInt64();
                reward.lstReward.Add(new ItemUnit(tid, qty));
            }
			//시즌 : 랭크 대회 시즌
			reward.seasonIdx = reader.ReadInt32();
			//랭킹 포인트 : 업데이트된 랭킹 포인트
			//배치경기중일때 배치경기기간 보상표시
			reward.newRankPoint = reader.ReadInt32();
			//랭킹 등수   : 업데이트된 랭킹 등수
			reward.newRank = reader.ReadInt32();
			//시즌 : 업데이트된 승급 포인트
			//배치경기중일때 1테스트에 속했다면 0, 2테스트에 속했다면 150
			reward.gradePoint = reader.ReadInt32();
            //랭킹 등수 : 이전 등수
            //배치경기중일때 배치경기기간 보상표시
            reward.rank = reader.ReadInt32();
			// 시즌 : 타이틀 보유 시즌 이닝당 삼진 수
			reward.strikeOutCount = reader.ReadInt32();
			// 타이틀 보유 시즌 이닝당 삼진 타이틀 등수
			reward.strikeOutRank = reader.ReadInt32();
			// 시즌 : 타이틀 보유 시즌 타선 당 홈런 수
			reward.homerunCount = reader.ReadInt32();
			// 타이틀 보유 시즌 타선 당 홈런 타이틀 등수
			reward.homerunRank = reader.ReadInt32();
			// 시즌 : 타이틀 보유 시즌 연승
			reward.succesiveCount = reader.ReadInt32();
			// 타이틀 보유 시즌 연승 타이틀 등수
			reward.succesiveRank = reader.ReadInt32();

			// The updated rank and point are pushed into the current rank of the matching mode.
			// Any type other than Action updates the highlight mode.
			if (reward.type == MyClub.VersusType.Action)
            {
                myClubMgr.versus.action.curRank.SetRank((byte)reward.type, reward.newRank, reward.newRankPoint);
            }
            else
            {
                myClubMgr.versus.highlight.curRank.SetRank((byte)reward.type, reward.newRank, reward.newRankPoint);
            }
            return Result.OK;
        }

        /// <summary>
        /// The page number is sent alongside the mode byte; the reply echoes the page so it can be
        /// stored as the current one.
        /// </summary>
        public static Result OnSend_R_VERSUS_RECORD_MATCH_HISTORY(byte versusType, int page)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY);
            pw.Serialize(versusType); // 1UP리그 Or 티어매치
            pw.Serialize(page);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(PacketRead reader, ref byte versusType)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            versusType = reader.ReadByte();

            // As in the lobby reply, any type byte other than Action maps to the highlight info.
            MyClub.VersusInfo vInfo = versusType != (byte)MyClub.VersusType.Action ? myClubMgr.versus.highlight : myClubMgr.versus.action;
            if(null != vInfo)
            {
                vInfo.record.teamSeasonRecordPage = reader.ReadInt32();
                // The last-page flag comes from the return code rather than from the body, so the
                // reply must pass isOK while carrying S_PAGE_IS_LASTPAGE.
                vInfo.record.isTeamSeasonRecordMaxPage = r.returnCode == ReturnCode.S_PAGE_IS_LASTPAGE;
                byte cnt = reader.ReadByte();
                // The old list is cleared only when the page carries entries, so an empty page
                // leaves the previously shown records in place.
                if (cnt > 0)
                {
                    vInfo.ClearTeamSeasonRecord();
                }
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.VersusRecentRecord info = new MyClub.VersusRecentRecord();

                    byte mt = reader.ReadByte();
                    int tierEloPoint = reader.ReadInt32();
                    int awayTID = reader.ReadInt32();
                    int homeTID = reader.ReadInt32();
                    string userName = reader.ReadString();
                    short awayScore = reader.ReadInt16();
                    short homeScore = reader.ReadInt16();
                    byte uniformTID = reader.ReadByte();
                    int getPoint = reader.ReadInt32();
                    double date = reader.ReadDouble();
                    // The arguments are passed in read order: away score, home score, result byte,
                    // date; getPoint is set separately afterward.
                    MyClub.VersusRecentTeam teamInfo = new MyClub.VersusRecentTeam(awayTID, homeTID, userName, 0, uniformTID, awayScore, homeScore, mt, date);
                    teamInfo.team.getPoint = getPoint;
                    info.SetTeamInfo(teamInfo);
                    vInfo.AddTeamSeasonRecord(info);
                }

                // Sorting runs once after all entries of the page have been added.
                vInfo.OnSortTeamSeasonRecord();
            }
            return r;
        }

        public static Result OnSend_R_VERSUS_RECORD_TEAM(byte btType)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM);
            pw.Serialize(btType);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// The team and player record replies only release the lock and return the header; no body
        /// is read here.
        /// </summary>
        public static Result OnRecv_A_VERSUS_RECORD_TEAM(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

        public static Result OnSend_R_VERSUS_RECORD_PLAYER(byte btType)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER);
            pw.Serialize(btType);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_RECORD_PLAYER(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

        public static Result OnSend_R_VERSUS_RECORD_TOTAL(byte btType)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL);
            pw.Serialize(btType);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_RECORD_TOTAL(PacketRead reader, out byte versusType)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL);

			WaitingUI.Active(false, null);

			// The out parameter is set before the Result check because C# requires it on every
			// return path, so an error reply yields type 0.
			versusType = 0;
            Result r = new Result(reader);
            if (!r.isOK)
                return r;

            versusType = reader.ReadByte();
            MyClub.VersusInfo vInfo = versusType != (byte)MyClub.VersusType.Action ? myClubMgr.versus.highlight : myClubMgr.versus.action;
            int[] data = new int[18];
            int teamTID = myClubMgr.teamTID;
            
            // Both the seasonal list and the all-time totals are cleared before refilling, so a
            // reply replaces the previous data rather than adding to it.
            vInfo.record.teamTotalRecords.Clear();
            vInfo.record.teamTotalAllRecords.Clear();

            vInfo.record.teamTotalAllRecords.win = reader.ReadInt32();
            vInfo.record.teamTotalAllRecords.draw = reader.ReadInt32();
            vInfo.record.teamTotalAllRecords.lose = reader.ReadInt32();
            vInfo.record.teamTotalAllRecords.maxSuccessive = reader.ReadInt32();
            // The all-time block holds win, draw, lose and max streak, then 18 Int32 pitcher stats
            // and 18 Int32 batter stats. All 18 batter types are applied here, unlike in the
            // per-player loops.
            vInfo.record.teamTotalAllRecords.pitcherRec = new PitcherRecord(0, 0, 0);
            for (int j = 0; j < 18; ++j)
            {
				vInfo.record.teamTotalAllRecords.pitcherRec.SetRecord((PitcherRecord.Type)j, reader.ReadInt32());
            }
            vInfo.record.teamTotalAllRecords.batterRec = new BatterRecord(0, 0, 0);
            for (int j = 0; j < 18; ++j)
            {
				vInfo.record.teamTotalAllRecords.batterRec.SetRecord((BatterRecord.Type)j, reader.ReadInt32());
            }
            // Each season entry repeats the all-time layout, prefixed by its season index.
            byte seasonalCount = reader.ReadByte();
            for (int i = 0; i < seasonalCount; ++i)
            {
                MyClub.VersusSeasonRecord rec = new MyClub.VersusSeasonRecord();
                rec.seasonIdx = reader.ReadInt32();
                rec.win = reader.ReadInt32();
                rec.draw = reader.ReadInt32();
                rec.lose = reader.ReadInt32();
                rec.maxSuccessive = reader.ReadInt32();
                rec.pitcherRec = new PitcherRecord(0, 0, 0);
                for (int j = 0; j < 18; ++j)
                {
					rec.pitcherRec.SetRecord((PitcherRecord.Type)j, reader.ReadInt32());
                }
                rec.batterRec = new BatterRecord(0, 0, 0);
                for (int j = 0; j < 18; ++j)
                {
					rec.batterRec.SetRecord((BatterRecord.Type)j, reader.ReadInt32());
                }
                vInfo.record.teamTotalRecords.Add(rec);
            }
            // ResetTotalRecord runs between the team totals and the per-player section.
            vInfo.ResetTotalRecord();

            byte pitcherRecCnt = reader.ReadByte();
            for (int i = 0; i < pitcherRecCnt; ++i)
            {
                int cardUID = reader.ReadInt32();
                // Per-player totals use Int32 stats, whereas the lobby reply sends Int16
                // per-player stats. Mixing up the two widths misaligns every later field.
                for (int j = 0; j < 18; ++j)
                    data[j] = reader.ReadInt32();

                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                if (player != null)
                {
                    PitcherRecord rec = vInfo.MakePitcherTotalRecord(player.cardUID, player.cardTID, teamTID);
                    for (int j = 0; j < 18; ++j)
                    {
                        rec.SetRecord((PitcherRecord.Type)j, data[j]);
                    }
                    rec.SetBaseInfo((int)player.mainPosition);
                }
                vInfo.record.lstTotalPitcherUID.Add(cardUID);
            }

			byte batterRecCnt = reader.ReadByte();
            for (int i = 0; i < batterRecCnt; ++i)
            {
                int cardUID = reader.ReadInt32();
                for (int j = 0; j < 18; ++j)
                    data[j] = reader.ReadInt32();

                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                if (player != null)
                {
                    BatterRecord rec = vInfo.MakeBatterTotalRecord(player.cardUID, player.cardTID, teamTID);
                    // As in the lobby reply, 18 batter values are read but only the first 15 are
                    // applied.
                    for (int j = 0; j < 15; ++j)
                    {
                        rec.SetRecord((BatterRecord.Type)j, data[j]);
                    }
                    rec.SetBaseInfo((int)player.mainPosition);
                }
                vInfo.record.lstTotalBatterUID.Add(cardUID);
            }

            return r;
        }

        /// <summary>
        /// The inning and try-count bytes are written in that order.
        /// </summary>
        public static Result OnSend_R_VERSUS_ACTION_Q_JOIN(byte inning, byte btTryCount)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN);
            pw.Serialize(inning);
            pw.Serialize(btTryCount);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_ACTION_Q_JOIN(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

        public static Result OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE()
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE))
				return Result.Locked;
			
			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            // The reply carries the game number, then the match server address and port.
            int gameNo = reader.ReadInt32();
            string dsAddress = reader.ReadStringA();
            // The port comes as a signed Int16 and is reinterpreted as ushort, so ports above
            // 32767 survive: a read value of -25536 becomes 40000.
            ushort dsPort = (ushort)reader.ReadInt16();
			myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;
            netMgr.UpdateAddress(SERVER_TYPE.ASERVER, dsAddress, dsPort);
			// The address must be updated before connecting so the connection uses the server just
			// received. The connection result is delivered to OnConnectResult_MyClub.
			netMgr.ConnectToServerEx(lo ?? (lo = OnConnectResult_MyClub), SERVER_TYPE.ASERVER);
			return r;
        }

        public static Result OnSend_R_VERSUS_Q_CANCEL(MyClub.VersusType type)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL);
            // The versus type enum is narrowed to a byte on the wire.
            pw.Serialize((byte)type); 
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_Q_CANCEL(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

        public static Result OnSend_R_VERSUS_ACTION_Q_EXTEND()
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_ACTION_Q_EXTEND(PacketRead reader, out int extendGradeTID)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND);

			WaitingUI.Active(false, null);

			// The out value is zeroed before the Result check so error replies return 0.
			extendGradeTID = 0;
            Result r = new Result(reader);
            if (!r.isOK)
                return r;

            extendGradeTID = reader.ReadInt32();
            return r;
        }

        public static Result OnSend_R_VERSUS_HIGHLIGHT_Q_EXTEND()
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_HIGHLIGHT_Q_EXTEND(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
            if (!r.isOK)
                return r;

            return r;
        }

        /// <summary>
        /// Only the retry count byte is sent; the reply carries the whole match setup.
        /// </summary>
        public static Result OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN(byte RetryCount)
        {
			if (false == Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN))
				return Result.Locked;

			WaitingUI.Active(true, null);

			PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN);
			pw.Serialize(RetryCount);
            return pw.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN);

			WaitingUI.Active(false, null);

			Result r = new Result(reader);
			// A matching-failed code passes isOK yet has no match body, so it also returns before
			// any further reads.
			if (!r.isOK || r.returnCode == ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL)
				return r;

			Match.DataLoader loader = new Match.DataLoader();
			Match.GameLoader gameLoader = new Match.GameLoader();
			// The match info is created here but published to highlight.matchInfo only at the end,
			// after parsing succeeds.
			MyClub.VersusMatchInfo info = new MyClub.VersusMatchInfo(MyClub.VersusType.Highlight);

			byte isAwayTeamHighlight = reader.ReadByte();
            int matchStadiumTID = reader.ReadInt32();
            int matchTime = reader.ReadInt32();
            int seasonNo = reader.ReadInt32();
            byte hardLevel = reader.ReadByte();

            // The flag is true when the byte is 0. It decides which of loader.homeRecord and
            // awayRecord receives each recent-record block below.
            bool isMyTeam = isAwayTeamHighlight == 0 ? true : false;
			// The rank and staff/equipment levels are collected into locals because they are
			// applied only after both teams' players are read.
			int homeRank = 0, homeRankPoint = 0, awayRank = 0, awayRankPoint = 0;
			int awayStaffidLevel = 0, awayEquipidLevel = 0, awayEquipslLevel = 0, awayAdentureidLevel = 0;
			int homeStaffidLevel = 0, homeEquipidLevel = 0, homeEquipslLevel = 0, homeAdentureidLevel = 0;
			{
				// The away team block comes first and the home team block repeats the same field
				// order. Any change to one must be mirrored in the other and on the server.
				loader.awayTeamData.userID = reader.ReadInt32();
				loader.awayTeamData.teamName = reader.ReadString();
				loader.awayTeamData.teamTID = reader.ReadInt32();
				loader.awayTeamData.teamUniformTID = reader.ReadInt32();
				awayEquipidLevel = reader.ReadInt32();
				awayEquipslLevel = reader.ReadInt32();
				awayAdentureidLevel = reader.ReadInt32();
				loader.awayTeamData.emblemTID = reader.ReadInt32();
				loader.awayTeamData.countryCode = reader.ReadByte();
				// A team is flagged as the user's when its user id equals the logged-in account
				// id.
				loader.awayTeamData.isUserTeam = (loader.awayTeamData.userID == userInfo.accountID);
				loader.awayTeamData.starter = reader.ReadByte();
				awayRank = reader.ReadInt32();
				awayRankPoint = reader.ReadInt32();
				// A uniform id of 0 falls back to the team's default uniform from TeamListTBL; it
				// is left at 0 when the table has no row.
				if (loader.awayTeamData.teamUniformTID == 0) {
					TeamListData teamListData = TeamListTBL.GetData(loader.awayTeamData.teamTID);
					if (teamListData != null) {
						loader.awayTeamData.teamUniformTID = teamListData.teamUniform;
					}
				}
			}
			{
				loader.homeTeamData.userID = reader.ReadInt32();
				loader.homeTeamData.teamName = reader.ReadString();
				loader.homeTeamData.teamTID = reader.ReadInt32();
				loader.homeTeamData.teamUniformTID = reader.ReadInt32();
				homeEquipidLevel = reader.ReadInt32();
				homeEquipslLevel = reader.ReadInt32();
				homeAdentureidLevel = reader.ReadInt32();
				loader.homeTeamData.emblemTID = reader.ReadInt32();
				loader.homeTeamData.countryCode = reader.ReadByte();
				loader.homeTeamData.isUserTeam = (loader.homeTeamData.userID == userInfo.accountID);
				loader.homeTeamData.starter = reader.ReadByte();
				homeRank = reader.ReadInt32();
				homeRankPoint = reader.ReadInt32();
				if (loader.homeTeamData.teamUniformTID == 0) {
					TeamListData teamListData = TeamListTBL.GetData(loader.homeTeamData.teamTID);
					if (teamListData != null) {
						loader.homeTeamData.teamUniformTID = teamListData.teamUniform;
					}
				}
			}
			// Player lists arrive away first (i == 0) and then home (i == 1).
			for (int i = 0; i < 2; ++i)
			{
				if (i == 1)
					OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out loader.homeTeamData.players);
				else
					OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out loader.awayTeamData.players);
			}
			// Staff levels are read away first and then home, after both player lists.
			OnRead_A_STAFF_MYCLUB(reader, ref awayStaffidLevel);
			OnRead_A_STAFF_MYCLUB(reader, ref homeStaffidLevel);
			{
				// Each recent-record entry is a state byte, away and home team ids, two scores, a
				// result byte and a date. Entries are always read in full before being stored.
				byte awayTeamRecentRecordTotalCount = reader.ReadByte();
				for (byte i = 0; i < awayTeamRecentRecordTotalCount; ++i)
				{
					byte state = reader.ReadByte();
					int firstTeamTID = 0;
					int secondTeamTID = 0;
					int awayTID = reader.ReadInt32();
					int homeTID = reader.ReadInt32();
					short firstTeamScore = reader.ReadInt16();
					short secondTeamScore = reader.ReadInt16();
					byte result = reader.ReadByte();
					double date = reader.ReadDouble();
					// A state of 0 keeps the away/home order; any other value swaps the team ids
					// into the first and second slots. The scores stay in their read order either
					// way.
					if (state == 0)
					{
						firstTeamTID = awayTID;
						secondTeamTID = homeTID;
					}
					else
					{
						firstTeamTID = homeTID;
						secondTeamTID = awayTID;
					}

					Match.xTeamRecentRecord recentRecord = new Match.xTeamRecentRecord();
					recentRecord.awayTeamTID = firstTeamTID;
					recentRecord.homeTeamTID = secondTeamTID;
					recentRecord.awayScore = firstTeamScore;
					recentRecord.homeScore = secondTeamScore;
					// 0이면 승리함 1이면 패배 2이면 무승부
					recentRecord.state = result;
					recentRecord.date = date;
					// With isMyTeam true, the first record block goes to homeRecord and the second
					// to awayRecord; otherwise the assignment is reversed.
					if (isMyTeam)
					{
						loader.homeRecord.Add(recentRecord);
					}
					else
					{
						loader.awayRecord.Add(recentRecord);
					}
				}
			}
			{
				byte homeTeamRecentRecordTotalCount = reader.ReadByte();
				for (byte i = 0; i < homeTeamRecentRecordTotalCount; ++i)
				{
					byte state = reader.ReadByte();
					int firstTeamTID = 0;
					int secondTeamTID = 0;
					int awayTID = reader.ReadInt32();
					int homeTID = reader.ReadInt32();
					short firstTeamScore = reader.ReadInt16();
					short secondTeamScore = reader.ReadInt16();
					byte result = reader.ReadByte();
					double date = reader.ReadDouble();
					if (state == 0)
					{
						firstTeamTID = awayTID;
						secondTeamTID = homeTID;
					}
					else
					{
						firstTeamTID = homeTID;
						secondTeamTID = awayTID;
					}
					Match.xTeamRecentRecord recentRecord = new Match.xTeamRecentRecord();
					recentRecord.awayTeamTID = firstTeamTID;
					recentRecord.homeTeamTID = secondTeamTID;
					recentRecord.awayScore = firstTeamScore;
					recentRecord.homeScore = secondTeamScore;
					// 0이면 승리함 1이면 패배 2이면 무승부
					recentRecord.state = result;
					recentRecord.date = date;
					if (isMyTeam)
					{
						loader.awayRecord.Add(recentRecord);
					}
					else
					{
						loader.homeRecord.Add(recentRecord);
					}
				}
			}
			// The four season-record reads must follow this order: away with false, away with
			// true, home with false, home with true. This matches the stream layout, and each call
			// fills gameLoader through its ref argument.
			OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, loader.awayTeamData.players, ref gameLoader);
			OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Away, loader.awayTeamData.players, ref gameLoader);
			OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, loader.homeTeamData.players, ref gameLoader);
			OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, loader.homeTeamData.players, ref gameLoader);
			{
				{
					// Head coach and equipment levels are applied to each side's players only
					// after the season records are read, using the levels gathered earlier.
					MyClub.Utility.OnActiveHeadCoach(homeStaffidLevel, ref loader.homeTeamData.players);
					{
						MyClub.Utility.OnActiveEquip(homeEquipidLevel, ref loader.homeTeamData.players);
						MyClub.Utility.OnActiveEquip(homeAdentureidLevel, ref loader.homeTeamData.players);

						if (loader.homeTeamData.teamUniformTID == 0) {
							TeamListData teamListData = TeamListTBL.GetData(loader.homeTeamData.teamTID);
							if (teamListData != null) {
								loader.homeTeamData.teamUniformTID = teamListData.teamUniform;
							}
						}
					}
				}
				{
					MyClub.Utility.OnActiveHeadCoach(awayStaffidLevel, ref loader.awayTeamData.players);
					{
						MyClub.Utility.OnActiveEquip(awayEquipidLevel, ref loader.awayTeamData.players);
						MyClub.Utility.OnActiveEquip(awayAdentureidLevel, ref loader.awayTeamData.players);

						if (loader.awayTeamData.teamUniformTID == 0) {
							TeamListData teamListData = TeamListTBL.GetData(loader.awayTeamData.teamTID);
							if (teamListData != null) {
								loader.awayTeamData.teamUniformTID = teamListData.teamUniform;
							}
						}
					}
				}
			}

			// The inning range comes from the first row of PlayTypeSettingTBL. The defaults of the
			// loader are kept only if that row is null.
			PlayTypeSettingData playTypeSettingData = PlayTypeSettingTBL.GetListData()[0];
			if (playTypeSettingData != null)
			{
				loader.startInning = playTypeSettingData.startInning;
				loader.endInning = playTypeSettingData.endInning;
			}
			loader.stadiumTID = matchStadiumTID;
			// The game number comes from the local highlight match count rather than from the
			// packet, and the season number comes from the versus manager.
			loader.gameNo = myClubMgr.versus.highlight.matchCount;
			loader.seasonNo = myClubMgr.versus.seasonNo;

			// The game is set up with isNetMode off, as a highlight play type starting at inning
			// 1.
			gameLoader.isNetMode = false;
			gameLoader.playType = Match.PlayType.Highlight;
			gameLoader.playInning = 1;
			// The loader data is applied before the game loader and the module type. The team
			// summaries below then read their starting pitchers back from matchDataMgr.teamMgr.
			loader.ApplyMatchData(myClubMgr.versus.matchDataMgr);
			myClubMgr.versus.matchDataMgr.ApplyGameLoader(gameLoader);
			myClubMgr.versus.matchDataMgr.SetModuleType(Match.PlayModuleType.NetHighlight);

			MyClub.VersusMatchTeam awayMatchTeamInfo = new MyClub.VersusMatchTeam();
			awayMatchTeamInfo.userKey = loader.awayTeamData.userID;
			awayMatchTeamInfo.teamTID = loader.awayTeamData.teamTID;
			awayMatchTeamInfo.emblem = loader.awayTeamData.emblemTID;
			awayMatchTeamInfo.name = loader.awayTeamData.teamName;
			awayMatchTeamInfo.pitcherIdx = loader.awayTeamData.starter;
			awayMatchTeamInfo.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
			// Ranks are stored under the highlight type, with the rank and point read from this
			// team's block.
			awayMatchTeamInfo.rank.SetRank((int)MyClub.VersusType.Highlight, awayRank, awayRankPoint);

			MyClub.VersusMatchTeam homeMatchTeamInfo = new MyClub.VersusMatchTeam();        
			homeMatchTeamInfo.userKey = loader.homeTeamData.userID;
			homeMatchTeamInfo.teamTID = loader.homeTeamData.teamTID;
			homeMatchTeamInfo.emblem = loader.homeTeamData.emblemTID;
			homeMatchTeamInfo.name = loader.homeTeamData.teamName;
			homeMatchTeamInfo.pitcherIdx = loader.homeTeamData.starter;
			homeMatchTeamInfo.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
			homeMatchTeamInfo.rank.SetRank((int)MyClub.VersusType.Highlight, homeRank, homeRankPoint);
			
            info.awayTeam = awayMatchTeamInfo;
            info.homeTeam = homeMatchTeamInfo;
            info.stadiumID = matchStadiumTID;
            // Publishing the assembled info is the last step, so a reply that returned early
            // leaves the previous matchInfo unchanged.
            myClubMgr.versus.highlight.matchInfo = info;
			return r;
        }
    }
}
