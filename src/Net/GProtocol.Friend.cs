/*
 * Builds and parses the client side of the friend and championship packets, and keeps the friend
 * manager's lists in step with server replies. Most request senders lock their protocol type and
 * show the waiting UI before they write the packet. The matching reply handler unlocks that type,
 * hides the UI and then reads a Result; it reads the payload only when that result is OK. Every
 * reader takes fields in the exact order they sit in the packet, including values it then throws
 * away, so that later fields stay aligned. Friend records of every kind are read through
 * OnRead_FRIEND_BASE, and the championship match-enter handler fills a DataLoader and a GameLoader
 * from one packet and applies both to the championship match manager.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
        #region Send Champ Invite

        /// <summary>
        /// Despite its send-style name, this reads the reply to a championship invite. It clears
        /// the CHX invite lock and the waiting UI, then reads the invited user's index only when
        /// the result is OK. The out value stays 0 on any other result.
        /// </summary>
        public static Result OnSend_A_CHAMP_INVITE(PacketRead reader, out int sendUserIndex)
		{
			sendUserIndex = 0;

			Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE);

			WaitingUI.Active(false);

			Result result = new Result(reader);
			if(result.isOK)
			{
				sendUserIndex = reader.ReadInt32();
			}

			return result;
		}

        /// <summary>
        /// Handles an incoming championship invite by filling two new objects. The inviter's friend
        /// record comes first and the custom room info second, the order in which the packet
        /// carries them.
        /// </summary>
        public static void OnRecv_E_CHAMP_INVITE(PacketRead reader, out FriendBase friendBase, out Championship.RoomInfo roomInfo)
        {
            friendBase = new FriendBase();
            roomInfo = new Championship.RoomInfo();

            OnRead_FRIEND_BASE(reader, friendBase);
            OnRead_CHAMP_CUSTOMROOM(reader, roomInfo);
        }

        /// <summary>
        /// Sends an answer packet with no payload. It sets no lock, so nothing here waits for a
        /// reply to it.
        /// </summary>
        public static void OnSend_N_CHAMP_INVITE_ANSWER()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHAMP_INVITE_ANSWER, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.SendPacketEx(false);
        }

        /// <summary>
        /// Reads a failed-invite event. Unlike the invite reply above, it touches neither the lock
        /// nor the waiting UI, and the out index stays 0 unless the result is OK.
        /// </summary>
        public static Result OnRecv_E_CHAMP_INVITE_FAIL(PacketRead reader, out int sendUserIndex)
        {
            sendUserIndex = 0;
            
            Result result = new Result(reader);
            if( result.isOK )
            {
                sendUserIndex = reader.ReadInt32();
            }
            return result;
        }

        #endregion

        #region Champ Test
        
        /// <summary>
        /// The protocol type is a CHX one, so the packet goes out through SendPacketChx rather than
        /// SendPacketEx. The send result is ignored and the packet has no payload.
        /// </summary>
        public static void OnRecv_N_CHAMP_TEST_FORCE_REGIST()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.N_CHAMP_TEST_FORCE_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.SendPacketChx(false);
        }

        /// <summary>
        /// Writes the test type as a single byte, so only 0 to 255 reach the server unchanged; for
        /// example, 300 goes out as 44. Returns Failed only when the CHX send fails; no lock is
        /// set, so none needs releasing.
        /// </summary>
        public static Result OnSend_R_CHAMP_TEST(int type)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_TEST, PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize((byte)type);

            if(!writer.SendPacketChx(false))
                return Result.Failed;
            
            return Result.OK;
        }

        /// <summary>
        /// Only the result code is read; an OK reply carries nothing this handler uses.
        /// </summary>
        public static Result OnRecv_A_CHAMP_TEST(PacketRead reader)
        {
            Result result = new Result(reader);
            if( result.isOK )
            {
            }
            return result;
        }

        #endregion

        // 챔피언 매치 시작
        public static Result OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP( PacketRead reader )
        {   
            // Builds a networked championship match from one packet. The header, away team, home
            // team, rosters, records, staff, recent results, play pattern and game situation are
            // read strictly in that order into a new DataLoader and GameLoader, then applied to
            // the championship match manager. Coach and equipment effects are applied only after
            // the whole packet is read, because they change the rosters filled in partway through.
            Match.DataManager           matchMgr        = champMgr.matchMgr;
            Match.DataLoader            matchData       = new Match.DataLoader();
            Match.GameLoader            gameLoader      = new Match.GameLoader();

            // The previous match is destroyed before any new flag is set, so the preliminary flag
            // set next is not wiped. It is true only while the room is in the Tryout state.
            matchMgr.Destroy();
            matchMgr.isPreliminaryMatch = (champMgr.roomInfo.champState == Championship.ChampState.Tryout) ? true : false;
            
			// matchType에 있는 값을 사용않음.
			byte matchType = reader.ReadByte();
			
			// playMode, the Int32 skipped below and the spend, spendType, choice and reserved
			// bytes are not used after reading. Each must still be read so that the fields after
			// it line up.
			byte playMode = reader.ReadByte();

			byte inning = reader.ReadByte();
			byte playType = reader.ReadByte();

            // Read as one byte and widened to int, but not used. The stadium table id given to the
            // loader comes from stadiumIndex.
            int stadiumNo = reader.ReadByte();
            reader.ReadInt32();
			
			int stadiumIndex = reader.ReadInt32();
			int weatherIndex = reader.ReadInt32();
			int timeIndex = reader.ReadInt32();

            byte spend = reader.ReadByte();
            byte spendType = reader.ReadByte();
			byte playInning = reader.ReadByte();
			byte choice = reader.ReadByte();
			byte reserved = reader.ReadByte();

            // The play type is cast straight from the wire byte with no range check, and
            // playInning is stored as sent.
            gameLoader.isNetMode = true;
            gameLoader.playType = (Match.PlayType)playType;
			gameLoader.playInning = playInning;

			// The game number comes from the room's roundOf, not from the packet.
			matchData.gameNo = champMgr.roomInfo.roundOf;
            matchData.gameRule = Match.BallCountRule.Normal;
            matchData.stadiumTID = stadiumIndex;
            matchData.weatherTID = weatherIndex;
            matchData.timeTID = timeIndex;

			PlayTypeSettingData playTypeData = null;
			// Maps the inning byte to a rule: 1, 4 and 9 select the matching inning rule, and 0
			// selects tie-breaking. Any other value, such as 3, leaves playTypeData null, so
			// startInning, endInning and isTieBreaking keep whatever the new DataLoader starts
			// with.
			switch(inning)
			{
				case 1: playTypeData		= PlayTypeSettingTBL.GetData(PlayRuleType.Inning1);	break;
				case 4: playTypeData		= PlayTypeSettingTBL.GetData(PlayRuleType.Inning4);	break;
				case 9: playTypeData		= PlayTypeSettingTBL.GetData(PlayRuleType.Inning9);	break;
				case 0: playTypeData		= PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking);	break;
			}

			if(playTypeData != null)
			{
				matchData.startInning	= playTypeData.startInning;
				matchData.endInning		= playTypeData.endInning;
				matchData.isTieBreaking	= (playTypeData.playRuleType == PlayRuleType.TieBreaking ) ? true : false;
			}

            // The module type is set on the manager here, before the loader data is applied at the
            // end of the method.
            matchMgr.SetModuleType(Match.PlayModuleType.NetPlay);

            // 어웨이 팀 정보
            matchData.awayTeamData.userID               = reader.ReadInt32();                               // 유저 고유 인덱스
            matchData.awayTeamData.teamName             = reader.ReadString();                              // 팀 이름
            matchData.awayTeamData.teamTID              = reader.ReadInt32();                               // 팀 인덱스 ( 없는 팀은 이미블럼으로 생성 된다. )
            matchData.awayTeamData.teamUniformTID       = reader.ReadInt32();                               // 팀 유니폼 인덱스
            int awayEquipTID1                           = reader.ReadInt32();                               // 감독 장비 1
            int awayEquipTID2                           = reader.ReadInt32();                               // 감독 장비 2
            int awayEquipTID3                           = reader.ReadInt32();                               // 감독 장비 3
            matchData.awayTeamData.emblemTID            = reader.ReadInt32();                               // 팀 엠블럼 TID
            matchData.awayTeamData.countryCode          = reader.ReadByte();                                // 팀 국가 코드
            // True only when this side's user id equals the logged-in account id; the same check
            // is made for the home side below.
            matchData.awayTeamData.isUserTeam           = (matchData.awayTeamData.userID == userInfo.accountID);
            matchData.awayTeamData.starter              = reader.ReadByte();                                // 스타팅 설정 (3 : 7회초 시작, 7 : 3회초 시작)
            // The special logo, area and goods values are read only to advance the stream. They
            // are not stored anywhere.
            int awaySpecialLogo                         = reader.ReadByte();                                // 특수 로고 인덱스
            int awaySpecialArea                         = reader.ReadInt32();                               // 활성화 된 구역 인덱스
            int awaySpecialGoods                        = reader.ReadInt32();                               // 활성화 된 굿즈 인덱스

            // Of each side's team data, the game loader keeps only the user id and the team table
            // id.
            gameLoader.awayTeamInfo.userID              = matchData.awayTeamData.userID;
            gameLoader.awayTeamInfo.teamTID             = matchData.awayTeamData.teamTID;

			// A uniform id of 0 means none was sent, so the team table's default uniform is used.
			// If the team id is not in the table, the uniform stays 0.
			if( matchData.awayTeamData.teamUniformTID == 0 )
			{
				var data = TeamListTBL.GetData(matchData.awayTeamData.teamTID);
				if( data != null )
					matchData.awayTeamData.teamUniformTID = data.teamUniform;
			}
			
            // 홈 팀 정보
            matchData.homeTeamData.userID               = reader.ReadInt32();                               // 유저 고유 인덱스
            // The home block has the same layout as the away block, field for field. If the wire
            // format changes, both blocks must change together.
            matchData.homeTeamData.teamName             = reader.ReadString();                              // 팀 이름
            matchData.homeTeamData.teamTID              = reader.ReadInt32();                               // 팀 인덱스 ( 없는 팀은 이미블럼으로 생성 된다. )
            matchData.homeTeamData.teamUniformTID       = reader.ReadInt32();                               // 팀 유니폼 인덱스
            int homeEquipTID1                           = reader.ReadInt32();                               // 감독 장비 1
            int homeEquipTID2                           = reader.ReadInt32();                               // 감독 장비 2
            int homeEquipTID3                           = reader.ReadInt32();                               // 감독 장비 3
            matchData.homeTeamData.emblemTID            = reader.ReadInt32();                               // 팀 엠블럼 TID
            matchData.homeTeamData.countryCode          = reader.ReadByte();                                // 팀 국가 코드
            matchData.homeTeamData.isUserTeam           = (matchData.homeTeamData.userID == userInfo.accountID);
            matchData.homeTeamData.starter              = reader.ReadByte();                                // 스타팅 설정 (3 : 7회초 시작, 7 : 3회초 시작)
            int homeSpecialLogo                         = reader.ReadByte();                                // 특수 로고 인덱스
            int homeSpecialArea                         = reader.ReadInt32();                               // 활성화 된 구역 인덱스
            int homeSpecialGoods                        = reader.ReadInt32();                               // 활성화 된 굿즈 인덱스

            gameLoader.homeTeamInfo.userID              = matchData.homeTeamData.userID;
            gameLoader.homeTeamInfo.teamTID             = matchData.homeTeamData.teamTID;

			// Same uniform fallback as for the away team.
			if( matchData.homeTeamData.teamUniformTID == 0 )
			{
				var data = TeamListTBL.GetData(matchData.homeTeamData.teamTID);
				if( data != null )
					matchData.homeTeamData.teamUniformTID = data.teamUniform;
			}
			
            // 어웨이/홈 선수 로스터 정보 ( 유니폼은 타팀선수일 경우만 사용 )
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out matchData.awayTeamData.players);
            // Rosters are read away first, then home. Each goes straight into that team's players
            // list, which the season-record and equipment steps below then use.
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out matchData.homeTeamData.players);

            // 어웨이/홈 선수 교체 내역 정보
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);
            // One change log per side is read and thrown away, only to advance the stream.
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);

            // 어웨이 선수 시즌 기록
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, matchData.awayTeamData.players, ref gameLoader);
            // Each side's season records arrive in two passes, first with false and then with
            // true, and are matched against that side's roster. The rosters must therefore already
            // be read.
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true,  FieldType.Away, matchData.awayTeamData.players, ref gameLoader);

            // 홈 선수 시즌 기록
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, matchData.homeTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true,  FieldType.Home, matchData.homeTeamData.players, ref gameLoader);

            // The coach values start at 0 and are filled by reference. They are applied to the
            // rosters only after the rest of the packet is read.
            int awayCoach = 0;
            int homeCoach = 0;
            OnRead_A_STAFF_MYCLUB(reader, ref awayCoach);
            OnRead_A_STAFF_MYCLUB(reader, ref homeCoach);

            // 어웨이/홈 팀 최근 경기 기록
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref matchData.awayRecord);
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref matchData.homeRecord);

            // 유저 대전 성향
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);

            // 장고 결과 분석
            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

            // The head coach and three manager equipment ids are applied to each finished roster,
            // away side before home. Each call takes the roster by reference.
            MyClub.Utility.OnActiveHeadCoach(awayCoach, ref matchData.awayTeamData.players);
            MyClub.Utility.OnActiveEquip(awayEquipTID1, ref matchData.awayTeamData.players);
            MyClub.Utility.OnActiveEquip(awayEquipTID2, ref matchData.awayTeamData.players);
            MyClub.Utility.OnActiveEquip(awayEquipTID3, ref matchData.awayTeamData.players);

            MyClub.Utility.OnActiveHeadCoach(homeCoach, ref matchData.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeEquipTID1, ref matchData.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeEquipTID2, ref matchData.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeEquipTID3, ref matchData.homeTeamData.players);
            
            // ApplyMatchData reports whether the match is valid, and the game loader is applied
            // only when it is. The handler returns OK either way, so the return value does not
            // show an invalid match.
            bool isValidMatch = matchData.ApplyMatchData(matchMgr);

            if( isValidMatch )
                matchMgr.ApplyGameLoader( gameLoader );

            return Result.OK;
        }

        /// <summary>
        /// Handles the championship match result. The ASERVER connection is closed first, before
        /// parsing, and stays closed even if parsing then fails.
        /// </summary>
        public static Result OnRecv_E_MATCH_GAME_RESULT_CHAMP(PacketRead reader)
        {
            netMgr.Disconnect(SERVER_TYPE.ASERVER);

            Match.DataManager               matchMgr            = champMgr.matchMgr;
            Match.GameLoader                gameLoader          = new Match.GameLoader();

            // Parsing goes through the shared result reader with the championship manager. On
            // failure, nothing is applied and Failed is returned.
            if (!OnRead_E_MATCH_GAME_RESULT(reader, ref matchMgr, ref gameLoader))
            {
                return Result.Failed;
            }
            
            gameLoader.ApplyMatchResult(matchMgr);

            return Result.OK;
        }
        
        /// <summary>
        /// Reads the common friend record into the given object, which can be a FriendBase, Friend
        /// or FriendSearch. A null target returns false before anything is read, so the stream does
        /// not move.
        /// </summary>
        public static bool OnRead_FRIEND_BASE(PacketRead reader, FriendBase friendBase)
        {
            if (friendBase == null)
            {
                return false;
            }

            int         accountID   = reader.ReadInt32();
            byte        division    = reader.ReadByte();
            string      userName    = reader.ReadString();
            int         level       = reader.ReadInt32();
            // l_code is read to keep the layout aligned but is not passed on.
            int         l_code      = reader.ReadInt32();
            long        exp         = reader.ReadInt64();
            byte        state       = reader.ReadByte();
            int         myClubTID   = reader.ReadInt32();

            // Clamps the state so that values above 2 are stored as 2; for example, 5 becomes 2,
            // while 0, 1 and 2 pass through unchanged.
            if (state > 2)
            {
                state = 2;
            }

            // The account fields and the friend fields are set in two calls. Level is passed after
            // exp, not in wire order.
            friendBase.SetAccountBase(accountID, division, userName, exp, level);
            friendBase.SetFriendData(state, myClubTID);

            return true;
        }

        #region Friend Info

        /// <summary>
        /// Requests the full friend screen data. The popup type goes out as one byte, and the reply
        /// carries a popup type byte that its handler returns to the caller.
        /// </summary>
        public static Result OnSend_R_FRIEND_INFO(int popupType = 0) // 1은 추천친구리스트 갱신
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_INFO);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)popupType);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Rebuilds every friend list from one reply, in this order: friends, sent requests,
        /// received requests, recommendations. If any record read fails, an error result with code
        /// 1001 is returned at once, and the lists keep whatever was added up to that point.
        /// </summary>
        public static Result OnRecv_A_FRIEND_INFO(PacketRead reader, out int popupType)
        {
            popupType = 0;

            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 친구 리스트 그룹 초기화
                friendMgr.CleanUp();
                friendMgr.SetSearchMode(false); // 친구 리스트가 갱신되면 검색 모드 해제한다.

                // All groups are emptied before anything is added, so this reply replaces earlier
                // data rather than adding to it.
                popupType = reader.ReadByte();

                // 친구 리스트
                byte friendCount = reader.ReadByte();
                for (int i = 0; i < friendCount; i++)
                {
                    Friend friend = new Friend();
                    if (!OnRead_FRIEND_BASE(reader, friend))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    // Each friend's extra data follows its base record. unknown and ignoreCount
                    // are read only to keep the fields aligned.
                    short sendGiftCount = reader.ReadInt16();
                    short recvGiftCount = reader.ReadInt16();
                    byte sendGiftState = reader.ReadByte();
                    byte recvGiftState = reader.ReadByte();
                    short unknown = reader.ReadInt16();
                    byte recvRewardState = reader.ReadByte();
                    byte ignoreCount = reader.ReadByte();
                    int remainTime = reader.ReadInt32();
        			int champIndex = reader.ReadInt32();

                    // 선물
                    friend.SetGiftInfo(sendGiftCount, recvGiftCount);
                    friend.SetSendGiftState(sendGiftState);
                    friend.SetRecvGiftState(recvGiftState);

                    // 획득 보상
                    friend.SetRecvRewardState(recvRewardState);

                    // 획득보상 대기 시간
                    friend.SetInviteTimer(friend.accountID);
                    // The invite timer is set by account id here, which the plain friend list
                    // reply does not do. CalcState is called only after the gift, reward and
                    // remainTime values are set.
                    friend.remainTime = remainTime;
                    friend.CalcState();

                    // 챔피언스 리그 참가 여부
                    friend.SetChampIndex(champIndex);

                    // 친구 리스트 추가
                    friendMgr.AddFriend(friend);
                }
                // Friends are sorted once, after all of them are added and before the request
                // lists are read.
                friendMgr.SortingFriend();

                // 신청 정보 리스트
                byte requestSendCount = reader.ReadByte();
                for (int i = 0; i < requestSendCount; i++)
                {
                    FriendBase friendBase = new FriendBase();
                    if (!OnRead_FRIEND_BASE(reader, friendBase))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }
                    // Unlike the dedicated request-list replies, this one reads remainTime and
                    // throws it away instead of storing it on the record.
                    int remainTime = reader.ReadInt32();
                    // 신청 리스트 추가
                    friendMgr.AddReqSendFriend(friendBase);
                }
                byte requestRecvCount = reader.ReadByte();
                for (int i = 0; i < requestRecvCount; i++)
                {
                    FriendBase friendBase = new FriendBase();
                    if (!OnRead_FRIEND_BASE(reader, friendBase))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }
                    int remainTime = reader.ReadInt32();
                    // 신청 리스트 추가
                    friendMgr.AddReqRecvFriend(friendBase);
                }

                // 추천 리스트
                byte recommendCount = reader.ReadByte();
                for (int i = 0; i < recommendCount; i++)
                {
                    FriendSearch friend = new FriendSearch();
                    if (!OnRead_FRIEND_BASE(reader, friend))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    // The recommendation flags depend on the friend and request lists filled
                    // earlier in this same reply, so the order of sections matters. An account
                    // already in the friend list is marked as a friend, and one in either request
                    // list is marked as requested.
                    if (friendMgr.FindFriend(friend.accountID) != null)
                    {
                        friend.SetFriendState(true);
                    }

                    if (friendMgr.FindReqRecvFriend(friend.accountID) != null || friendMgr.FindReqSendFriend(friend.accountID) != null)
                    {
                        friend.SetRequestState(true);
                    }

                    // 추천 리스트 추가
                    friendMgr.AddRecommendFriend(friend);
                }
            }
            return result;
        }

        #endregion

        #region Friend List

        // 친구 정보 리스트 요청
        public static Result OnSend_R_FRIEND_LIST()
        {
            // Sends a list request with no payload after locking its type; the reply handler below
            // releases the lock.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_LIST);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 친구 정보 리스트 응답
        public static Result OnRecv_A_FRIEND_LIST(PacketRead reader)
        {
            // Replaces only the friend list; the request, search and recommendation lists are left
            // as they are. Each friend has the same layout as in the full info reply, but no
            // invite timer is set.
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_LIST);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 기존에 친구 리스트 정보가 있다면 삭제한다.
                friendMgr.ClearFriends();
                friendMgr.SetSearchMode(false); // 친구 리스트가 갱신되면 검색 모드 해제한다.

                byte friendCount = reader.ReadByte();
                for (int i = 0; i < friendCount; i++)
                {
                    Friend friend = new Friend();
                    if (!OnRead_FRIEND_BASE(reader, friend))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    short sendGiftCount = reader.ReadInt16();
                    short recvGiftCount = reader.ReadInt16();
                    byte sendGiftState = reader.ReadByte();
                    byte recvGiftState = reader.ReadByte();
                    short unknown = reader.ReadInt16();
                    byte recvRewardState = reader.ReadByte();
                    byte ignoreCount = reader.ReadByte();
                    int remainTime = reader.ReadInt32();
        			int champIndex = reader.ReadInt32();

                    // 선물
                    friend.SetGiftInfo(sendGiftCount, recvGiftCount);
                    friend.SetSendGiftState(sendGiftState);
                    friend.SetRecvGiftState(recvGiftState);

                    // 획득 보상
                    friend.SetRecvRewardState(recvRewardState);

                    // 획득보상 대기 시간
                    friend.remainTime = remainTime;
                    friend.CalcState();

                    // 챔피언스 리그 참가 여부
                    friend.SetChampIndex(champIndex);

                    // 친구 리스트 추가
                    friendMgr.AddFriend(friend);
                }
                friendMgr.SortingFriend();
            }

            return result;
        }

        #endregion

        #region Friend Request Receive List

        // 친구 신청 받은 리스트 요청
        public static Result OnSend_R_FRIEND_REQUEST_RECV_LIST()
        {
            // Same pattern as the other list requests: lock the type, show the waiting UI, then
            // send a packet with no payload.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 친구 신청 받은 리스트 응답
        public static Result OnRecv_A_FRIEND_REQUEST_RECV_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Clears only the received-request list. Each record's remainTime is stored on the
                // record itself.
                friendMgr.ClearReqRecv();

                byte friendCount = reader.ReadByte();
                for (int i = 0; i < friendCount; i++)
                {
                    FriendBase friendBase = new FriendBase();
                    if (!OnRead_FRIEND_BASE(reader, friendBase))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    friendBase.remainTime = reader.ReadInt32();

                    // 신청 리스트 추가
                    friendMgr.AddReqRecvFriend(friendBase);
                }
            }

            return result;
        }

        #endregion

        #region Friend Request Send List

        // 친구 신청 보낸 리스트 요청
        public static Result OnSend_R_FRIEND_REQUEST_SEND_LIST()
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 친구 신청 보낸 리스트 응답
        public static Result OnRecv_A_FRIEND_REQUEST_SEND_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Clears only the sent-request list, filled the same way as the received list
                // above.
                friendMgr.ClearReqSend();

                byte friendCount = reader.ReadByte();
                for (int i = 0; i < friendCount; i++)
                {
                    FriendBase friendBase = new FriendBase();
                    if (!OnRead_FRIEND_BASE(reader, friendBase))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    friendBase.remainTime = reader.ReadInt32();

                    // 신청 리스트 추가
                    friendMgr.AddReqSendFriend(friendBase);
                }
            }

            return result;
        }

        #endregion

        #region Friend Search

        public static Result OnSend_R_FRIEND_SEARCH(string searchName)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_SEARCH);
            WaitingUI.Active(true);

            // The page size sent is the friend table's search maximum.
            int searchMaxCount = FriendDefineTBL.GetData(FriendDefineData.ListSearchMax);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(searchName);
            writer.Serialize(1);                    // 페이지는 당분간 1
            writer.Serialize(searchMaxCount);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_SEARCH(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_SEARCH);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // A successful search clears earlier results and turns search mode on. The next
                // friend info or friend list reply turns it off again.
                friendMgr.ClearSearch();
                friendMgr.SetSearchMode(true);

                string name = reader.ReadString();  // search userName
                int page = reader.ReadInt32();      // search page
                int maxPage = reader.ReadInt32();   // search max page
                int maxCount = reader.ReadInt32();  // search max count
                byte count = reader.ReadByte();     // search data count
                // The search header values are read and thrown away; only count drives the loop.
                // Because count is a byte, one reply holds at most 255 results.
                for (int i = 0; i < count; i++)
                {
                    FriendSearch friend = new FriendSearch();
                    if (!OnRead_FRIEND_BASE(reader, friend))
                    {
                        return new Result((ushort)0, (ushort)1001);
                    }

                    // Same cross-check as for recommendations, made against whatever friend and
                    // request lists the manager holds when the reply arrives.
                    if (friendMgr.FindFriend(friend.accountID) != null)
                    {
                        friend.SetFriendState(true);
                    }

                    if (friendMgr.FindReqRecvFriend(friend.accountID) != null || friendMgr.FindReqSendFriend(friend.accountID) != null)
                    {
                        friend.SetRequestState(true);
                    }

                    friendMgr.AddSearchFriend(friend);
                }

            }

            return result;
        }

        #endregion

        #region Friend Request Receive Confirm

        // 친구 신청 받은 리스트 확인 처리. 받은 리스트에서 제거된다.
        public static Result OnSend_R_FRIEND_REQUEST_RECV_CONFIRM(int gameIndex, int division)
        {
            // Confirms one received request, sent as the account id followed by the division as
            // one byte.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
            return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The entry is removed by account id only; the division is read only to keep the
                // fields aligned.
                int accountID = reader.ReadInt32();
                byte division = reader.ReadByte();

                // 친구 신청 정보의 받은 신청 리스트에서 제거
                friendMgr.DelReqRecvFriend(accountID);
            }
            return result;
        }

        #endregion

        #region Friend Request Receive Deny

        // 친구 신청 받은 리스트 거부 처리. 받은 리스트에서 제거된다.
        public static Result OnSend_R_FRIEND_REQUEST_RECV_DENY(int gameIndex, int division)
        {
            // Denies one request. It uses the same packet layout as the deny-all sender below,
            // with the id count fixed at 1.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)1);            // id수 Only 1
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 친구 신청 받은 리스트 모두 거부 처리. 받은 리스트에서 제거된다.
        public static Result OnSend_R_FRIEND_REQUEST_RECV_DENY_ALL()
        {
            // Denies every received request in one packet under the same protocol type as the
            // single deny, so one reply handler serves both.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            // The count is cast to a byte before it is written, so it matches the list size only
            // for lists of up to 255 entries. Each entry is an account id followed by a one-byte
            // division.
            byte count = (byte)friendMgr.reqRecvList.Count;
            writer.Serialize(count);                                    // id수

            for(int i = 0; i < count; i++)
            {
                FriendBase friend = friendMgr.GetReqRecvFriend(i);
                if(friend != null)
                {
                    writer.Serialize(friend.accountID);
                    writer.Serialize((byte)friend.division);
                }
            }

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_REQUEST_RECV_DENY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The reply lists each denied id, and each is removed from the received list by
                // account id alone.
                byte idCount = reader.ReadByte();
                for(int i = 0; i < idCount; i++)
                {
                    int accountID = reader.ReadInt32();
                    byte division = reader.ReadByte();

                    // 친구 신청 정보의 받은 신청 리스트에서 제거
                    friendMgr.DelReqRecvFriend(accountID);
                }
            }
            return result;
        }

        #endregion

        #region Friend Request Send

        // 친구 신청
        public static Result OnSend_R_FRIEND_REQUEST_SEND(int gameIndex, int division)
        {
            // Sends one friend request as the account id followed by the division as one byte.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_REQUEST_SEND(PacketRead reader, out FriendBase friend)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND);
            WaitingUI.Active(false);

            // friend stays null unless the account is found in the search list or, failing that,
            // in the recommendation list. An account found in neither is not added to the sent
            // list.
            friend = null;
            Result result = new Result(reader);
            if (result.isOK)
            {
                int accountID = reader.ReadInt32();
                byte division = reader.ReadByte();

                // 검색 리스트에서 제거
                FriendSearch search = friendMgr.DelSearchFriend(accountID);
                if (search == null)
                {
                    // 추천 리스트에서 제거
                    search = friendMgr.DelRecommendFriend(accountID);
                }

                if (search != null)
                {
                    // The same FriendSearch object is flagged as requested, returned through the
                    // out friend and added to the sent-request list.
                    search.SetRequestState(true);
                    friend = search;

                    // 친구 신청이 보낸 신청 리스트에 붙는다.
                    friendMgr.AddReqSendFriend(friend);
                }
            }
            return result;
        }

        // 보낸 친구 신청 취소
        public static Result OnSend_R_FRIEND_REQUEST_SEND_CANCEL(int gameIndex, int division)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)1);      // id수
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 보낸 친구 신청 모두 취소
        public static Result OnSend_R_FRIEND_REQUEST_SEND_CANCEL_ALL()
        {
            // Cancels every sent request in one packet under the same type as the single cancel.
            // It writes a one-byte count from the sent list, followed by each entry's id and
            // division.
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            byte count = (byte)friendMgr.reqSendList.Count;
            writer.Serialize(count);                                    // id수

            for(int i = 0; i < count; i++)
            {
                FriendBase friend = friendMgr.GetReqSendFriend(i);
                if(friend != null)
                {
                    writer.Serialize(friend.accountID);
                    writer.Serialize((byte)friend.division);
                }
            }


            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_REQUEST_SEND_CANCEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Each returned id is removed from the sent-request list by account id; its
                // division is only read past.
                byte idCount = reader.ReadByte();
                for(int i = 0; i < idCount; i++)
                {
                    int accountID = reader.ReadInt32();
                    byte division = reader.ReadByte();

                    // 보낸 신청 리스트에서 제거
                    friendMgr.DelReqSendFriend(accountID);
                }
            }
            return result;
        }

        #endregion

        #region Friend Gift Send

        // 선물하기
        public static Result OnSend_R_FRIEND_GIFT_SEND(int gameIndex, int division)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)1);      // id수
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 모두 선물하기
        public static Result OnSend_R_FRIEND_GIFT_SEND_ALL(List<Friend> lstFriend)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
            WaitingUI.Active(true);

            // The writer is created before the empty check, but nothing is serialized or sent when
            // the list is empty.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            // A null or empty list returns OK without sending. The lock and waiting UI set above
            // are released here.
            if(lstFriend == null || lstFriend.Count <= 0)
            {
                Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
                WaitingUI.Active(false);
                return Result.OK;
            }

            // The count is written as one byte, followed by each friend's account id and one-byte
            // division.
            writer.Serialize((byte)lstFriend.Count);       // Id 수

            for(int i = 0; i < lstFriend.Count; i++)
            {
                writer.Serialize(lstFriend[i].accountID);
                writer.Serialize((byte)lstFriend[i].division);
            }

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_GIFT_SEND(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            // Only the result is checked; no friend's gift state is changed by this reply.
            if (result.isOK)
            {
            }

            return result;
        }

        #endregion

        #region Friend Gift Receive Reward

        // 선물받은 것 획득
        public static Result OnSend_R_FRIEND_GIFT_RECV_REWARD(int gameIndex, int division)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)1);      // id수
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        // 선물받은 것 모두 획득
        public static Result OnSend_R_FRIEND_GIFT_RECV_REWARD_ALL(List<Friend> lstFriend)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
            WaitingUI.Active(true);


            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            // A null or empty list returns OK without sending. The lock and waiting UI set above
            // are released here.
            if(lstFriend == null || lstFriend.Count <= 0)
            {
                Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
                WaitingUI.Active(false);
                return Result.OK;
            }

            // Same layout as the send-all gift packet: a one-byte count, then each friend's id and
            // division.
            writer.Serialize((byte)lstFriend.Count);       // Id 수

            for(int i = 0; i < lstFriend.Count; i++)
            {
                writer.Serialize(lstFriend[i].accountID);
                writer.Serialize((byte)lstFriend[i].division);
            }

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_GIFT_RECV_REWARD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Each returned account that is still in the friend list gets reward state 1 and
                // the effect flag, then its state is recalculated. Ids that are not in the friend
                // list are skipped. The list is sorted once after the loop.
                byte count = reader.ReadByte();
                for (int i = 0; i < count; i++)
                {
                    int accountID = reader.ReadInt32();
                    byte division = reader.ReadByte();

                    // 친구 리스트 정보 수정
                    Friend friend = friendMgr.FindFriend(accountID);
                    if (friend != null)
                    {
                        friend.SetRecvRewardState((byte)1);         // 상태를 받을 수 있음으로 설정

                        friend.SetPlayRewardEffect(true);           // 갱신된 상태 연동 효과 연출
                        friend.CalcState();
                    }
                }

                friendMgr.SortingFriend();
            }

            return result;
        }

        #endregion

        #region Friend Remove

        // 친구 삭제
        public static Result OnSend_R_FRIEND_REMOVE(int gameIndex, int division)
        {
            Packet.Lock(PROTOCOL_TYPE.R_FRIEND_REMOVE);
            WaitingUI.Active(true);

            // Removes one friend, using the same count-then-entries layout with the count fixed at
            // 1.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_REMOVE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)1);                  // id수
            writer.Serialize(gameIndex);
            writer.Serialize((byte)division);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnRecv_A_FRIEND_REMOVE(PacketRead reader, out FriendBase friend)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_FRIEND_REMOVE);
            WaitingUI.Active(false);

            friend = null;
            Result result = new Result(reader);
            if (result.isOK)
            {
                // Every returned id is removed from the friend list. The out friend ends as the
                // record removed for the last id, and stays null when the count is 0.
                byte count = reader.ReadByte();     // id수
                for (int i = 0; i < count; i++)
                {
                    int accountID = reader.ReadInt32();
                    byte division = reader.ReadByte();

                    // 친구 리스트에서 제거하고, 인자로 사용할 친구 정보를 리턴한다.
                    friend = friendMgr.DelFriend(accountID);
                }
            }

            return result;
        }

        #endregion

        #region Championship

        #region Get Rank Info

        // 리그 정보
        public static Result OnSend_R_LEAGUE_INFO()
        {
            // Locks the league info type, shows the waiting UI and sends a packet with no payload.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx(false))
            {
                return Result.Failed;
            }

            return Result.OK;
        }
        
        #endregion

        #endregion
    }
}
