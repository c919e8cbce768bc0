/*
 * Builds and parses the client-server packets for mail (listing, receiving and deleting),
 * matchmaking and game join, end-of-game results and rewards, play patterns and in-game
 * substitutions. Every request sender except the league overall sync follows one sequence:
 * Packet.Lock on its protocol, show WaitingUI, serialize fields with a PacketWriter, then send,
 * returning Locked, Failed or OK. The matching OnRecv handler unlocks that same protocol and hides
 * WaitingUI before it reads the Result, so the lock is released whether or not the server reports
 * success. Readers consume the PacketRead stream strictly in wire order, reading and discarding
 * unused fields so later fields stay aligned, and most repeated sub-structures are prefixed by a
 * one-byte count.
 */
using System.Collections.Generic;
using Match;

namespace Net
{
    public static partial class GProtocol
    {
        #region I Game

        /// <summary>
        /// Sends the team overall as one byte without taking a protocol lock or showing WaitingUI,
        /// so repeated calls are never refused with Locked and no receive handler here has anything
        /// to release.
        /// </summary>
        public static Result OnSend_N_LEAGUE_OVERALL_SYNC(byte teamOverall)
        {
            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE.N_LEAGUE_OVERALL_SYNC, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.Serialize(teamOverall);

            Result lastResult = Result.OK;

            // OK only means the packet was handed off; the server's answer, if any, is not awaited
            // here.
            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }

        #endregion

        #region R Game

