/*
 * Builds and parses the championship and preliminary-match packets, keeping the shared champMgr,
 * userInfo and network address state in step with what the servers send. Requests follow one
 * pattern: an OnSend_R_* method takes a Packet.Lock on its protocol type, shows WaitingUI and
 * sends, and the matching OnRecv_A_* releases the lock, hides WaitingUI and reads the payload only
 * when the Result is OK. OnRecv_E_* handlers take server-pushed events and touch no lock. Every
 * handler reads the buffer in one fixed sequence, so the order of reads must match the server's
 * layout exactly. Several replies end by pointing SERVER_TYPE.ASERVER at a received address and
 * connecting with OnAConnectResult_Champ as the callback.
 */
namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Handles the reply that hands over a preliminary match. It releases the request lock
        /// without first checking that it is held, then on success stores the match id and connects
        /// to the match server.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            // Payload fields after the result are read only when isOK; otherwise the result is
            // returned as read.
            if (result.isOK)
            {
                // 로그인 정보(비노출)
                champMgr.matchID = (uint)reader.ReadInt32();
                string a_serverIP = reader.ReadStringA();
                // The port arrives as a signed 16-bit value. In the default unchecked context the
                // cast to ushort keeps the bit pattern, so a wire value of -25536 becomes port
                // 40000.
                ushort a_serverPort = (ushort)reader.ReadInt16();

                // 서버연결 정보 갱신
                netMgr.UpdateAddress(SERVER_TYPE.ASERVER, a_serverIP, a_serverPort);
                // The delegate wrapping OnAConnectResult_Champ is created only while the stored
                // one is still null, so later calls reuse the same instance.
                if (ld == null)
                {
                    ld = new NetworkCallBack.OnConnectResult(OnAConnectResult_Champ);
                }
                // The address must be updated first, because ConnectToServerEx is given only the
                // server type and not the address.
                netMgr.ConnectToServerEx(ld, SERVER_TYPE.ASERVER);
            }

            return result;
        }
        /// <summary>
        /// Fills gReward from a championship match-end event: the match rewards come first through
        /// OnRead_E_MATCH_REWARD, then the account experience left after the match. Returns code
        /// 1001 for a null reward holder and 1002 when the reward block cannot be read.
        /// </summary>
        public static Result OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP(PacketRead reader, Match.GameReward gReward)
        {
            if (gReward == null)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP.ToString(), 1001);
            }

            // Cleared before reading so this match's values are not mixed with those from an
            // earlier one.
            gReward.Clear();

            if (OnRead_E_MATCH_REWARD(reader, ref gReward) == false)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP.ToString(), 1002);
            }

            long a_remainExp = reader.ReadInt64();

            // EXP_Prev must be taken before accountExp is overwritten below. For example, with
            // 1200 stored and 1350 received, Prev is 1200, Remain is 1350, and the account ends at
            // 1350.
            gReward.SetReward(Match.GameReward.Type.EXP_Prev, userInfo.account.accountExp);
            gReward.SetReward(Match.GameReward.Type.EXP_Remain, a_remainExp);

            // 계정 경험치 갱신
            userInfo.account.accountExp = a_remainExp;

            // Complete is reached only after every reward value is set; the early returns leave
            // gReward without this call.
            gReward.Complete();

            return Result.OK;
        }

        /// <summary>
        /// Same flow as OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP, with one more 32-bit field at the
        /// end: the tryout point total for the preliminary round.
        /// </summary>
        public static Result OnRecv_E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY(PacketRead reader, Match.GameReward gReward)
        {
            if (gReward == null)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY.ToString(), 1001);
            }

            gReward.Clear();

            if (OnRead_E_MATCH_REWARD(reader, ref gReward) == false)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY.ToString(), 1002);
            }

            long a_remainExp = reader.ReadInt64();

            gReward.SetReward(Match.GameReward.Type.EXP_Prev, userInfo.account.accountExp);
            gReward.SetReward(Match.GameReward.Type.EXP_Remain, a_remainExp);

            // 계정 경험치 갱신
            userInfo.account.accountExp = a_remainExp;

            // Read as 32 bits and widened to long only to fit SetReward. The value stored into
            // champMgr.userInfo is narrowed back to int, so it keeps the original value.
            long a_remainTryoutPoint = reader.ReadInt32();
            gReward.SetReward(Match.GameReward.Type.ChampPreliminaryPoint_Remain, a_remainTryoutPoint);

            champMgr.userInfo.tryoutPoint = (int)a_remainTryoutPoint;

            gReward.Complete();

            return Result.OK;
        }

        // 예선전(챔피언십) 매치 정보 획득
        public static Result OnSend_R_CHAMP_PRELIMINARY_MATCH_COUNT()
        {
            // If the lock on this protocol is already held, nothing is sent and Result.Locked is
            // returned.
            if (Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_COUNT) == false)
            {
                return Result.Locked;
            }

            // The waiting indicator stays up until OnRecv_A_CHAMP_PRELIMINARY_MATCH_COUNT hides
            // it.
            WaitingUI.Active(true);

            // The request has no body. Preliminary protocols go out through SendPacketEx, while
            // the PROTOCOL_TYPE_CHX requests in this file use SendPacketChx.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_COUNT, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketEx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Reads the preliminary win, draw and loss counts into champMgr.userInfo.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_MATCH_COUNT(PacketRead reader)
        {
            // A reply that arrives while no request holds the lock is ignored: nothing is read and
            // Result.Unlocked is returned.
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_COUNT) == false)
            {
                return Result.Unlocked;
            }

            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_COUNT);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // The wire order is wins, draws, then losses, each a 32-bit integer.
                champMgr.userInfo.winCount = reader.ReadInt32();
                champMgr.userInfo.drawCount = reader.ReadInt32();
                champMgr.userInfo.loseCount = reader.ReadInt32();
            }
            return result;
        }

        // 챔피언스리그 가입
        public static Result OnSend_R_USER_JOIN_CHAMP(int matchID)
        {
            // Joining uses the CHX R_USER_JOIN lock, which OnRecv_A_USER_JOIN_CHAMP releases.
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_USER_JOIN) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_USER_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The device id for CHAMPSERVER is written first with SerializeA, then the 32-bit
            // matchID argument.
            writer.SerializeA(GetDeviceID(SERVER_TYPE.CHAMPSERVER));
            writer.Serialize(matchID);

            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Handles the join reply. On success it resets the unearned-win setting for the kind of
        /// join in progress and stores the assigned room id.
        /// </summary>
        public static Result OnRecv_A_USER_JOIN_CHAMP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_USER_JOIN);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 참가정보
                if (champMgr.isCustomJoin)
                {
                    // isCustomJoin is tested first, so if both join flags were set, only
                    // ChampUnearnedWin is reset. With neither flag set, no setting changes.
                    GameSetting.UpdateSetting(SettingType.ChampUnearnedWin, false);
                }
                else if (champMgr.isOfficialJoin)
                {
                    GameSetting.UpdateSetting(SettingType.OfficialUnearnedWin, false);
                }
                // The room id is the only payload field read here.
                champMgr.joinInfo.roomID = reader.ReadInt32();
            }
            return result;
        }

        // 챔피언십에 신규 참가하는 유저 점보 수신
        public static Result OnRecv_E_CHAMP_JOIN(PacketRead reader)
        {
            // #! 토너먼트 참가 유져정보(비노출)
            Championship.User userInfo = null;
            // A member record that cannot be parsed is not added, and code 1001 is returned.
            if (OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref userInfo) == false)
            {
                return new Result(PROTOCOL_TYPE_CHX.E_CHAMP_JOIN.ToString(), 1001);
            }

            // The list is sorted after the add, and roomInfo.memberCount is taken from
            // memberList.Count. This keeps the count equal to the list size instead of
            // incrementing it separately.
            champMgr.AddMember(userInfo);
            champMgr.memberList.Sort();
            champMgr.roomInfo.memberCount = champMgr.memberList.Count;
            return Result.OK;
        }

        // 챔피언십 현재정보 요청
        public static Result OnSend_R_CHAMP_INFO()
        {
            // Takes the CHX R_CHAMP_INFO lock; the full room snapshot is read in
            // OnRecv_A_CHAMP_INFO.
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_INFO) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Rebuilds the whole championship view from one reply: room info, member list, schedule,
        /// round start times, rewards, the team roster with its uniform, patch and coach, and the
        /// entry limits. Sections are read in fixed order. A parse failure stops with a code for
        /// that section: 1001 room, 1002 member, 1003 schedule, 1004 player.
        /// </summary>
        public static Result OnRecv_A_CHAMP_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // Result
                byte resultCode = reader.ReadByte();
                // Authkey
                int uid = reader.ReadInt32();

                #region !# 외부 정보
                // 방 정보(비노출)
                Championship.RoomInfo roomInfo = champMgr.roomInfo;
                // Room info is parsed into the existing champMgr.roomInfo instance, and the rest
                // of this method updates it through the local roomInfo alias.
                if (OnRead_CHAMP_CUSTOMROOM(reader, roomInfo) == false)
                {
                    return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), 1001);
                }

                // The uid read before the room block is stored on the tryout only after that block
                // parsed successfully.
                roomInfo.tryout.UID = uid;
                roomInfo.isJoinRoom = true;
                // #! 참가자 리스트(비노출)
                champMgr.memberList.Clear();
                // The member count is a single byte, so at most 255 members can be listed.
                byte memberCount = reader.ReadByte();
                for (int i = 0; i < memberCount; i++)
                {
                    Championship.User member = null;
                    if (OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref member) == false)
                    {
                        return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), 1002);
                    }

                    // isManager depends on roomInfo already being filled, which is why the room
                    // block is parsed before the members.
                    member.isManager = roomInfo.IsManager(member.accountID);
                    // Each member record is followed by seed, round, tryout point and tryout rank
                    // as 32-bit values, then ready and match-end flags as bytes, where any nonzero
                    // value means true.
                    member.seedNo = reader.ReadInt32();
                    member.roundNo = reader.ReadInt32();
                    member.tryoutPoint = reader.ReadInt32();
                    member.tryoutRank = reader.ReadInt32();
                    member.isReady = (reader.ReadByte() > 0) ? true : false;
                    bool isMatchEnd = (reader.ReadByte() > 0) ? true : false;

                    champMgr.AddMember(member);
                }

                // Sorted once after all members are added, not on every insert.
                champMgr.memberList.Sort();

                champMgr.schedule.Clear();
                byte schedulCount = reader.ReadByte();
                for (int i = 0; i < schedulCount; i++)
                {
                    Championship.RoundMatch matchInfo = null;
                    if (OnRead_CHAMP_MATCHINFO(reader, out matchInfo) == false)
                    {
                        return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), 1003);
                    }

                    // A match belongs to the user when either side's seed equals
                    // champMgr.userInfo.seedNo. For example, user seed 6 in a match of seeds 5 and
                    // 6 gives true.
                    matchInfo.isUserMatch = (champMgr.userInfo.seedNo == matchInfo.topSeedNo
                                                || champMgr.userInfo.seedNo == matchInfo.botSeedNo) ? true : false;

                    // For a finished match, both participants are flagged, and seeds with no entry
                    // in memberList are skipped. This lookup is why the member list must be
                    // rebuilt before the schedule.
                    if (matchInfo.isMatchEnd)
                    {
                        Championship.User user_1 = champMgr.memberList.FindBySeedNo(matchInfo.topSeedNo);
                        if (user_1 != null)
                        {
                            user_1.isMatchEnd = true;
                        }

                        Championship.User user_2 = champMgr.memberList.FindBySeedNo(matchInfo.botSeedNo);
                        if (user_2 != null)
                        {
                            user_2.isMatchEnd = true;
                        }
                    }

                    champMgr.AddMatch(matchInfo);
                }

                // After sorting, the user's match is found by seed and the user's own round, and
                // userInfo.isMatchEnd copies its flag. When no match is found, the flag keeps its
                // previous value.
                champMgr.schedule.Sort();
                Championship.RoundMatch a_userMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.userInfo.roundNo);

                if (a_userMatch != null)
                {
                    champMgr.userInfo.isMatchEnd = a_userMatch.isMatchEnd;
                }

                // #! 일정정보(비노출)
                champMgr.roomInfo.timeTables.Clear();
                // Each time table entry is a 32-bit round number paired with a double start time.
                byte a_table = reader.ReadByte();
                for (int i = 0; i < a_table; i++)
                {
                    int a_roundNo = reader.ReadInt32();
                    double a_rtTime = reader.ReadDouble();
                    // 라운드별 시작 시간
                    champMgr.roomInfo.timeTables.Add(a_roundNo, a_rtTime);
                }

                // Each reward entry is a byte rank, a 32-bit item TID and a 32-bit count. The rank
                // byte is cast straight to Championship.RankType.
                int a_rewardCount = reader.ReadByte();
                for (int ri = 0; ri < a_rewardCount; ri++)
                {
                    int a_rewardRank = reader.ReadByte();
                    int a_rewardItemTID = reader.ReadInt32();
                    int a_rewardCount2 = reader.ReadInt32();

                    roomInfo.rewards.Add((Championship.RankType)a_rewardRank, new ItemUnit(a_rewardItemTID, a_rewardCount2));
                }

                // #! 구단 정보(비노출)
                champMgr.teamInfo.Reset();
                // The team TID is set after Reset and before the roster is cleaned and refilled.
                int a_teamTID = reader.ReadInt32();
                champMgr.teamInfo.SetTeamTID(a_teamTID);
                champMgr.teamInfo.teamRoster.Cleanup();
                // Each roster entry takes 44 bytes: pid and morale as 32-bit values, condition,
                // current position and position as bytes, 21 stat bytes, and 3 attribute integers.
                // So 11 entries take 484 bytes.
                int a_teamClubMember = reader.ReadByte();
                for (int i = 0; i < a_teamClubMember; i++)
                {
                    int a_pid = reader.ReadInt32();
                    int a_morale = reader.ReadInt32();
                    int a_condition = reader.ReadByte();
                    int a_currPosition = reader.ReadByte();
                    int a_position = reader.ReadByte();

                    // The pid is passed as both of the first two arguments. A null result aborts
                    // with code 1004, and the remaining roster bytes are left unread.
                    PlayerBase player = champMgr.teamInfo.teamRoster.BuildToLineup(a_pid, a_pid, a_currPosition, (PlayerPosition)a_position);
                    if (player == null)
                    {
                        return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), 1004);
                    }

                    player.MyClubInfoInit();
                    // The stat bytes map by index to PlayerDetailStat values 0 through 20, in
                    // order.
                    StatUnit status = StatUnit.Build();
                    for (int z = 0; z < 21; ++z)
                    {
                        status.Add((PlayerDetailStat)z, (int)reader.ReadByte());
                    }
                    // Training stats are added before the attribute stats, and both come before
                    // ApplyCondition uses morale and condition with the current day of the week.
                    player.MyClubAddStat(MyClub.PlayerStatus.Training, status);

                    // The three attribute values are built into slots 0, 1 and 2, then their
                    // combined stat is added as the Attribute status.
                    for (int z = 0; z < 3; ++z)
                    {
                        player.myClubInfo.attribute.Build(z, reader.ReadInt32());
                    }
                    player.MyClubAddStat(MyClub.PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());

                    player.ApplyCondition(a_morale, a_condition, Manage.Utility.dayOfWeek);
                }

                // Uniform and patch each arrive as three 32-bit values: item TID, slot id and
                // level. They are passed to ItemUnitEx with fixed 0 and 1 in its second and fourth
                // parameters.
                int a_equipedUniform = reader.ReadInt32();
                int a_equipedUniformSoltID = reader.ReadInt32();
                int a_equipedUniformLv = reader.ReadInt32();
                champMgr.teamInfo.uniform = new ItemUnitEx(a_equipedUniform, 0, a_equipedUniformLv, 1, a_equipedUniformSoltID);

                int a_equipedPatch = reader.ReadInt32();
                int a_equipedPatchSoltID = reader.ReadInt32();
                int a_equipedPatchLv = reader.ReadInt32();
                champMgr.teamInfo.patch = new ItemUnitEx(a_equipedPatch, 0, a_equipedPatchLv, 1, a_equipedPatchSoltID);

                // Each staff entry is read whole (type byte, TID, level byte, rank) before its
                // type is checked. Skipping a non-coach entry therefore leaves the reader at the
                // start of the next one.
                byte a_staffCount = reader.ReadByte();
                for (int i = 0; i < a_staffCount; i++)
                {
                    MyClubStaffConstData.Type a_staffType = (MyClubStaffConstData.Type)reader.ReadByte();
                    int a_staffTID = reader.ReadInt32();
                    byte a_staffLv = reader.ReadByte();

                    int a_staffRank = reader.ReadInt32();
                    // Only Coach entries reach headCoach.ApplyCoach; entries of any other staff
                    // type are consumed and passed over.
                    if (a_staffType != MyClubStaffConstData.Type.Coach)
                    {
                        continue;
                    }
                    champMgr.teamInfo.headCoach.ApplyCoach(a_staffTID, a_staffRank);
                }

                // Buffs are set only after both the roster and the coach are in place.
                champMgr.teamInfo.SetBuffs();

                // Current and maximum tryout member counts follow the staff block as two 32-bit
                // values.
                roomInfo.tryout.memberCount = reader.ReadInt32();
                roomInfo.tryout.maxMemberCount = reader.ReadInt32();

                // #! 참여 조건(비노출)
                roomInfo.limits.Clear();
                // Each limit is added only when its value is positive, so 0 means no limit of that
                // kind. For example, an average OVR of 0 adds nothing, while 80 adds Roster_AvgOvr
                // with 80.
                int a_rosterAvgOvr = reader.ReadInt32();
                if (0 < a_rosterAvgOvr)
                    roomInfo.limits.Add(Championship.Limit.Type.Roster_AvgOvr, a_rosterAvgOvr);

                int a_rosterMaxOvr = reader.ReadInt32();
                if (0 < a_rosterMaxOvr)
                    roomInfo.limits.Add(Championship.Limit.Type.Roster_CardOvr, a_rosterMaxOvr);

                int a_rosterCardKindCnt = reader.ReadInt32();
                if (0 < a_rosterCardKindCnt)
                    roomInfo.limits.Add(Championship.Limit.Type.Roster_CardKind, a_rosterCardKindCnt);
                #endregion
            }
            return result;
        }

        // 챌린지스리그 시작 가속화
        public static Result OnSend_R_CHAMP_STARTTIME_REDUCTION()
        {
            // The request has no body; the new remaining time is applied by
            // OnRecv_E_CHAMP_STARTTIME_REDUCTION, not by the reply.
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Only releases the lock and hides the indicator. The returned Result carries the outcome,
        /// and no payload is read.
        /// </summary>
        public static Result OnRecv_A_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            return result;
        }
        // 챌린지스리그 시작 가속화
        public static void OnRecv_E_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
        {
            // #! 남은 시간(비노출)
            int a_remainSecond = reader.ReadInt32();
            // remainSec is set first so that UpdateRoomState runs with the new value already in
            // place.
            champMgr.roomInfo.remainSec = a_remainSecond;
            champMgr.roomInfo.UpdateRoomState();
        }

        // 챌린지스리그에서 탈퇴
        public static Result OnSend_R_CHAMP_QUIT()
        {
            // The quit request has no body; the reward and summary are built in
            // OnRecv_A_CHAMP_QUIT.
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }
        /// <summary>
        /// Handles the quit reply. It builds a ChampionshipQuit summary from the current champMgr
        /// state plus the reward item read here, then clears champMgr. quitInfo stays null when the
        /// lock is not held or the result is not OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_QUIT(PacketRead reader, out ChampionshipQuit quitInfo)
        {
            quitInfo = null;
            // As with the preliminary count reply, a reply with no outstanding request is rejected
            // before anything is read.
            if (Packet.IsLock(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT) == false)
            {
                return Result.Unlocked;
            }

            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // #! 보상(비노출)
                int a_rewardTID = reader.ReadInt32();
                int a_rewardCount = reader.ReadInt32();

                // The summary must be built before champMgr.Clear below, because every field
                // except the reward is taken from champMgr.
                quitInfo = new ChampionshipQuit();
                quitInfo.champMode = champMgr.roomInfo.champType;
                quitInfo.roomName = champMgr.roomInfo.roomName;
                quitInfo.userMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.userInfo.roundNo);
                quitInfo.userInfo = champMgr.userInfo;

                // The opponent is the side of the user's match whose seed differs from the user's.
                // For example, user seed 3 with top 3 and bottom 4 gives 4; with top 7 and bottom
                // 3 it gives 7. With no match, the seed is 0.
                int a_enemySeedNo = (quitInfo.userMatch == null) ? 0 : (quitInfo.userMatch.topSeedNo != champMgr.userInfo.seedNo) ? quitInfo.userMatch.topSeedNo : quitInfo.userMatch.botSeedNo;
                quitInfo.enemyInfo = champMgr.memberList.FindBySeedNo(a_enemySeedNo);

                // roundOf is derived from the user's own round, not from the room's current round.
                quitInfo.roundOf = Championship.Utility.GetRoundof(champMgr.userInfo.roundNo, champMgr.roomInfo.totalRoundNo);

                // #! 리워드(비노출)
                if (0 < a_rewardTID)
                {
                    // A reward item is created only for a positive TID; otherwise rewardItem is
                    // not assigned.
                    quitInfo.rewardItem = new ItemUnitEx(a_rewardTID, a_rewardCount);
                }
                champMgr.Clear();
            }

            return result;
        }
        /// <summary>
        /// Removes a departed member from memberList by the account id read from the event.
        /// </summary>
        public static void OnRecv_E_CHAMP_QUIT(PacketRead reader)
        {
            int a_accountID = reader.ReadInt32();
            champMgr.memberList.Remove(a_accountID);
        }

        #region Tournament
        /// <summary>
        /// Applies the tournament start event. It reads the room round, remaining time, state and
        /// entry option, then each member's round and seed, then a freshly rebuilt schedule and the
        /// start time of the next round.
        /// </summary>
        public static Result OnRecv_E_CHAMP_TOURNAMENT_START(PacketRead reader)
        {
            champMgr.roomInfo.roundNo = reader.ReadInt32();
            champMgr.roomInfo.remainSec = reader.ReadInt32();

            champMgr.roomInfo.champState = (Championship.ChampState)reader.ReadByte();
            champMgr.roomInfo.EntryOptionDownGrade(reader.ReadInt32());

            // roundOf is computed only after roundNo has been set above, since it is derived from
            // it.
            champMgr.roomInfo.roundOf = Championship.Utility.GetRoundof(champMgr.roomInfo.roundNo, champMgr.roomInfo.totalRoundNo);

            // #! 라운드 정보 비노출
            byte a_memberCount = reader.ReadByte();
            // Each member record is account id, round and seed. Records for accounts not in
            // memberList are still read in full, then ignored.
            for (int i = 0; i < a_memberCount; i++)
            {
                int a_accountID = reader.ReadInt32();
                int a_roundNo = reader.ReadInt32();
                int a_seedNo = reader.ReadInt32();

                Championship.User userInfo = champMgr.memberList.Find(a_accountID);

                if (userInfo != null)
                {
                    userInfo.roundNo = a_roundNo;
                    userInfo.seedNo = a_seedNo;
                }
            }

            // The schedule is cleared and rebuilt. A match record that fails to parse is skipped
            // with continue, rather than failing the whole event as OnRecv_A_CHAMP_INFO does.
            champMgr.schedule.Clear();
            byte a_scheduleCount = reader.ReadByte();
            for (int i = 0; i < a_scheduleCount; i++)
            {
                Championship.RoundMatch matchInfo = null;
                if (OnRead_CHAMP_MATCHINFO(reader, out matchInfo) == false)
                {
                    continue;
                }

                matchInfo.isUserMatch = (champMgr.userInfo.seedNo == matchInfo.topSeedNo ||
                                                champMgr.userInfo.seedNo == matchInfo.botSeedNo) ? true : false;

                // Seeds were updated in the member loop above, so finished matches flag members by
                // their new seeds.
                if (matchInfo.isMatchEnd)
                {
                    Championship.User user_1 = champMgr.memberList.FindBySeedNo(matchInfo.topSeedNo);
                    if (user_1 != null) { user_1.isMatchEnd = true; }

                    Championship.User user_2 = champMgr.memberList.FindBySeedNo(matchInfo.botSeedNo);
                    if (user_2 != null) { user_2.isMatchEnd = true; }
                }

                champMgr.AddMatch(matchInfo);
            }

            champMgr.schedule.Sort();
            // Same user-match lookup as in OnRecv_A_CHAMP_INFO, using the user's own round.
            Championship.RoundMatch a_userMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.userInfo.roundNo);
            if (a_userMatch != null) { champMgr.userInfo.isMatchEnd = a_userMatch.isMatchEnd; }

            // The trailing double is the next start time, stored under the round number just
            // received.
            double nextRoundTime = reader.ReadDouble();
            champMgr.roomInfo.timeTables.Add(champMgr.roomInfo.roundNo, nextRoundTime);
            champMgr.roomInfo.UpdateRoomState();
            return Result.OK;
        }
        /// <summary>
        /// Applies a tournament update. It detects a round change, refreshes the listed members and
        /// the changed matches, and records the next start time.
        /// </summary>
        public static Result OnRecv_E_CHAMP_TOURNAMENT_UPDATE(PacketRead reader)
        {
            int a_newRound = 0;
            a_newRound = reader.ReadInt32();

            // The new round is compared with the stored one before it is overwritten. When they
            // differ, a refresh flag is set for the current join type, with custom taking
            // precedence over official.
            if (a_newRound != champMgr.roomInfo.roundNo)
            {
                // # 라운드 변경 시 갱신 요청
                if (champMgr.isCustomJoin)
                {
                    GameSetting.UpdateSetting(SettingType.ChampRoundUpdate, true);
                }
                else if (champMgr.isOfficialJoin)
                {
                    GameSetting.UpdateSetting(SettingType.OfficialUpdate, true);
                }
            }

            champMgr.roomInfo.roundNo = a_newRound;
            champMgr.roomInfo.remainSec = reader.ReadInt32();
            champMgr.roomInfo.roundOf = Championship.Utility.GetRoundof(champMgr.roomInfo.roundNo, champMgr.roomInfo.totalRoundNo);

            // #비노출
            // 부전승자
            byte a_memberCount = reader.ReadByte();
            // Listed members get their new round and seed, and isMatchEnd is reset to false so
            // they count as still to play.
            for (int i = 0; i < a_memberCount; i++)
            {
                int a_accountID = reader.ReadInt32();
                int a_roundNo = reader.ReadInt32();
                int a_seedNo = reader.ReadInt32();

                Championship.User userInfo = champMgr.memberList.Find(a_accountID);

                if (userInfo != null)
                {
                    userInfo.roundNo = a_roundNo;
                    userInfo.seedNo = a_seedNo;

                    userInfo.isMatchEnd = false;
                }
            }

            // 참가자 매치 정보 갱신 요구
            byte a_scheduleCount = reader.ReadByte();
            // Unlike the start event, the schedule is not cleared here; each received match goes
            // to AddMatch alongside the existing entries.
            for (int i = 0; i < a_scheduleCount; i++)
            {
                Championship.RoundMatch matchInfo = null;
                if (OnRead_CHAMP_MATCHINFO(reader, out matchInfo) == false)
                {
                    continue;
                }

                matchInfo.isUserMatch = (champMgr.userInfo.seedNo == matchInfo.topSeedNo ||
                                                champMgr.userInfo.seedNo == matchInfo.botSeedNo) ? true : false;

                if (matchInfo.isMatchEnd)
                {
                    Championship.User user_1 = champMgr.memberList.FindBySeedNo(matchInfo.topSeedNo);
                    if (user_1 != null) { user_1.isMatchEnd = true; }

                    Championship.User user_2 = champMgr.memberList.FindBySeedNo(matchInfo.botSeedNo);
                    if (user_2 != null) { user_2.isMatchEnd = true; }
                }

                champMgr.AddMatch(matchInfo);
            }

            // Sorted again after the additions, then the user's match is looked up to refresh
            // userInfo.isMatchEnd.
            champMgr.schedule.Sort();
            Championship.RoundMatch a_userMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.userInfo.roundNo);
            if (a_userMatch != null)
            {
                champMgr.userInfo.isMatchEnd = a_userMatch.isMatchEnd;
            }

            double nextRoundTime = reader.ReadDouble();
            // Stored under a_newRound, which equals roomInfo.roundNo by this point.
            champMgr.roomInfo.timeTables.Add(a_newRound, nextRoundTime);
            champMgr.roomInfo.UpdateRoomState();
            return Result.OK;
        }
        /// <summary>
        /// Consumes the single byte of the tournament end event and changes no state.
        /// </summary>
        public static Result OnRecv_E_CHAMP_TOURNAMENT_END(PacketRead reader)
        {
            // #! 비노출
            reader.ReadByte();
            return Result.OK;
        }
        #endregion Tournament

        #region Tournament Reward
        /// <summary>
        /// Takes the CHX reward lock; the request carries no body.
        /// </summary>
        public static Result OnSend_R_CHAMP_TOURNAMENT_REWARD()
        {
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Parses the tournament reward reply into a new TournamentReward. The fields are: room
        /// number, the user's rank and prize, the room name, then the winner and the runner-up,
        /// each followed by their prize. reward stays null when the result is not OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_TOURNAMENT_REWARD(PacketRead reader, out TournamentReward reward)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD);
            WaitingUI.Active(false);

            reward = null;

            Result result = new Result(reader);
            if (result.isOK)
            {
                reward = new TournamentReward();

                // #! 비노출
                int a_roomNo = reader.ReadInt32();
                int totalRound = reader.ReadInt32();
                // totalRound and champMode follow the room number. The mode decides below whether
                // roomNo is kept: any mode other than Custom stores 0.
                Championship.ChampMode champMode = (Championship.ChampMode)reader.ReadByte();

                // 챔피언십 대회별 다시보기를 위해 사용, 챔피언쉽에서는 비노출
                if (champMode == Championship.ChampMode.Custom)
                {
                    reward.roomNo = a_roomNo;
                }
                else
                {
                    reward.roomNo = 0;
                }

                // The rank byte is cast straight to Championship.RankType.
                reward.userRanking = (Championship.RankType)reader.ReadByte();

                // #! 비노출
                int a_rankItmSubType = reader.ReadInt32();
                int a_rankItmTID = reader.ReadInt32();
                int a_rankItmCount = reader.ReadInt32();
                // The user's prize is built from the TID and count read just above.
                reward.userReward = new ItemUnitEx(a_rankItmTID, a_rankItmCount);
                // The room name is read with ReadString, while the server addresses in this file
                // use ReadStringA.
                reward.roomName = reader.ReadString();

                // 우승자
                OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref reward.winner);

                // The winner record is parsed by ref directly into the reward.winner field, before
                // the winner's prize TID and count.
                int a_champItmTID = reader.ReadInt32();
                int a_champItmCount = reader.ReadInt32();
                reward.winnerReward = new ItemUnitEx(a_champItmTID, a_champItmCount);

                // 준우승자
                OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref reward.second);

                // The runner-up's prize follows the runner-up record, in the same layout as the
                // winner's.
                int a_runnerItmTID = reader.ReadInt32();
                int a_runnerItmCount = reader.ReadInt32();
                reward.secondReward = new ItemUnitEx(a_runnerItmTID, a_runnerItmCount);
            }

            return result;
        }
        #endregion Tournament Reward

        #region Match
        public static Result OnSend_R_CHAMP_MATCH_START(bool isReady)
        {
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            // The ready flag is sent as one byte: 1 for true, 0 for false.
            writer.Serialize((byte)((isReady == true) ? 1 : 0));

            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }
        /// <summary>
        /// Handles the match-start reply. It stores the user's ready flag, and when the server
        /// signals a bye through isContinue, it finds the user's current match and connects to the
        /// match server. isContinue stays false whenever the result is not OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_MATCH_START(PacketRead reader, out bool isContinue)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START);
            WaitingUI.Active(false);

            isContinue = false;
            Result result = new Result(reader);
            if (result.isOK)
            {
                champMgr.userInfo.isReady = (reader.ReadByte() > 0) ? true : false;

                // #! 부전승 처리를 알려주는 값.
                isContinue = (reader.ReadByte() > 0) ? true : false;

                // #! 로그인 정보
                champMgr.matchID = reader.ReadUInt32();
                // Match id, address and port are read whether or not a bye follows, so the reads
                // stay in wire order.
                string a_serverIP = reader.ReadStringA();
                ushort a_serverPort = (ushort)reader.ReadInt16();

                // #! 부전승 시 -> 서버이동
                if (isContinue == true)
                {
                    if (champMgr.userInfo == null)
                    {
                        return new Result(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START.ToString(), 1002);
                    }
                    // The current match is looked up with the room's round rather than
                    // userInfo.roundNo. If no match is found, code 1003 is returned and no
                    // connection is made.
                    champMgr.currMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.roomInfo.roundNo);
                    if (champMgr.currMatch == null)
                    {
                        return new Result(PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START.ToString(), 1003);
                    }
                    // The address is updated before connecting, as in the other replies in this
                    // file that switch servers.
                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, a_serverIP, a_serverPort);
                    if (le == null)
                    {
                        le = new NetworkCallBack.OnConnectResult(OnAConnectResult_Champ);
                    }
                    netMgr.ConnectToServerEx(le, SERVER_TYPE.ASERVER);
                }
            }

            return result;
        }
        #endregion Match

        /// <summary>
        /// Updates one member's ready flag. Both fields are read before the lookup, and an unknown
        /// account returns code 1001 with no change.
        /// </summary>
        public static Result OnRecv_E_CHAMP_CHAMGE_READY_STATE(PacketRead reader)
        {
            int a_accountID = reader.ReadInt32();
            bool a_isReady = (reader.ReadByte() > 0) ? true : false;

            Championship.User user = champMgr.memberList.Find(a_accountID);
            if (user == null)
            {
                return new Result(PROTOCOL_TYPE_CHX.E_CHAMP_CHAMGE_READY_STATE.ToString(), 1001);
            }

            user.isReady = a_isReady;
            return Result.OK;
        }

        /// <summary>
        /// Sends the scene-out notice without a lock or the waiting indicator, so no reply handler
        /// has anything to release.
        /// </summary>
        public static Result OnSend_N_CHAMP_SCENE_OUT()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.N_CHAMP_SCENE_OUT, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        public static Result OnSend_R_CHAMP_MATCH_CONTINUE(bool isReady)
        {
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE) == false)
            {
                return Result.Locked;
            }
            WaitingUI.Active(true);

            // The continue request is sent with an empty body.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Handles the continue reply. It stores the match id, finds the user's match in the room's
        /// current round, and connects to the received server. A missing userInfo gives code 1002
        /// and a missing match gives 1003, both before any address change.
        /// </summary>
        public static Result OnRecv_A_CHAMP_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // #! 서버이동(비노출)
                champMgr.matchID = reader.ReadUInt32();
                string serverIP = reader.ReadStringA();
                ushort serverPort = (ushort)reader.ReadInt16();

                if (champMgr.userInfo == null)
                {
                    return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE.ToString(), 1002);
                }

                champMgr.currMatch = champMgr.schedule.FindUserMatch(champMgr.userInfo.seedNo, champMgr.roomInfo.roundNo);
                if (champMgr.currMatch == null)
                {
                    return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE.ToString(), 1003);
                }

                netMgr.UpdateAddress(SERVER_TYPE.ASERVER, serverIP, serverPort);
                if (lg == null)
                {
                    lg = new NetworkCallBack.OnConnectResult(OnAConnectResult_Champ);
                }
                netMgr.ConnectToServerEx(lg, SERVER_TYPE.ASERVER);
            }

            return result;
        }

        // #! 참가자들의 매칭 확정
        public static Result OnRecv_E_MATCH_MATCHING_CHAMP(PacketRead reader)
        {
            //! #비노출
            uint serverIndex = reader.ReadUInt32();

            // 현재 매칭되어있는 매치 키 등록
            int a_topSeedNo = reader.ReadInt32();
            int a_botSeedNo = reader.ReadInt32();

            // #비노출
            string a_serverIP = reader.ReadStringA();
            ushort a_serverPort = (ushort)reader.ReadInt16();

            // #비노출
            // 매치 획득
            champMgr.currMatch = champMgr.schedule.FindUserMatch(a_topSeedNo, champMgr.roomInfo.roundNo);
            // Only the top seed and the room's current round are used to find the match. If none
            // is found, code 1003 is returned before matchID, the match state or the server
            // address change.
            if (champMgr.currMatch == null)
            {
                return new Result(PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP.ToString(), 1003);
            }
            // 매치 상태 갱신
            champMgr.currMatch.matchState = Championship.MatchState.Playing;
            // serverIndex from the head of the packet becomes matchID only once the match is
            // known.
            champMgr.matchID = serverIndex;

            // #비노출
            // 매칭 서버 연결 정보
            netMgr.UpdateAddress(SERVER_TYPE.ASERVER, a_serverIP, a_serverPort);

            if (lh == null)
            {
                lh = new NetworkCallBack.OnConnectResult(OnAConnectResult_Champ);
            }
            netMgr.ConnectToServerEx(lh, SERVER_TYPE.ASERVER);

            return Result.OK;
        }

        // #! 매치 결과 수신 라운드 상관 없이 매치 결과 수신 됨
        public static Result OnRecv_E_CHAMP_MATCH_RESULT(PacketRead reader)
        {
            // 순서중요함
            // #! 비노출
            int a_roundNo = reader.ReadInt32();
            // Round and match number identify the finished match. The winner field is a seed
            // number, as the FindBySeedNo lookups below use it.
            int a_matchNo = reader.ReadInt32();

            // #! 승자에 대한 정보
            int a_winner = reader.ReadInt32();
            int a_extra = reader.ReadInt32();

            // The draw type is a byte and the four scores are 16-bit values, the last two widened
            // to int.
            int a_drawType = reader.ReadByte();
            short a_winGoal = reader.ReadInt16();
            short a_loseGoal = reader.ReadInt16();
            int a_victoryGoal = reader.ReadInt16();       // 보정전 성공한 슛의 결과
            int a_drawNum = reader.ReadInt16();           // 보정전 성공한 슛의 결과

            // If the match is not in the schedule, no result is applied. The remaining fields are
            // still read, so the reader reaches the next-match block.
            Championship.RoundMatch matchInfo = champMgr.schedule.FindMatch(a_roundNo, a_matchNo);
            if (matchInfo != null)
            {
                // ApplyResult runs before ApplyDraw, and both run before loseSeedNo is read below.
                matchInfo.ApplyResult(a_winner, a_winGoal, a_loseGoal);
                matchInfo.ApplyDraw((Championship.DrawRecType)a_drawType, a_victoryGoal, a_drawNum);
            }

            Championship.User user = champMgr.memberList.FindBySeedNo(a_winner);
            if (user != null) { user.isMatchEnd = true; }

            // The loser's seed comes from matchInfo; when the match was not found, seed 0 is
            // looked up instead.
            Championship.User user2 = champMgr.memberList.FindBySeedNo(null != matchInfo ? matchInfo.loseSeedNo : 0);
            if (user2 != null) { user2.isMatchEnd = true; }

            // #! 비노출
            int a_nextRoundNo = reader.ReadInt32();
            // Next round, next match and a side byte say where the winner advances.
            int a_nextMatchNo = reader.ReadInt32();
            byte a_nextTeam = reader.ReadByte();

            Championship.RoundMatch nextMatchInfo = champMgr.schedule.FindMatch(a_nextRoundNo, a_nextMatchNo);
            if (nextMatchInfo != null)
            {
                // Side 0 places the winner as top seed, and any other value as bottom. For
                // example, winner seed 5 with side 1 sets nextMatchInfo.botSeedNo to 5.
                if (a_nextTeam == 0)
                {
                    nextMatchInfo.topSeedNo = a_winner;
                }
                else
                {
                    nextMatchInfo.botSeedNo = a_winner;
                }
            }

            // When the local user won, their round moves to the next round, so later FindUserMatch
            // calls that pass userInfo.roundNo look in that round.
            if (a_winner == champMgr.userInfo.seedNo)
            {
                champMgr.userInfo.roundNo = a_nextRoundNo;
            }

            return Result.OK;
        }

        // #! 유저를 초대한 목록(비노출)
        public static Result OnSend_R_CHAMP_INVITE(int FriendIndex)
        {
            // Takes the invite lock but does not show the waiting indicator.
            if (Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE) == false)
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The body is only the 32-bit friend index.
            writer.Serialize(FriendIndex);

            if (writer.SendPacketChx() == false)
            {
                return Result.Failed;
            }
            return Result.OK;
        }
    }
}
