/*
 * Builds and parses the client–server packets for the MyClub placement matches and season views,
 * and stores what it reads in the MyClub, season, account and match managers. Each request with an
 * R_ prefix first takes a per-protocol lock through Packet.Lock and shows the waiting UI. Its
 * answer handler with an A_ prefix releases that lock and hides the UI before it reads a Result
 * and, only if that Result is OK, the payload. Notifications with an N_ prefix and pushed events
 * with an E_ prefix skip the lock and the waiting UI. Every reader consumes fields in the exact
 * order the server writes them, including fields it throws away, so a changed, added or removed
 * read misaligns everything after it. The season answers advance the season load state from
 * BaseInfo to TeamInfo (or Ending) to Record, and a handler that fails after parsing has begun
 * leaves that state at Failed.
 */
using System;
using System.Collections.Generic;
using Match;
using MyClub;

namespace Net
{
    public static partial class GProtocol
    {
        #region MyClub 배치전 관련

        /// <summary>
        /// Returns Locked without sending anything while an earlier start request still holds the
        /// lock; the lock is released only in OnRecv_A_VERSUS_PLACEMENT_MATCH_START.
        /// </summary>
        public static Result OnSend_R_VERSUS_PLACEMENT_MATCH_START(VersusType versusType)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START) == false)
            { return Result.Locked; }

            WaitingUI.Active(true);
                        
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The placement type goes out as a single byte, so its enum values must fit in 0–255.
            writer.Serialize((byte)versusType);
            
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
            
            return Result.OK;
        }

        public static Result OnRecv_A_VERSUS_PLACEMENT_MATCH_START(PacketRead reader)
        {
            // Unlocks and hides the waiting UI before the Result is checked, so a failed answer
            // still frees the request for another try.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START);
            WaitingUI.Active(false);
            
            Result result = new Result(reader);
            if (result.isOK)
            {
                // The type byte has to be read even though it is not used here, because the match
                // game info that follows starts right after it.
                VersusType versusType = (VersusType)reader.ReadByte();//배치전 타입
                //매치정보
                OnRead_MATCH_GAME_INFO(reader);                
            }
            
            return result;
        }
                
        public static Result OnSend_R_VERSUS_PLACEMENT_PLAYER_CHANGE()
        {
            // Same lock pattern as the match start request; this request has no payload, only the
            // protocol header.
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE) == false)
            { return Result.Locked; }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (writer.SendPacketEx() == false)
            { return Result.Failed; }

            return Result.OK;
        }

        public static Result OnRecv_A_VERSUS_PLACEMENT_PLAYER_CHANGE(PacketRead reader)
        {
            // The answer carries nothing beyond the Result, so the only work done is releasing the
            // lock and the waiting UI.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE);
            WaitingUI.Active(false);
            
            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }
        
        public static Result OnSend_N_VERSUS_PLACEMENT_SKIPPED()
        {
            // Fire-and-forget notification: no lock, no waiting UI and no answer handler, so the
            // only failure reported is the send itself.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_VERSUS_PLACEMENT_SKIPPED, PACKET_ENCRYPT_TYPE.pET_NONE);
                        
            if (writer.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        public static Result OnSend_N_VERSUS_PLACEMENT_TURNEND()
        {
            // Like the skipped notification, this sends a bare header with no lock and no waiting
            // UI.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_VERSUS_PLACEMENT_TURNEND, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
            
            return Result.OK;
        }

        public static Result OnSend_N_VERSUS_PLACEMENT_HOLDCONDITION()
        {
            // Bare notification with no payload, no lock and no waiting UI.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_VERSUS_PLACEMENT_HOLDCONDITION, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (writer.SendPacketEx() == false)
            { return Result.Failed; }                        
            
            return Result.OK;
        }

        public static Result OnSend_R_VERSUS_PLACEMENT_MATCH_END(VersusType versusType)
        {
            // The lock is released in OnRecv_A_VERSUS_PLACEMENT_MATCH_END.
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END) == false)
            { return Result.Locked; }

            WaitingUI.Active(true);
            
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END, PACKET_ENCRYPT_TYPE.pET_NONE);

            // The scores come from the match data manager's game result, so the match must have
            // finished and stored its result before this is called.
            Match.GameResult gameResult = myClubMgr.versus.matchDataMgr.gameResult;
            writer.Serialize((byte)versusType);
            // Field order on the wire is type byte, own field as int, opponent team TID, then away
            // score and home score as shorts; the server reads them in this order.
            writer.Serialize((int)myClubMgr.placementMatch.myTeam.field);
            writer.Serialize(myClubMgr.placementMatch.opTeam.teamTID);
            writer.Serialize((short)gameResult.awayScore);
            writer.Serialize((short)gameResult.homeScore);
                        
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
                        
            return Result.OK;
        }

        public static Result OnRecv_A_VERSUS_PLACEMENT_MATCH_END(PacketRead reader, GameReward gReward)
        {
            // Unlock and UI release happen before any early return below, so the 1001 and 1002
            // error paths leave no lock behind.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END);
            WaitingUI.Active(false);
            
            Result result = new Result(reader);
            if (result.isOK)
            {
                VersusType versusType = (VersusType)reader.ReadByte();//배치전 타입

                if(gReward == null)
                {
                    // A null reward target returns a custom Result with code 1001; the rest of the
                    // packet is not read and the server's OK Result is replaced.
                    return new Result(PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_END.ToString(), (ushort)1001);
                }
                // The reward is cleared before it is filled, so values left from an earlier match
                // do not carry over.
                gReward.Clear();

                if(OnRead_E_MATCH_REWARD(reader, ref gReward) == false)
                {
                    // Code 1002 means OnRead_E_MATCH_REWARD could not parse the reward block; the
                    // record fields after it stay unread and Complete is not called.
                    return new Result(PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_END.ToString(), (ushort)1002);
                }

                //계정 경험치
                long accountExp = reader.ReadInt64();//계정 경험치(잔여경험치)
                int accountLv = reader.ReadInt32();//계정 레벨

                //계정 경험치 적용
                gReward.SetReward(GameReward.Type.EXP_Prev, userInfo.account.accountExp);
                // EXP_Prev has just captured the stored experience, which is overwritten on the
                // next line, so the reward holds both the old and the new value.
                gReward.SetReward(GameReward.Type.EXP_Remain, accountExp);                                                
                userInfo.account.accountExp = accountExp;

                //배치전 전적
                int matchNo = reader.ReadInt32();
                // Named result2 because result already holds the packet Result returned at the
                // end.
                byte result2 = reader.ReadByte();
                int opTeamTID = reader.ReadInt32();
                short awayScore = reader.ReadInt16();
                short homeScore = reader.ReadInt16();
                // These three shorts are read only to advance the reader; the own team TID,
                // opponent level and rank are not stored.
                int myTeamTID = reader.ReadInt16();
                int opTeamLv = reader.ReadInt16();
                int awayRank = reader.ReadInt16();
                
                //배치전 기록
                MyClub.PlacementMatch.Data placementData = new MyClub.PlacementMatch.Data();
                placementData.matchNo = matchNo;
                placementData.result = result2;
                placementData.opTeamTID = opTeamTID;
                placementData.awayScore = awayScore;
                placementData.homeScore = homeScore;
                // The one-based match number becomes a zero-based slot: match 1 goes to slot 0 and
                // match 3 to slot 2, per placement type.
                myClubMgr.placementMatchRec.Set(versusType, matchNo - 1, placementData);
                // Complete runs only after the reward and the placement record are both set, and
                // only on the OK path.
                gReward.Complete();
                
            }

            return result;
        }
        #endregion

        #region MyClub 기타 버튼

        public static Result OnRecv_E_VERSUS_PLACEMENT_RESULT(PacketRead reader)
        {
            // Pushed event with no lock to release: it reads the placement type and both team
            // TIDs, then opens the result UI with them.
            VersusType versusType = (VersusType)reader.ReadByte();
            int myTID = reader.ReadInt32();
            int otTID = reader.ReadInt32();

            MyClubVersusPlacementMatchResultUI.Open(versusType, myTID, otTID);

            return Result.OK;
        }
        #endregion

        #region 배치전 경기 데이터 수신

        /// <summary>
        /// 배치전 경기 데이터 수신
        /// </summary>
        /// <param name="reader"></param>
        public static void OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB(PacketRead reader)
        {
            // Header block: the values read and dropped here only advance the reader past fields
            // this client does not use.
            byte awayScore = reader.ReadByte();
            byte result = reader.ReadByte();
            byte opTeamCount = reader.ReadByte();
            byte opTeamPos = reader.ReadByte();
            byte ownCoachCount = reader.ReadByte();

            reader.ReadInt32();
            int stadiumTID = reader.ReadInt32();
            int weatherTID = reader.ReadInt32();
            int timeTID = reader.ReadInt32();
            reader.ReadByte();
            reader.ReadByte();
            byte playInning = reader.ReadByte();
            reader.ReadByte();
            byte matchState = reader.ReadByte();

            //시작가능 이닝 구분
            DataLoader dataLoader = new DataLoader();        // 게임 데이터 로드하여 미리 다 담아둠
            // DataLoader collects the match setup (teams, stadium, innings, records), and
            // GameLoader collects runtime options (net mode, season records, play patterns,
            // situation); both are handed to the match data manager near the end.
            GameLoader gLoader = new GameLoader();        // 게임이 실제로 만드는 시점에 필요한 정보들 담음                                     

            //네트워크 대전이므로
            gLoader.isNetMode = true;                    // 네트워크 모드 (이 값 활용해서 xGame의 모드 변경함)
            gLoader.playType = PlayType.Play;         // 쇼케이스 or Play
            gLoader.playInning = playInning;     //플레이 이닝
            // The game number is the action mode's current match count, not a value from the
            // packet.
            dataLoader.gameNo = myClubMgr.versus.action.matchCount;  //시즌 게임 번호
            dataLoader.seasonNo = myClubMgr.versus.seasonNo;                     // 시즌 No
            dataLoader.gameRule = BallCountRule.Normal;   //일반규정
            dataLoader.stadiumTID = stadiumTID;                // 구장 TID
            dataLoader.weatherTID = weatherTID;	            // 날씨 TID
            dataLoader.timeTID = timeTID;	            // 시간대 TID
            
            // opTeamCount selects the inning rule: 1, 4 and 9 choose Inning1, Inning4 and Inning9,
            // and 0 chooses TieBreaking.
            PlayTypeSettingData playTypeSettingData = null;
            //이닝 검사
            switch (opTeamCount)
            {               
                case 1: playTypeSettingData = PlayTypeSettingTBL.GetData(PlayRuleType.Inning1); break;//1이닝
                case 4: playTypeSettingData = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4); break;//4이닝
                case 9: playTypeSettingData = PlayTypeSettingTBL.GetData(PlayRuleType.Inning9); break;//9이닝
                case 0: playTypeSettingData = PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking); break;//타이브레이킹
            }

            // For any other count no rule is found, and the loader's start and end innings keep
            // their default values.
            if (playTypeSettingData != null)
            {
                dataLoader.startInning = playTypeSettingData.startInning;            // 게임 시작 이닝
                dataLoader.endInning = playTypeSettingData.endInning;
            }                                                                                    
            
            // The module type and match status are set on the match data manager before any team
            // data is read, so they are already in place when ApplyMatchData runs below.
            myClubMgr.versus.matchDataMgr.SetModuleType(PlayModuleType.NetPlay);
            myClubMgr.versus.OnStatus((MatchStatus)matchState);

            //양팀 정보
            dataLoader.awayTeamData.userID = reader.ReadInt32();
            // Per team the order is user ID, name, team TID, uniform TID, outfield position, team
            // TID again, infield position, emblem, country, starter, one skipped byte, wins and
            // losses; home repeats the same layout.
            dataLoader.awayTeamData.teamName = reader.ReadString();
            dataLoader.awayTeamData.teamTID = reader.ReadInt32();
            dataLoader.awayTeamData.teamUniformTID = reader.ReadInt32();
            int awayOutFieldPos = reader.ReadInt32();
            int awayTeamTID = reader.ReadInt32();
            int awayIInfieldPos = reader.ReadInt32();
            int awayEmblemTID = reader.ReadInt32();
            dataLoader.awayTeamData.countryCode = reader.ReadByte();
            // A team counts as the user's team when its user ID equals the logged-in account ID;
            // that team then shows the emblem from local user info instead of the one in the
            // packet.
            dataLoader.awayTeamData.isUserTeam = dataLoader.awayTeamData.userID == userInfo.accountID;
            dataLoader.awayTeamData.starter = reader.ReadByte();//얼씬도시 경기에 나갈수 있는 투수가 없을때용으로 사용
            dataLoader.awayTeamData.emblemTID = (dataLoader.awayTeamData.isUserTeam == true) ? userInfo.emblemTID : awayEmblemTID;
            reader.ReadByte();            
            int awayWinCount = reader.ReadInt32();//승
            int awayLoseCount = reader.ReadInt32();//패

            int headCoachTIDAW = 0;
            gLoader.awayTeamInfo.userID = dataLoader.awayTeamData.userID;
            gLoader.awayTeamInfo.teamTID = dataLoader.awayTeamData.teamTID;

            // A uniform TID of 0 falls back to the team's default uniform from TeamListTBL; if the
            // table has no row for the team TID, it stays 0.
            if (dataLoader.awayTeamData.teamUniformTID == 0)                // 유니폼 설정값이 없을 경우
            {
                TeamListData teamData = TeamListTBL.GetData(dataLoader.awayTeamData.teamTID);
                if (teamData != null)
                {
                    dataLoader.awayTeamData.teamUniformTID = teamData.teamUniform;
                }
            }

            dataLoader.homeTeamData.userID = reader.ReadInt32();
            dataLoader.homeTeamData.teamName = reader.ReadString();
            dataLoader.homeTeamData.teamTID = reader.ReadInt32();
            dataLoader.homeTeamData.teamUniformTID = reader.ReadInt32();
            int homeOutFieldPos = reader.ReadInt32();
            int homeTeamTID = reader.ReadInt32();
            int homeIInfieldPos = reader.ReadInt32();
            int homeEmblemTID = reader.ReadInt32();
            dataLoader.homeTeamData.countryCode = reader.ReadByte();
            // Same user-team check as the away side; in a match between two users only the side
            // whose ID matches this account is flagged.
            dataLoader.homeTeamData.isUserTeam = dataLoader.homeTeamData.userID == userInfo.accountID;
            dataLoader.homeTeamData.starter = reader.ReadByte();//얼씬도시 경기에 나갈수 있는 투수가 없을때용으로 사용
            dataLoader.homeTeamData.emblemTID = (dataLoader.homeTeamData.isUserTeam == true) ? userInfo.emblemTID : homeEmblemTID;
            reader.ReadByte();
            int homeWinCount = reader.ReadInt32();//승
            int homeLoseCount = reader.ReadInt32();//패

            int headCoachTIDHW = 0;
            gLoader.homeTeamInfo.userID = dataLoader.homeTeamData.userID;
            gLoader.homeTeamInfo.teamTID = dataLoader.homeTeamData.teamTID;

            if (dataLoader.homeTeamData.teamUniformTID == 0)                // 유니폼 설정값이 없을 경우
            {
                TeamListData teamData = TeamListTBL.GetData(dataLoader.homeTeamData.teamTID);
                if (teamData != null)
                {
                    dataLoader.homeTeamData.teamUniformTID = teamData.teamUniform;
                }
            }

            // Away data always comes before home data in each block below, and the player lists
            // must be read first because the season record readers resolve UIDs against them.
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.awayTeamData.players);
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.homeTeamData.players);

            //선수변경정보
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);//선수 변경 정보
            // The second change-log block uses the same three-int layout and is also consumed
            // without being stored.
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);//코치 변경 정보

            //선수별 시즌기록
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, dataLoader.awayTeamData.players, ref gLoader);
            // Four record blocks in fixed order: away batters, away pitchers, home batters, home
            // pitchers, each stored in that team's season record list in the GameLoader.
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Away, dataLoader.awayTeamData.players, ref gLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, dataLoader.homeTeamData.players, ref gLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, dataLoader.homeTeamData.players, ref gLoader);

            //코치정보(TID, UniqueID, 타입,능력)
            OnRead_A_STAFF_MYCLUB(reader, ref headCoachTIDAW);//게임서버에서 받아온 얼씬도시 감독

            // Each call leaves its head coach TID at 0 when no staff entry marks a head coach.
            OnRead_A_STAFF_MYCLUB(reader, ref headCoachTIDHW);//게임서버에서 받아온 홠나팀 감독

            //최근 맞대결
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.awayRecord);
            // Recent head-to-head results are appended to the away and home record lists the
            // DataLoader already holds.
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.homeRecord);

            //AI작전
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gLoader.userPlayPattern);

            // The game situation is the last block in this packet.
            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);


            // 경기 장비 정보(미참가 선수 장비 비우기)
            MyClub.Utility.OnActiveHeadCoach(headCoachTIDAW, ref dataLoader.awayTeamData.players);
            // Equipment is applied only after every block is read, because it works on the
            // finished player lists and the head coach TIDs read just above.
            MyClub.Utility.OnActiveEquip(awayOutFieldPos, ref dataLoader.awayTeamData.players);
            MyClub.Utility.OnActiveEquip(awayIInfieldPos, ref dataLoader.awayTeamData.players);

            MyClub.Utility.OnActiveHeadCoach(headCoachTIDHW, ref dataLoader.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeOutFieldPos, ref dataLoader.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeIInfieldPos, ref dataLoader.homeTeamData.players);

            // GameLoader data is applied only when ApplyMatchData succeeds; on failure the match
            // info below is still built.
            if (dataLoader.ApplyMatchData(myClubMgr.versus.matchDataMgr) == true)
            {
                myClubMgr.versus.matchDataMgr.ApplyGameLoader(gLoader);// gLoader 데이터 제거              
            }
            
            // The summary is built as an Action type match, whatever placement type was used.
            VersusMatchInfo matchInfo = new VersusMatchInfo(VersusType.Action);

            matchInfo.stadiumID = dataLoader.stadiumTID;
            
            VersusMatchTeam awayTeam = new VersusMatchTeam();
            awayTeam.userKey = dataLoader.awayTeamData.userID;
            awayTeam.teamTID = dataLoader.awayTeamData.teamTID;
            awayTeam.emblem = dataLoader.awayTeamData.emblemTID;
            awayTeam.pitcherIdx = dataLoader.awayTeamData.starter;
            awayTeam.name = dataLoader.awayTeamData.teamName;
            // The starting pitcher is taken from the team manager that ApplyMatchData filled, so
            // this depends on that call coming first.
            awayTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
            // Win and loss counts read from the packet become the team's MyClub_Action rank
            // display.
            awayTeam.rank.SetRank(RankScoreType.MyClub_Action, awayWinCount, awayLoseCount);

            VersusMatchTeam homeTeam = new VersusMatchTeam();
            homeTeam.userKey = dataLoader.homeTeamData.userID;
            homeTeam.teamTID = dataLoader.homeTeamData.teamTID;
            homeTeam.emblem = dataLoader.homeTeamData.emblemTID;
            homeTeam.pitcherIdx = dataLoader.homeTeamData.starter;
            homeTeam.name = dataLoader.homeTeamData.teamName;
            homeTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
            homeTeam.rank.SetRank(RankScoreType.MyClub_Action, homeWinCount, homeLoseCount);

            matchInfo.awayTeam = awayTeam;
            matchInfo.homeTeam = homeTeam;

            myClubMgr.versus.action.SetMatchInfo(matchInfo);
            
        }
        #endregion

        #region 배치전 결과 수신
        //콜백무(결과거 따로옴)
        public static Result OnRecv_E_MATCH_GAME_RESULT_MYCLUB(PacketRead reader)
        {
            // The connection to ASERVER is closed first, before the result is parsed, so a parse
            // failure below still leaves it closed.
            netMgr.Disconnect(SERVER_TYPE.ASERVER);            

            DataManager dataMgr = myClubMgr.versus.matchDataMgr;

            GameLoader result_gLoader = new GameLoader();
            // On a read failure it returns Failed without calling ApplyMatchResult, so the match
            // data manager keeps its earlier state.
            if (OnRead_E_MATCH_GAME_RESULT(reader, ref dataMgr, ref result_gLoader) == false)
            {
                return Result.Failed;
            }
            // The parsed result is applied to the same match data manager that was passed by ref
            // to the reader.
            result_gLoader.ApplyMatchResult(dataMgr);

            return Result.OK;
        }
        #endregion

        #region 배치전(MyClub필드런 결과면 전용 게임보상 수신)
        //엠클럽 전용 결과   
        public static Result OnRecv_E_NETWORKMATCH_MATCH_END_MYCLUB(PacketRead reader, GameReward gReward)
        {
            // A null reward target returns code 1001 before anything is read and before account
            // values change.
            if (gReward == null)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB.ToString(), (ushort)1001);
            }
            gReward.Clear();
                        
            //계정 경험치
            long accountExp = reader.ReadInt64();//계정 경험치(잔여경험치)
            //계정 경험치 적용
            gReward.SetReward(GameReward.Type.EXP_Prev, userInfo.account.accountExp);
            gReward.SetReward(GameReward.Type.EXP_Remain, accountExp);            
            // EXP_Prev captures the stored experience before this assignment replaces it with the
            // server value.
            userInfo.account.accountExp = accountExp;

            int rankPoint = reader.ReadInt32();
            gReward.SetReward(GameReward.Type.MyClubRankPoint_Remain, rankPoint);
            // The rank is set on the action mode with 0 and the received rank point as its two
            // counts.
            myClubMgr.versus.action.curRank.SetRank(RankScoreType.MyClub_Action, 0, rankPoint);

            int mastery = reader.ReadInt32();
            // Mastery is stored with SetRewardPer, while the other rewards here use SetReward.
            gReward.SetRewardPer(GameReward.Type.MyClubReward_Mastery, mastery);

            long gold = reader.ReadInt64();
            gReward.SetReward(GameReward.Type.MyClubReward_Remain, gold);
            // The gold value from the server replaces the stored amount through SetMoney instead
            // of being added to it.
            userInfo.SetMoney(MoneyType.Gold, gold);

            // Code 1002 on a reward parse failure; the account experience, rank and gold set above
            // stay applied.
            if(OnRead_E_MATCH_REWARD(reader, ref gReward) == false)
            {
                return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB.ToString(), (ushort)1002);
            }

            byte count = reader.ReadByte();//경험치 count

            // 추가 획득
            gReward.NewPlayerExp(count);

            for(int i = 0; i < count; ++i)
            {
                int pdIndex = reader.ReadInt32();
                int exp = reader.ReadInt32();

                PlayerBase card = myClubMgr.roster.FindCard(pdIndex);
                // The card is looked up in the MyClub roster by the index the server sent.
                if(card != null && card.myClubInfo != null)
                {
                    // addExp starts as the full gain, and curExp is taken before AddExp so the
                    // reward shows the value before the gain.
                    int addExp = exp;
                    int curExp = card.myClubInfo.training.exp;
                    card.myClubInfo.training.AddExp(exp);
                    if(card.myClubInfo.training.isAbleTraining == true)// 임시방편
                    {
                        // When training becomes possible after the gain, the shown gain is capped
                        // at what was left to the max: curExp 80, maxExp 100 and exp 50 gives
                        // addExp 20, and a negative difference gives 0.
                        addExp = UnityEngine.Mathf.Max(0, card.myClubInfo.training.maxExp - curExp);
                    }

                    gReward.AddPlayerExp(card, addExp, curExp, 0);
                }
            }

            // Sorting runs once after all entries are added.
            gReward.SortPlayerExpByAdd();

            // Complete is reached only when every block parsed; both error returns skip it.
            gReward.Complete();
            return Result.OK;
        }
        #endregion

        #region N_MYCLUB_OVERALL_SYNC(팀 평균 구하기)
        /// <summary>평균 연산 공식 테스트를 위해 임시로 만듭니다. 
        /// <paramref name="teamOverall"/>0 ~ 100 백분율로 보내주게 됩니다
        /// </summary>        
        public static Result OnSend_N_MYCLUB_OVERALL_SYNC(byte teamOverall)
        {
            // Notification with no lock or waiting UI; the payload is the single overall byte.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_MYCLUB_OVERALL_SYNC, PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize(teamOverall);

            if (writer.SendPacketEx() == false)
            { return Result.Failed; }

            return Result.OK;
        }

        #endregion    

        #region 팀 평균 구하기 전용
        private static void OnRead_A_STAFF_MYCLUB(PacketRead reader, ref int headCoachTID)
        {
            // Each staff entry is a byte UID, an int TID and one unused byte.
            byte count = reader.ReadByte();//코치 수							

            for (byte loop = 0x00; loop < count; ++loop)
            {
                int staffUID = reader.ReadByte();//Index 서버의 DB 테이블 Index
                int staffTID = reader.ReadInt32();
                reader.ReadByte();//사용안함

                // A UID of 0 marks the head coach; if several entries have UID 0, the last one
                // wins, and with none the caller's value stays unchanged.
                if (staffUID == 0x00) //서버에 저장되어야함
                { headCoachTID = staffTID; }
            }
        }

        private static void OnRead_A_TEAMSKILL_MYCLUB(PacketRead reader)
        {
            // Each entry is an int and a byte, read and discarded only to move the reader past the
            // block.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                reader.ReadInt32();
                reader.ReadByte();
            }            
        }

        private static void OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(PacketRead reader)
        {
            // Each log entry is three ints, all discarded; the same reader serves both the player
            // and the coach change logs.
            byte logCount = reader.ReadByte();
            for (byte loop = 0x00; loop < logCount; ++loop)
            {
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
            }
        }

        private static void OnRead_A_PLAYER_RECORD_MYCLUB(PacketRead reader)
        {
            // Each player is an int followed by 18 shorts, all discarded to advance the reader.
            byte count = reader.ReadByte();//선수의 수

            for (byte loop = 0x00; loop < count; ++loop)
            {
                reader.ReadInt32();

                for (int i = 0; i < 18; ++i)//Short * 18타수 = PacketSize
                {
                    short short_ = reader.ReadInt16();
                }
            }
        }

        /// <summary>
        /// Reads one block of per-player season records and appends them as pitcher or batter
        /// records to the away or home list in the GameLoader, creating that list on first use.
        /// </summary>
        private static void OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(PacketRead reader, bool isPitcher, FieldType fieldType, List<xPlayerData> players, ref GameLoader gLoader)
        {
            const int recordSize = 18;
            // One buffer is reused for every player; each entry fully overwrites all 18 slots
            // before use.
            int[] recordArray = new int[recordSize];

            List<IRecord> board = null;

            switch (fieldType)
            {
                case FieldType.Away:
                    if (gLoader.awayTeamInfo.seasonRecords == null)
                    { gLoader.awayTeamInfo.seasonRecords = new List<IRecord>(); }
                    board = gLoader.awayTeamInfo.seasonRecords;
                    break;

                case FieldType.Home:
                    if (gLoader.homeTeamInfo.seasonRecords == null)
                    { gLoader.homeTeamInfo.seasonRecords = new List<IRecord>(); }
                    board = gLoader.homeTeamInfo.seasonRecords;
                    break;
            }

            // Each entry is an int UID followed by 18 shorts, so a block takes 1 + count × 40
            // bytes.
            byte count = reader.ReadByte();//선수의 수

            for (byte logI = 0x00; logI < count; ++logI)
            {
                // All 18 values are read before the TID check, so a skipped player still moves the
                // reader to the next entry.
                int uid = reader.ReadInt32();

                for (int recI = 0; recI < recordSize; ++recI)
                {
                    int rec = (int)reader.ReadInt16();
                    recordArray[recI] = rec;
                }

                int tid = MyClub.Utility.GetPlayerTIDByUIDAtInGameData(uid, players);
                // Players whose UID is not found in the given list (TID below 1) are dropped
                // without a record.
                if (tid < 1)//UID가 있는 선수가 있으면 무조건 TID 있음
                    continue;

                if (isPitcher)
                {
                    PitcherRecord pRec = new PitcherRecord(uid, tid, 0);

                    for (int recI = 0; recI < recordSize; ++recI)
                    {
                        // Slot i becomes record type i, so the enum order must match the order the
                        // server writes the 18 values.
                        pRec.SetRecord((PitcherRecord.Type)recI, recordArray[recI]);
                    }

                    board.Add(pRec);
                }
                else
                {
                    BatterRecord bRec = new BatterRecord(uid, tid, 0);

                    for (int recI = 0; recI < recordSize; ++recI)
                    {
                        // Batters use the same index-to-type mapping with the batter record enum.
                        bRec.SetRecord((BatterRecord.Type)recI, recordArray[recI]);
                    }

                    board.Add(bRec);
                }
            }
        }

        private static void OnRead_A_TEAM_RECENT_RECORD_MYCLUB(PacketRead reader, ref List<xTeamRecentRecord> lst)
        {
            // Each entry is a field byte, two team TIDs, away and home scores as shorts, a state
            // byte and a double time.
            byte count = reader.ReadByte();			
            for (byte loop = 0x00; loop < count; ++loop)
            {
                int awayTT = 0;
                int homeTT = 0;

                byte myfield = reader.ReadByte();

                int firstTeamTID = reader.ReadInt32();
                int secondTeamTID = reader.ReadInt32();
                short awayScore = reader.ReadInt16();              
                short homeScore = reader.ReadInt16();

                int state = reader.ReadByte();//2 (승리)	3 (패배)            
                double time  = reader.ReadDouble();

                // The first TID is the receiver's own team: field 0 puts it on the away side, and
                // any other value puts it on the home side.
                if (myfield == 0)//받는 사람 팀Field가 얼씬도시 일때
                {
                    awayTT = firstTeamTID;//첫번째 TID팀 == 서버의 나
                    homeTT = secondTeamTID;
                }
                else//받는 사람 팀Field가 홈 일때
                {
                    awayTT = secondTeamTID;
                    homeTT = firstTeamTID;
                }
                               
                // The scores go in as received; only the team TIDs are swapped by field.
                Match.xTeamRecentRecord recentRecord = new Match.xTeamRecentRecord();
                recentRecord.awayTeamTID = awayTT;
                recentRecord.homeTeamTID = homeTT;
                recentRecord.awayScore = awayScore;
                recentRecord.homeScore = homeScore;                                
                recentRecord.state = state;
                recentRecord.date = time;

                // Entries are appended, so the caller's list must already exist and is not cleared
                // here.
                lst.Add(recentRecord);                
            }            
        }
        #endregion

        #region 시즌(배치전) 정보

        /// <summary>
        /// Reads myClubMgr.season on every access, so a replaced season object is picked up without
        /// caching.
        /// </summary>
        private static Season seasonMgr { get { return myClubMgr.season; } }

        //시즌 정보 요청
        public static Result OnSend_R_SEASON_PLAY_INFO()
        {
            // Unlike the placement requests, the lock result is ignored, so the request is sent
            // even when the lock is already held.
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_PLAY_INFO);

            WaitingUI.Active(true);
            
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_PLAY_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);                        
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }

            return Result.OK;
        }

        public static Result OnRecv_A_SEASON_PLAY_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_PLAY_INFO);
                      
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {                                      
                byte level = reader.ReadByte();// = 레벨
                byte seriesType = reader.ReadByte();// = 배치전 상태값
                byte state = reader.ReadByte();//1 : 배치전대기중, 2 : 배치전중, 3 : 배치전종료	
                byte gameCount = reader.ReadByte();
                byte nowGame = reader.ReadByte();
                // Game counts are set before the schedule, and the same counts are set again when
                // OnRecv_A_SEASON_INFO arrives.
                seasonMgr.SetGameCount(gameCount, nowGame);

                //시리즈 기본 정보 세팅
                seasonMgr.scheduleMgr.Set((LeagueSeason.SeriesType)seriesType, level, state);

                //레벨 업데이트
                byte chgLevelCount = reader.ReadByte();// = count
                for(int i = 0; i < chgLevelCount; ++i)
                {
                    byte changedLevel = reader.ReadByte();// = 변화된 레벨
                    // lvOpenDate, teamID and wtLv are read only to keep the reader aligned; the
                    // level manager receives the changed level, the account open date and the
                    // closed level's open date.
                    int lvOpenDate = reader.ReadInt32();// = 변화된 레벨 오픈일
                    int oldOpenDate = reader.ReadInt32();// = 마감된 레벨 오픈일
                    byte teamID = reader.ReadByte();// = 소속
                    byte wtLv = reader.ReadByte();// = 월드투어 레벨
                    int accountOpenDate = reader.ReadInt32();

                    seasonMgr.levelMgr.Add(changedLevel, accountOpenDate, oldOpenDate);
                }

                //배치전을 진행해야함
                if (seasonMgr.scheduleMgr.seriesType != LeagueSeason.SeriesType.None)
                {                    
                    seasonMgr.OnCreateState(SeasonCreateState.WasCreated);
                }

                seasonMgr.OnLoadState(SeasonLoadState.BaseInfo);
            }            

            return result;
        }

        //시즌(리그) 정보        
        public static Result OnSend_R_SEASON_INFO()
        {
            // The lock result is ignored here too, and the answer handler releases it.
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO);

            WaitingUI.Active(true);
                        
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);            
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
                        
            return Result.OK;
        }

        public static Result OnRecv_A_SEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO);

            WaitingUI.Active(false);
            
            // Failed is set before parsing, so every exit before the final state change, including
            // the None series and a non-OK Result, leaves the load state at Failed.
            seasonMgr.OnLoadState(SeasonLoadState.Failed);

            Result result = new Result(reader);
            if (result.isOK)
            {
                byte level = reader.ReadByte();// = 레벨
                byte state = reader.ReadByte();
                byte seriesType = reader.ReadByte();// = 배치전 상태값
                int currentEnd = reader.ReadInt32();
                byte nowGame = reader.ReadByte();
                byte remainFlow = reader.ReadByte();
                byte seasonState = reader.ReadByte();
                int resultRank = reader.ReadByte();
                // Any non-zero byte means true.
                bool isMyClubStart = (reader.ReadByte() > 0) ? true : false;
                int homeScore = reader.ReadByte();
                int awayScore = reader.ReadByte();
                byte gameCount = reader.ReadByte();
                byte currentGameCount = reader.ReadByte();

                LeagueSeason.SeriesType leagueType = (LeagueSeason.SeriesType)seriesType;

                // Series type None returns code 1001 before any schedule state changes.
                if(leagueType == LeagueSeason.SeriesType.None)
                {
                    return new Result(0, 1001);
                }

                seasonMgr.SetGameCount(gameCount, currentGameCount);

                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                LeagueSeason.TeamManager teamMgr = seasonMgr.teamMgr;

                // Any result rank above 0 gives match state 1, otherwise 0: a rank of 3 gives 1,
                // and a rank of 0 gives 0.
                LeagueSeason.MatchState matchState = (LeagueSeason.MatchState)((resultRank > 0) ? 1 : 0);
                // Start, Reset and Result run in this order on the schedule manager, followed by
                // zeroing the home run derby and all-star values.
                scheduleMgr.Start(currentEnd, state, false);
                scheduleMgr.Reset(leagueType, nowGame, matchState);
                scheduleMgr.Result(homeScore, awayScore, isMyClubStart);
                scheduleMgr.SetHRDerby(0);
                scheduleMgr.SetAllStar(0);

                // The SeasonResult series ends the season and moves to the Ending load state;
                // every other series continues with TeamInfo.
                if(leagueType == LeagueSeason.SeriesType.SeasonResult)
                {
                    seasonMgr.OnSeasonState(LeagueSeason.ProgressState.End);
                    seasonMgr.OnLoadState(SeasonLoadState.Ending);
                }
                else
                {
                    seasonMgr.OnSeasonState(LeagueSeason.ProgressState.Ing);
                    seasonMgr.OnLoadState(SeasonLoadState.TeamInfo);
                }
            }
                        
            return result;
        }

        //시즌 팀정보 요청        
        public static Result OnSend_R_SEASON_INFO_TEAM()
        {
            // The lock result is ignored, and OnRecv_A_SEASON_INFO_TEAM releases it.
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_TEAM);

            WaitingUI.Active(true);
                        
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_TEAM, PACKET_ENCRYPT_TYPE.pET_NONE);            
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
                        
            return Result.OK;
        }

        public static Result OnRecv_A_SEASON_INFO_TEAM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_TEAM);
                        
            WaitingUI.Active(false);
            
            // Stays Failed unless every team builds, including when a team returns null partway
            // through.
            seasonMgr.OnLoadState(SeasonLoadState.Failed);

            Result result = new Result(reader);
            if (result.isOK)
            {
                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                LeagueSeason.TeamManager teamMgr = seasonMgr.teamMgr;
                int userTid = seasonMgr.userTeamTID;

                // The team manager is emptied before the teams in the packet are built.
                teamMgr.Clear();

                byte teamsCount = reader.ReadByte();// = 팀수								
                for (int i = 0; i < teamsCount; ++i)
                {
                    int teamTID = reader.ReadInt32();// =  TeamTID
                    reader.ReadByte();
                    // On the wire the order is win, draw, lose, while ApplyTeamRecord and
                    // OtherRecord take win, lose, draw.
                    byte win = reader.ReadByte();// = 승
                    byte draw = reader.ReadByte();
                    byte lose = reader.ReadByte();// = 패

                    // The team matching the season's user team TID is flagged as the user's team.
                    LeagueSeason.Team team = MyClub.Utility.BuildSeasonTeam(scheduleMgr.level, teamTID, teamTID == userTid);
                    if(team == null)
                    {
                        // A team that cannot be built stops parsing with code 1001; teams after it
                        // are never read.
                        return new Result(0, 1001);
                    }

                    team.rankInfo.ApplyTeamRecord(win, lose, draw, 0);                    
                    // The game count is derived after the rank info has its win, loss and draw
                    // counts.
                    team.SetGameCountFromRankInfo();
                    LeagueSeason.OtherRecord record = new LeagueSeason.OtherRecord();
                    record.winCount = win;
                    record.loseCount = lose;
                    record.drawCount = draw;
                    team.SetTotalSeasonResult(record);                    
                }

                //시리즈 별 팀별 전적 재계산
                seasonMgr.scheduleMgr.InitSeasonTeamRecords();
                
                // Record is reached only when every team in the packet was built.
                seasonMgr.OnLoadState(SeasonLoadState.Record);
            }

            return result;
        }

        //시즌 팀 순위 요청        
        public static Result OnSend_R_SEASON_INFO_RECORD()
        {
            // The lock result is ignored; there is no payload beyond the header.
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_RECORD);

            WaitingUI.Active(true);
                        
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_RECORD, PACKET_ENCRYPT_TYPE.pET_NONE);            
            if (writer.SendPacketEx() == false)
            { return Result.Failed; }
                        
            return Result.OK;
        }
        #endregion
    }
}