        /// <summary>
        /// Requests a page of the mail list. If the protocol is already locked by an earlier
        /// unanswered request, this returns Locked before touching the UI, so callers must treat
        /// Locked as "a request is still pending" rather than as an error.
        /// </summary>
        public static Result OnSend_R_MAILITEM_LIST(int mailIndex, int mailCount)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_LIST))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE.R_MAILITEM_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);

            // Wire order is mailIndex then mailCount, both Int32; the server reply is handled by
            // OnRecv_A_MAILITEM_LIST.
            pw.Serialize(mailIndex);
            pw.Serialize(mailCount);

            Result lastResult = Result.OK;

            // A send failure returns Failed; the network manager has already released the lock and
            // the waiting UI.
            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }


        /// <summary>
        /// Parses the mail list reply. The unlock and WaitingUI hide run before the Result is read,
        /// so they happen on success and failure alike. mails stays null unless the result is OK,
        /// so callers must check the returned Result or the null before using it.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_LIST(PacketRead reader, out MailListData mails)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_LIST);

            WaitingUI.Active(false);

            mails = null;

            Result lastResult = new Result(reader);

            if (lastResult.isOK)
            {
                mails = new MailListData();

                // The unread and total counts are read only to advance the stream past them; only
                // the maximum is kept.
                int unReadMail = reader.ReadInt32();
                int totalMail = reader.ReadInt32();
                int maxMail = reader.ReadInt32();

                // The count is one byte, so one reply carries at most 255 mails; a count of 0
                // yields an empty list rather than null.
                byte mailCount = reader.ReadByte();

                for (int iMail = 0; iMail < mailCount; ++iMail)
                {
                    MailData temp = new MailData();
                    // MailData.Read consumes exactly one mail record, so the loop leaves the
                    // reader positioned on the next one.
                    temp.Read(reader);

                    mails.mailDatas.Add(temp);
                }

                mails.maxMailCount = maxMail;
            }

            return lastResult;
        }

        #endregion

        #region S Game
        /// <summary>
        /// Claims the attachments of a single mail. It shares the R_MAILITEM_RECV protocol and lock
        /// with OnSend_R_MAILITEM_RECV_ALL, so only one of the two can be outstanding at a time.
        /// </summary>
        public static Result OnSend_R_MAILITEM_RECV(int mailUID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_RECV))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE.R_MAILITEM_RECV, PACKET_ENCRYPT_TYPE.pET_NONE);

            // The first byte is the MailRecvType single marker, followed by one Int32 mail UID.
            pw.Serialize((byte)MailRecvType.mRT_SINGLE);
            pw.Serialize(mailUID);

            Result lastResult = Result.OK;

            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }

        /// <summary>
        /// Claims attachments for several mails in one request, sending at most the first five UIDs
        /// of the list.
        /// </summary>
        public static Result OnSend_R_MAILITEM_RECV_ALL(List<int> mailUIDs)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_RECV))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE.R_MAILITEM_RECV, PACKET_ENCRYPT_TYPE.pET_NONE);

            // Caps the batch at five. For example 8 UIDs send only indexes 0 to 4 and the rest are
            // left for a later call; an empty list sends a count of 0 and no UIDs. A null list
            // throws here, after the lock and WaitingUI are already taken.
            int receiveCount = UnityEngine.Mathf.Min(5, mailUIDs.Count);

            // Here the first byte is the UID count, in the position where the single-mail request
            // writes its receive type.
            pw.Serialize((byte)receiveCount);

            for (int index = 0; index < receiveCount; ++index)
            {
                pw.Serialize(mailUIDs[index]);
            }

            Result lastResult = Result.OK;

            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }


        /// <summary>
        /// Parses the reply to either receive request. mailRecvData stays null unless the result is
        /// OK.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_RECV(PacketRead reader, out MailRecvData mailRecvData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_RECV);

            WaitingUI.Active(false);

            mailRecvData = null;

            Result lastResult = new Result(reader);

            if (lastResult.isOK)
            {
                mailRecvData = new MailRecvData();

                // These sections must be read in this exact order: mails, money, items, cards,
                // emblem, UI skin, then the user currency block. Each reader advances the shared
                // stream, so reordering or skipping one misaligns every later field.
                mailRecvData.ReadMails(reader);
                mailRecvData.ReadMoney(reader);
                // Items and cards are read with the item manager and the club roster passed in, so
                // those managers must exist before a receive reply arrives.
                mailRecvData.ReadItems(reader, itemMgr);
                mailRecvData.ReadCards(reader, myClubMgr.roster);

                #region emblem & uiskin
                Net.GProtocol.OnRead_A_EMBLEM_INFO(reader);
                Net.GProtocol.OnRead_A_UISKIN_INFO(reader);
                #endregion

                #region userinfo
                // The currency block is laid out as gold, cash and mileage (Int64 each), team SP
                // (Int32), team TP (Int64) and the daily mission point (Int32); these values
                // overwrite the user's stored amounts.
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();
                int teamSP = reader.ReadInt32();
                long teamTP = reader.ReadInt64();
                // Not read from the packet; this stays 0 and the packet has no field at this
                // position.
                int teamOverall = 0;    // deprecated
                int dailyMissionPoint = reader.ReadInt32();

                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);

                userInfo.SetMoney(MoneyType.MyClubSP, teamSP);
                userInfo.SetMoney(MoneyType.MyClubTP, teamTP);
                userInfo.SetMoney(MoneyType.MyClubTeamSP, teamOverall);

                userInfo.SetMoney(MoneyType.ChallengePoint, dailyMissionPoint);
                #endregion

            }

            return lastResult;
        }
        #endregion

        #region D Game

        /// <summary>
        /// Deletes one mail by its UID; the wire body is that single Int32.
        /// </summary>
        public static Result OnSend_R_MAILITEM_DELETE(int mailUID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_DELETE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE.R_MAILITEM_DELETE, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.Serialize(mailUID);

            Result lastResult = Result.OK;

            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }

        /// <summary>
        /// Parses the delete reply; delData stays null unless the result is OK, and only the
        /// affected mail list is read.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_DELETE(PacketRead reader, out MailDelData delData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_DELETE);

            WaitingUI.Active(false);

            delData = null;

            Result lastResult = new Result(reader);

            if (lastResult.isOK)
            {
                delData = new MailDelData();

                delData.ReadMails(reader);
            }

            return lastResult;
        }
        #endregion

        #region A Game

        /// <summary>
        /// Asks to join a match. It uses the PROTOCOL_TYPE_AX enum, SerializeA for the device ID
        /// string and SendPacketAx, unlike the mail requests.
        /// </summary>
        public static Result OnSend_R_USER_JOIN(string deviceID, int matchID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE_AX.R_USER_JOIN))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.R_USER_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.SerializeA(deviceID);
            // Wire order is the device ID string, then the match ID as Int32.
            pw.Serialize(matchID);

            Result lastResult = Result.OK;

            if (false == pw.SendPacketAx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }

        /// <summary>
        /// Unlocks R_USER_JOIN and hides WaitingUI, then logs the server return code when the
        /// result is not OK; no body fields are read either way.
        /// </summary>
        public static Result OnRecv_A_USER_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_USER_JOIN);

            WaitingUI.Active(false);

            Result lastResult = new Result(reader);

            if (false == lastResult.isOK)
            {
                UnityEngine.Debug.LogErrorFormat("Failed OnRecv_A_USER_JOIN : Return Code {0}", lastResult.server);
            }

            return lastResult;
        }

        /// <summary>
        /// Handles the matchmaking notice. It reads the game number, mode, server IP and port,
        /// points the ASERVER address at that endpoint and starts a connection, with per-mode
        /// handling below. An unknown mode does nothing beyond the reads, but matchID is still set
        /// to the game number.
        /// </summary>
        public static void OnRecv_E_MATCH_MATCHING(PacketRead reader, out int matchID)
        {
            int gameNo = reader.ReadInt32();
            byte gameMode = reader.ReadByte();
            string ip = reader.ReadStringA();
            // The port travels as Int16 and is cast to ushort, so high ports survive the signed
            // read: for example 50000 is read as -15536 and cast back to 50000.
            ushort port = (ushort)reader.ReadInt16();

            switch (gameMode)
            {
                case MATCHING_MODE.QUICK_PLAY:
                    // Quick play stores the game number in the quick-match data manager before
                    // connecting, so it is set when the connection result handler runs.
                    quickMatchMgrX.matchInfo.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, port);
                    // The connection callback field for this mode is assigned only while it is
                    // null, so later matches reuse the same delegate.
                    if (null == li)
                    {
                        li = OnConnectResult_QuickMatch;
                    }
                    netMgr.ConnectToServerEx(li, SERVER_TYPE.ASERVER);

                    // If the quick-match scene is not current it is loaded with the vsUser
                    // sub-scene as its argument; if it is already current, only the sub-scene is
                    // switched, avoiding a reload.
                    QuickMatchSceneX qm = AppScene.scene as QuickMatchSceneX;
                    if (null == qm)
                    {
                       AppScene.Load(SceneType.QuickMatchSceneX, (int)QuickMatchSubSceneX.Type.vsUser);
                    }
                    else
                    {
                        qm.ChangeSubScene(QuickMatchSubSceneX.Type.vsUser);
                    }


                    break;

                // Friend battle follows the quick play path but uses its own callback field and
                // opens the vsFriend sub-scene.
                case MATCHING_MODE.FRIEND_BATTLE:
                    quickMatchMgrX.matchInfo.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, port);
                    if (null == lj)
                    {
                        lj = OnConnectResult_QuickMatch;
                    }
                    netMgr.ConnectToServerEx(lj, SERVER_TYPE.ASERVER);

                    QuickMatchSceneX qm2 = AppScene.scene as QuickMatchSceneX;
                    if (null == qm2)
                    {
                        AppScene.Load(SceneType.QuickMatchSceneX, (int)QuickMatchSubSceneX.Type.vsFriend);
                    }
                    else
                    {
                        qm2.ChangeSubScene(QuickMatchSubSceneX.Type.vsFriend);
                    }

                    break;

                // Both my-club modes store the game number in the club versus data manager and
                // connect, without any scene change here.
                case MATCHING_MODE.MY_CLUB:
                    myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, port);
                    if (null == lk)
                    {
                        lk = OnConnectResult_MyClub;
                    }
                    netMgr.ConnectToServerEx(lk, SERVER_TYPE.ASERVER);
                    break;

                case MATCHING_MODE.MY_CLUB_FRIEND:
                    myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, port);
                    if (null == ll)
                    {
                        ll = OnConnectResult_MyClub;
                    }
                    netMgr.ConnectToServerEx(ll, SERVER_TYPE.ASERVER);
                    break;

                // The championship mode also stores the game number, cast to uint, as the
                // championship match ID.
                case MATCHING_MODE.CHAMPIONSHDIP:
                    champMgr.matchID = (uint)gameNo;
                    champMgr.matchMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, port);
                    if (null == lm)
                    {
                        lm = OnAConnectResult_Official;
                    }

                    netMgr.ConnectToServerEx(lm, SERVER_TYPE.ASERVER);

                    break;
            }

            matchID = gameNo;
        }


        /// <summary>
        /// Fills the game loader from the end-of-game result packet. The field order is fixed by
        /// the server: header bytes, inning scores, player lists, substitutions, records, decision
        /// pitchers, then the situation log. Team identities come from matchMgr, not the packet, so
        /// matchMgr must already describe the finished game. Always returns true.
        /// </summary>
        public static bool OnRead_E_MATCH_GAME_RESULT(PacketRead reader, ref Match.DataManager matchMgr, ref Match.GameLoader gLoader)
        {
            PlayType playType = PlayType.Play;

            // The win team, limit inning, saved game type, MVP type and play game type are read
            // only to keep the stream aligned; none of them reach the loader.
            byte winTeam = reader.ReadByte();   // deprecated
            byte limitInning = reader.ReadByte();
            int savedGameType = reader.ReadByte();
            int mvpType = reader.ReadByte();
            byte playGameType = reader.ReadByte();

            byte cPlayInning = reader.ReadByte();
            byte cPlayInningType = reader.ReadByte();

            gLoader.isNetMode = true;
            gLoader.playType = playType;

            gLoader.homeTeamInfo.teamTID = matchMgr.homeTeamTID;
            gLoader.homeTeamInfo.userID = matchMgr.teamMgr.homeTeam.userCode;

            gLoader.awayTeamInfo.teamTID = matchMgr.awayTeamTID;
            gLoader.awayTeamInfo.userID = matchMgr.teamMgr.awayTeam.userCode;

            gLoader.playInning = cPlayInning;
            // The inning type comes from cPlayInningType.
            gLoader.playInningType = (InningType)cPlayInningType;

            // The inning score count is Int16, unlike the byte counts elsewhere; each entry is
            // inning byte, inning type byte and Int16 runs.
            int inningScoreListCount = reader.ReadInt16();
            for (int iScore = 0; iScore < inningScoreListCount; ++iScore)
            {
                int inning = reader.ReadByte();
                InningType byteType = (InningType)reader.ReadByte();
                int value = reader.ReadInt16();

                // Top half scores go to the away team and bottom half scores to the home team; any
                // other inning type is consumed from the stream but dropped.
                switch (byteType)
                {
                    case InningType.Top:
                        gLoader.awayTeamInfo.inningScore.Add(new xInningScore(inning, value));
                        break;

                    case InningType.Bottom:
                        gLoader.homeTeamInfo.inningScore.Add(new xInningScore(inning, value));
                        break;
                }
            }

            // Lineups and substitutions are read away first then home, while the record blocks
            // below are read home first then away; this mirrors the wire layout and must not be
            // unified.
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.awayTeamInfo.players);
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.homeTeamInfo.players);

            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.homeTeamInfo.changeDatas);

            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.batterRecords);

            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.batterRecords);

            // The winning, losing and saving pitchers arrive as three Int32 card IDs in this
            // order.
            gLoader.winPitcherID = reader.ReadInt32();
            gLoader.losePitcherID = reader.ReadInt32();
            gLoader.savePitcherID = reader.ReadInt32();

            // 진행 상황
            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);

            return true;
        }

        /// <summary>
        /// Applies each (type, value) reward pair from the packet to gReward, logging it, then
        /// derives the combined "Add" totals. Always returns true.
        /// </summary>
        public static bool OnRead_E_MATCH_REWARD(PacketRead reader, ref GameReward gReward)
        {
            int rewardCount = reader.ReadByte();
            for (int i = 0; i < rewardCount; ++i)
            {
                GameReward.Type type = (GameReward.Type)reader.ReadByte();
                int value = reader.ReadInt32();
                gReward.SetReward(type, value);

                UnityEngine.Debug.Log(string.Format("[MATCH RESULT] {0}:{1}", type.ToString(), value));
            }

            long total = 0;

            total = 0;
            // Each _Add value is the sum of its component rewards and is set only when that sum is
            // positive. For example a rank-point result of 10 and a win streak bonus of 5 set
            // MyClubRankPoint_Add to 15, while all-zero components leave the _Add entry untouched.
            total += gReward.GetReward(GameReward.Type.EXP_Result);
            if (0 < total)
            {
                gReward.SetReward(GameReward.Type.EXP_Add, total);
            }

            total = 0;
            total += gReward.GetReward(GameReward.Type.MyClubRankPoint_Result);
            total += gReward.GetReward(GameReward.Type.MyClubRankPoint_WinStreak);
            if (0 < total)
            {
                gReward.SetReward(GameReward.Type.MyClubRankPoint_Add, total);
            }

            total = 0;
            total += gReward.GetReward(GameReward.Type.MyClubReward_Result);
            total += gReward.GetReward(GameReward.Type.MyClubReward_Record);
            total += gReward.GetReward(GameReward.Type.MyClubReward_Mastery);
            if (0 < total)
            {
                gReward.SetReward(GameReward.Type.MyClubReward_Add, total);
            }

            // Unlike the totals above, the championship preliminary total is set even when it is
            // 0.
            total = 0;
            total += gReward.GetReward(GameReward.Type.ChampPreliminaryPoint_Result);
            gReward.SetReward(GameReward.Type.ChampPreliminaryPoint_Add, total);

            return true;
        }
        #endregion

        #region ### PRIVATE ###
        /// <summary>
        /// Writes the game situation log kept by gKeeper: a count byte, then for each entry the
        /// card ID and eight bytes. The count is truncated to a byte, so only the first 255
        /// situations are sent.
        /// </summary>
        static void OnPack_MATCH_SITUATION(Net.PacketWriter pw, GameKeeper gKeeper)
        {
            byte situationCount = (byte)gKeeper.situationCount;

            pw.Serialize(situationCount);
            for (int i = 0; i < situationCount; ++i)
            {
                GameSituationInfo gsInfo = gKeeper.GetSituation(i);
                if (null == gsInfo)
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    UnityEngine.Debug.Break();
                }
                pw.Serialize(gsInfo.cardTID);
                pw.Serialize((byte)gsInfo.inning);
                pw.Serialize((byte)gsInfo.inningType);
                pw.Serialize((byte)gsInfo.situation);
                // A zero placeholder byte fills the slot that OnRead_E_MATCH_GAME_RESULT_SITUATION
                // reads and discards.
                pw.Serialize((byte)0);
                pw.Serialize((byte)gsInfo.position);
                pw.Serialize((byte)gsInfo.index);
                pw.Serialize((byte)gsInfo.overall);
                pw.Serialize((byte)gsInfo.extraValue);
            }
        }

        /// <summary>
        /// Writes player records as a count byte, then card ID, record type byte and record value
        /// byte per entry. The count is cast before the loop, so a list of 300 writes a count of 44
        /// and exactly 44 entries, keeping count and body consistent.
        /// </summary>
        static void OnPack_MATCH_PLAYER_RECORD(Net.PacketWriter pw, System.Collections.Generic.List<Match.xPlayerRecord> list)
        {
            byte count = (byte)list.Count;
            pw.Serialize(count);
            for (int i = 0; i < count; ++i)
            {
                pw.Serialize(list[i].cardTID);
                pw.Serialize((byte)list[i].recordType);
                pw.Serialize((byte)list[i].recordValue);
            }
        }

        /// <summary>
        /// Same layout as the player records, except each value is written as its ongoing and
        /// maximum parts.
        /// </summary>
        static void OnPack_MATCH_PLAYER_STREAK_RECORD(Net.PacketWriter pw, System.Collections.Generic.List<Match.xStreakRecord> list)
        {
            byte count = (byte)list.Count;
            pw.Serialize(count);
            for (int i = 0; i < count; ++i)
            {
                pw.Serialize(list[i].cardTID);
                pw.Serialize((byte)list[i].recordType);
                pw.Serialize(list[i].recordValue.ongoing);
                pw.Serialize(list[i].recordValue.maximum);
            }
        }

        /// <summary>
        /// Serializes a play pattern as a hot/cold zone block followed by a hit direction block. A
        /// null pattern writes two zero counts so the receiver still sees both blocks, just empty.
        /// </summary>
        public static void OnPack_USER_PLAYPATTERN(Net.PacketWriter pw, Match.UserPlayPattern upp)
        {
            if (null == upp)
            {
                pw.Serialize((byte)0);  // hot cold
                pw.Serialize((byte)0);  // direction
                return;
            }

            byte LocationHotColdCount = (byte)upp.locationHotCold.Count;
            pw.Serialize(LocationHotColdCount);
            for (int i = 0; i < LocationHotColdCount; ++i)
            {
                byte cIsPitcher = upp.locationHotCold[i].isPitcher ? (byte)1 : (byte)0;
                byte cIsLeft = upp.locationHotCold[i].isLeft ? (byte)1 : (byte)0;

                pw.Serialize(cIsPitcher);  // ispitcher
                pw.Serialize(cIsLeft);     // isLeft

                // Each zone entry has nine cells, each written as a short total and a short count,
                // so one entry is 2 + 9 × 4 = 38 bytes. Values outside the short range are
                // truncated by the cast.
                for (int z = 0; z < 9; ++z)
                {
                    pw.Serialize((short)upp.locationHotCold[i].total[z]);
                    pw.Serialize((short)upp.locationHotCold[i].count[z]);
                }
            }

            byte cDirectionCount = (byte)upp.directionHitBall.Length;
            pw.Serialize(cDirectionCount);
            for (int i = 0; i < cDirectionCount; ++i)
            {
                // The direction entry index is the loop position itself, followed by three short
                // values.
                pw.Serialize((byte)i);

                for (int j = 0; j < 3; ++j)
                {
                    pw.Serialize((short)upp.directionHitBall[i].direction[j]);
                }
            }
        }

        /// <summary>
        /// Writes each pitcher's card ID, total stamina used and remaining fatigue, the latter two
        /// truncated to a byte. A null team writes only a zero count.
        /// </summary>
        static void OnPack_MATCH_PLAYER_STAMINA(Net.PacketWriter pw, Match.Team team)
        {
            if (null == team)
            {
                pw.Serialize((byte)0);
                return;
            }

            pw.Serialize((byte)team.pitchers.Length);

            List<Match.Player> players = new List<Match.Player>(team.pitchers);

            foreach (Match.Player player in players)
            {
                pw.Serialize(player.cardTID);                // carID
                pw.Serialize((byte)player.useStaminaTotal);  // 누적 스 사용량
                pw.Serialize((byte)player.fatigue);          // 남은 피로도
            }
        }
        #endregion

        #region OnRead 유저 구단정보

        /// <summary>
        /// Reads a join-time player list: a count byte, then per player the identity, experience
        /// and status fields, 21 stat bytes applied through SetAddStat under statKey, and three
        /// Int32 values that are read and discarded so the next player starts at the right offset.
        /// </summary>
        static void OnRead_A_USER_JOIN_P_LIST(PacketRead reader, int statKey, out List<Match.xPlayerData> list)
        {
            byte playerCount = reader.ReadByte();

            list = new List<Match.xPlayerData>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerData pData = new Match.xPlayerData();
                pData.uniqueID = reader.ReadInt32();
                pData.cardTID = reader.ReadInt32();

                pData.exp = reader.ReadInt32();
                pData.trainingCount = reader.ReadByte();
                pData.useStamina = reader.ReadByte();
                pData.fatigue = reader.ReadByte();
                pData.condition = reader.ReadByte();
                pData.pitcher_pos = reader.ReadByte();
                pData.pitcher_idx = reader.ReadByte();
                pData.batter_pos = reader.ReadByte();
                pData.batter_idx = reader.ReadByte();
                #region 스텟수정
                // The stat index k is the loop counter, so the 21 bytes map to stat slots 0 to 20
                // in wire order.
                for (byte stat = 0; stat < 21; ++stat)
                {
                    byte k = stat;
                    byte v = reader.ReadByte();
                    pData.SetAddStat(statKey, k, v);
                }

                for (byte j = 0; j < 3; ++j)
                {
                    int dummyInt = reader.ReadInt32();
                }

                #endregion

                list.Add(pData);
            }
        }

        /// <summary>
        /// Reads the base player record only: two Int32 IDs, Int32 experience and eight bytes, 20
        /// bytes per player with no stat or attribute tail.
        /// </summary>
        static void OnRead_A_MATCH_PLAYER_LIST_QUICK(PacketRead reader, out List<Match.xPlayerData> list)
        {
            byte playerCount = reader.ReadByte();

            list = new System.Collections.Generic.List<Match.xPlayerData>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerData cPD = new Match.xPlayerData();
                cPD.uniqueID = reader.ReadInt32();
                cPD.cardTID = reader.ReadInt32();
                cPD.exp = reader.ReadInt32();
                cPD.trainingCount = reader.ReadByte();
                cPD.useStamina = reader.ReadByte();
                cPD.fatigue = reader.ReadByte();
                cPD.condition = reader.ReadByte();
                cPD.pitcher_pos = reader.ReadByte();
                cPD.pitcher_idx = reader.ReadByte();
                cPD.batter_pos = reader.ReadByte();
                cPD.batter_idx = reader.ReadByte();

                list.Add(cPD);
            }
        }

        /// <summary>
        /// Same base record as the quick-match list, followed by 21 training bytes and three
        /// attribute IDs per player, which are applied to the player data before it is added to the
        /// list.
        /// </summary>
        static void OnRead_A_MATCH_PLAYER_LIST_MYCLUB(PacketRead reader, out List<Match.xPlayerData> list)
        {
            byte playerCount = reader.ReadByte();

            list = new System.Collections.Generic.List<Match.xPlayerData>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerData cPD = new Match.xPlayerData();
                cPD.uniqueID = reader.ReadInt32();
                cPD.cardTID = reader.ReadInt32();
                cPD.exp = reader.ReadInt32();
                cPD.trainingCount = reader.ReadByte();
                cPD.useStamina = reader.ReadByte();
                cPD.fatigue = reader.ReadByte();
                cPD.condition = reader.ReadByte();
                cPD.pitcher_pos = reader.ReadByte();
                cPD.pitcher_idx = reader.ReadByte();
                cPD.batter_pos = reader.ReadByte();
                cPD.batter_idx = reader.ReadByte();

                for (byte j = 0; j < 21; ++j)
                {
                    byte optValue = reader.ReadByte();
                    // Each training byte is applied with its slot index 0 to 20 through
                    // OnActiveTraining, which receives the player data by ref.
                    MyClub.Utility.OnActiveTraining(j, optValue, ref cPD);
                }

                List<MyClub.Attribute> AttributeList = new List<MyClub.Attribute>();
                for (byte j = 0; j < 3; ++j)
                {
                    int tid = reader.ReadInt32();
                    // Each attribute keeps its slot number 0 to 2 alongside the Int32 ID read from
                    // the packet.
                    AttributeList.Add(new MyClub.Attribute(j, tid));
                }

                MyClub.Utility.OnActiveAttribute(AttributeList, ref cPD);

                list.Add(cPD);
            }
        }


        /// <summary>
        /// Same 20-byte base record as the quick-match list; the layouts must stay identical for
        /// the server's league packets to parse.
        /// </summary>
        static void OnRead_A_MATCH_PLAYER_LIST_LEAGUE(PacketRead reader, out List<Match.xPlayerData> list)
        {
            byte playerCount = reader.ReadByte();

            list = new List<xPlayerData>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerData cPD = new Match.xPlayerData();
                cPD.uniqueID = reader.ReadInt32();
                cPD.cardTID = reader.ReadInt32();
                cPD.exp = reader.ReadInt32();
                cPD.trainingCount = reader.ReadByte();
                cPD.useStamina = reader.ReadByte();
                cPD.fatigue = reader.ReadByte();
                cPD.condition = reader.ReadByte();
                cPD.pitcher_pos = reader.ReadByte();
                cPD.pitcher_idx = reader.ReadByte();
                cPD.batter_pos = reader.ReadByte();
                cPD.batter_idx = reader.ReadByte();

                list.Add(cPD);
            }
        }
        #endregion

        #region OnRead 경기결과

        /// <summary>
        /// Result lineups carry no separate unique ID, so the card ID is used for both; the record
        /// is card ID, experience and four position/order bytes.
        /// </summary>
        static void OnRead_E_MATCH_GAME_RESULT_P_LIST(PacketRead reader, out List<Match.xPlayerData> list)
        {
            byte playerCount = reader.ReadByte();

            list = new List<xPlayerData>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerData pData = new Match.xPlayerData();
                pData.cardTID = reader.ReadInt32();
                pData.uniqueID = pData.cardTID;
                pData.exp = reader.ReadInt32();
                pData.pitcher_pos = reader.ReadByte();
                pData.pitcher_idx = reader.ReadByte();
                pData.batter_pos = reader.ReadByte();
                pData.batter_idx = reader.ReadByte();

                list.Add(pData);
            }
        }

        /// <summary>
        /// Reads substitutions as sequence number, outgoing card and incoming card. Sorting is
        /// skipped for zero or one entry, where order cannot change.
        /// </summary>
        static void OnRead_E_MATCH_PLAYER_CHANGE_LIST(PacketRead reader, out List<Match.xChangeData> list)
        {
            byte changeCount = reader.ReadByte();

            list = new List<xChangeData>(changeCount);
            for (int ichange = 0; ichange < changeCount; ++ichange)
            {
                xChangeData temp = new xChangeData();
                temp.seqNO = reader.ReadInt32();
                temp.outCardTID = reader.ReadInt32();
                temp.inCardTID = reader.ReadInt32();

                list.Add(temp);
            }

            if (1 < changeCount)
            {
                list.Sort(Match.xChangeData.Compare);
            }
        }

        /// <summary>
        /// Reads the same three fields that OnPack_MATCH_PLAYER_RECORD writes; the zero-initialized
        /// record is fully overwritten.
        /// </summary>
        static void OnRead_E_MATCH_PLAYER_RECORD(PacketRead reader, out List<Match.xPlayerRecord> list)
        {
            byte playerCount = reader.ReadByte();

            list = new List<xPlayerRecord>(playerCount);
            for (int i = 0; i < playerCount; ++i)
            {
                Match.xPlayerRecord temp = new xPlayerRecord(0, 0, 0, 0);
                temp.cardTID = reader.ReadInt32();
                temp.recordType = reader.ReadByte();
                temp.recordValue = reader.ReadByte();

                list.Add(temp);
            }
        }

        /// <summary>
        /// Matches OnPack_MATCH_PLAYER_STREAK_RECORD, reading ongoing and maximum as UInt16 each.
        /// </summary>
        static void OnRead_E_MATCH_PLAYER_STREAK_RECORD(PacketRead reader, out List<Match.xStreakRecord> list)
        {
            byte count = reader.ReadByte();

            list = new List<xStreakRecord>(count);
            for (int i = 0; i < count; ++i)
            {
                Match.xStreakRecord temp = new xStreakRecord(0, 0, 0);
                temp.cardTID = reader.ReadInt32();
                temp.recordType = reader.ReadByte();
                temp.recordValue.ongoing = reader.ReadUInt16();
                temp.recordValue.maximum = reader.ReadUInt16();

                list.Add(temp);
            }
        }

        /// <summary>
        /// Reads the situation log with an Int32 sequence ahead of the card ID, a field the packer
        /// does not write, then records each entry and sorts the whole log once all are added.
        /// </summary>
        static void OnRead_E_MATCH_GAME_RESULT_SITUATION(PacketRead reader, out GameSituation data)
        {
            byte count = reader.ReadByte();

            data = new GameSituation(count);
            for (int i = 0; i < count; ++i)
            {
                GameSituationInfo temp = new GameSituationInfo();
                temp.sequence = reader.ReadInt32();
                temp.cardTID = reader.ReadInt32();
                temp.inning = reader.ReadByte();
                temp.inningType = (Match.InningType)reader.ReadByte();
                temp.situation = (Match.GameSituationType)reader.ReadByte();
                // This byte is the placeholder slot; it must be consumed even though nothing is
                // stored.
                reader.ReadByte();
                temp.position = (PlayerPosition)reader.ReadByte();
                temp.index = reader.ReadByte();
                temp.overall = reader.ReadByte();
                temp.extraValue = reader.ReadByte();

                data.Happend(temp);
            }

            data.Sort();
        }

        /// <summary>
        /// Reads a play pattern whose zone and direction values are Int32, unlike
        /// OnRead_A_MATCH_PLAYPATTERN, which reads Int16. A null pattern is replaced by a new one,
        /// and because upp is ref the caller receives that instance.
        /// </summary>
        static void OnRead_USER_PLAYPATTERN(PacketRead reader, ref Match.UserPlayPattern upp)
        {
            if (null == upp) upp = new Match.UserPlayPattern();

            // hotcold
            byte hotcoldCount = reader.ReadByte();
            for (int i = 0; i < hotcoldCount; ++i)
            {
                Net.GProtocol.OnRead_USER_PLAYPATTERN_ZONE(reader, ref upp);
            }

            // direction
            byte directionCount = reader.ReadByte();
            for (int i = 0; i < directionCount; ++i)
                Net.GProtocol.OnRead_USER_PLAYPATTERN_PATH(reader, ref upp);
        }

        /// <summary>
        /// The index byte from the packet is used directly as a position in directionHitBall, so it
        /// must be below that array's length or the read throws.
        /// </summary>
        static void OnRead_USER_PLAYPATTERN_PATH(PacketRead reader, ref Match.UserPlayPattern upp)
        {
            if (null == upp) upp = new Match.UserPlayPattern();

            byte cIndex = reader.ReadByte();
            for (int i = 0; i < 3; ++i)
            {
                int cValue = reader.ReadInt32();
                upp.directionHitBall[cIndex].direction[i] = cValue;
            }
        }

        /// <summary>
        /// Reads one zone entry: pitcher and left flags, then nine Int32 total/count pairs. Only a
        /// flag byte equal to 1 counts as true.
        /// </summary>
        static void OnRead_USER_PLAYPATTERN_ZONE(PacketRead reader, ref Match.UserPlayPattern upp)
        {
            if (null == upp) upp = new Match.UserPlayPattern();

            int[] iTotals = new int[9];
            int[] iCounts = new int[9];

            byte cIsPitcher = reader.ReadByte();
            byte cIsLeft = reader.ReadByte();

            for (int i = 0; i < 9; ++i)
            {
                iTotals[i] = reader.ReadInt32();
                iCounts[i] = reader.ReadInt32();
            }

            upp.SetHotColdCount(cIsPitcher == 1, cIsLeft == 1, iTotals, iCounts);
        }

        /// <summary>
        /// Parses the layout that OnPack_USER_PLAYPATTERN writes, with short cells widened to int.
        /// The same two nine-cell arrays are refilled and passed for every zone entry.
        /// </summary>
        static void OnRead_A_MATCH_PLAYPATTERN(PacketRead reader, ref Match.UserPlayPattern upp)
        {
            if (null == upp) upp = new Match.UserPlayPattern();

            int[] iTotals = new int[9];
            int[] iCounts = new int[9];

            byte hotcoldCount = reader.ReadByte();
            for (int i = 0; i < hotcoldCount; ++i)
            {
                byte cIsPitcher = reader.ReadByte();
                byte cIsLeft = reader.ReadByte();

                for (int j = 0; j < 9; ++j)
                {
                    iTotals[j] = (int)reader.ReadInt16();
                    iCounts[j] = (int)reader.ReadInt16();
                }

                upp.SetHotColdCount(cIsPitcher == 1, cIsLeft == 1, iTotals, iCounts);
            }

            byte directionCount = reader.ReadByte();
            for (int i = 0; i < directionCount; ++i)
            {
                byte cIndex = reader.ReadByte();
                for (int j = 0; j < 3; ++j)
                {
                    int cValue = (int)reader.ReadInt16();
                    upp.directionHitBall[cIndex].direction[j] = cValue;
                }
            }
        }
        #endregion

        #region 경기인원 교체
        /// <summary>
        /// Sends a substitution request under the caller-supplied protocol, which is also the one
        /// locked; the matching reply must be passed the same protocol so the lock is released.
        /// </summary>
        static Result OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE protocol, FieldType fieldType, List<Match.ChangeData> listData)
        {
            if (false == Packet.Lock(protocol))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);

            // Wire order: field type byte, change count byte, then for each change the outgoing
            // card ID followed by the incoming card ID.
            pw.Serialize((byte)fieldType);

            byte playerChange = (byte)listData.Count;
            pw.Serialize(playerChange);
            for (int ichange = 0; ichange < listData.Count; ++ichange)
            {
                pw.Serialize(listData[ichange].outCardTID);
                pw.Serialize(listData[ichange].inCardTID);
            }

            Result lastResult = Result.OK;

            if (false == pw.SendPacketEx())
            {
                lastResult = Result.Failed;
            }

            return lastResult;
        }

        /// <summary>
        /// Parses a substitution reply and applies it to the running game. Unlock and WaitingUI
        /// hide run first, so they happen even on a failed result.
        /// </summary>
        static Result OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE unlockProtocol, PacketRead reader)
        {
            Packet.Unlock(unlockProtocol);

            WaitingUI.Active(false);

            Result lastResult = new Result(reader);

            if (lastResult.isOK)
            {
                FieldType fieldType = (FieldType)reader.ReadByte();
                byte playerChange = reader.ReadByte();
                List<Match.ChangeData> changeDatas = new List<Match.ChangeData>(playerChange);

                for (byte cCCount = 0; cCCount < playerChange; ++cCCount)
                {
                    int outTID = reader.ReadInt32();
                    int inTID = reader.ReadInt32();

                    changeDatas.Add(new Match.ChangeData(inTID, outTID));
                }

                // Holds the card IDs of the three runner positions; an empty base, or all bases
                // when the runner manager reports none, stays 0.
                int[] cInTIDs = new int[3] { 0, 0, 0 };
                if (false == Match.Instance.gameMgr.runnerAIMgr.IsEmptyRunner())
                {
                    Match.Player runner = null;
                    for (int i = 0; i < 3; ++i)
                    {
                        // Runner positions are found by offsetting from RUNNER_A, so i = 0, 1, 2
                        // address the three runner slots in order.
                        runner = Match.Instance.gameMgr.playerMgr.GetPlayer((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.RUNNER_A + i));
                        if (null != runner)
                        {
                            cInTIDs[i] = runner.cardTID;
                        }
                    }
                }
                Match.Instance.gameMgr.ChangePlayer(fieldType, changeDatas, cInTIDs);
            }

            return lastResult;
        }
        #endregion

    }
}
