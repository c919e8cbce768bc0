/*
 * Builds and parses the client packets for live match prediction, plus mission reward, cheat
 * command, season brief and today brief packets, and defines data holders for rankers, tournament,
 * championship and mail results. Most request methods take a per-protocol lock with Packet.Lock,
 * show the waiting UI and write their fields through a PacketWriter from the network manager. The
 * matching answer methods release that lock, hide the waiting UI, read a Result and parse the body
 * only when it is OK. Parsed live-prediction data goes into DataCenter.Inst.todayMgr, which the
 * answer handlers share. PacketRead is consumed in sequence, so every read must match the order
 * and width of the fields the server writes.
 */
using System;
using System.Collections.Generic;
using Manage;
using Shop;
using DataCenter;

namespace Net
{
    public static partial class GProtocol
    {
        
        
        #region The Proposal of C2S Protocols under Online Service

        /// <summary>
        /// [2017-12-07 이벤트 예측 프로그램 - 어웨이, 홈 선수라인업 정보 요청]
        /// </summary>
		public static Result OnSend_R_LIVE_PREDICT_MAIN() {
            // Lock returns false while a request of this type is still outstanding, and then
            // nothing is sent. OnRecv_A_LIVE_PREDICT_MAIN releases the lock.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LIVE_PREDICT_MAIN)) { return Result.Locked; }

			// The waiting UI stays visible until the answer handler turns it off.
			WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LIVE_PREDICT_MAIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The request has no body. Only the protocol type is sent.
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
		public static Result OnRecv_A_LIVE_PREDICT_MAIN(PacketRead reader) {
            // Unlocking and hiding the UI come before the status check, so a failed answer still
            // frees the protocol for a new request.
            Packet.Unlock(PROTOCOL_TYPE.R_LIVE_PREDICT_MAIN);
			WaitingUI.Active(false);
            // Result consumes the status from the front of the packet. The body fields follow only
            // when isOK is true.
            Result result = new Result(reader);
            if (result.isOK) {
                // The live store is emptied first, so matches and predictions from an earlier
                // answer are not mixed with this one.
                DataCenter.Inst.todayMgr.live.Clear();

                //Stadium Matchup info
                DateTime matchDate = DateTime.FromOADate(reader.ReadDouble());
                // The match count is a single byte, so at most 255 matches fit. The date above is
                // read once and shared by all of them.
                int matchCount = reader.ReadByte();
                for (int i = 0; i < matchCount; i++) {
                    Today.MatchInfo info = new Today.MatchInfo();

                    // Every match in this answer gets the same date, because the server sends the
                    // date only once before the list.
                    info.matchDate = matchDate;
                    info.matchNumber = reader.ReadInt32();
                    
                    info.away = new Today.TeamInfo();
                    info.home = new Today.TeamInfo();
                    // The away block is read before the home block. Swapping these calls would
                    // assign each team the other team's data.
                    OnRead_TodayTeamInfo(reader, ref info.away);
                    OnRead_TodayTeamInfo(reader, ref info.home);

                    // The state arrives as an Int32 and is cast directly to MatchProgressStatus
                    // without a range check.
                    info.matchState = (Today.MatchProgressStatus)reader.ReadInt32();
                    info.matchTime = reader.ReadInt32();

                    DataCenter.Inst.todayMgr.live.Add(info);
                }

                //Custom Matchup Data
                int predictCount = reader.ReadByte();
                for (int i = 0; i < predictCount; i++) {
                    // Each saved prediction is a pair of Int32 values: match number, then the id
                    // of the chosen team.
                    Today.LiveMatchPredictData data = new Today.LiveMatchPredictData();
                    
                    data.matchNumber = reader.ReadInt32();
                    data.predictTeamID = reader.ReadInt32();

                    // Predictions go into the same live store as the match entries, through the
                    // Add overload for LiveMatchPredictData.
                    DataCenter.Inst.todayMgr.live.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Requests the detailed away and home data for one match. The date is sent as an OLE
        /// Automation double, the same encoding the main answer reads with DateTime.FromOADate.
        /// </summary>
        public static Result OnSend_R_LIVE_PREDICT_TEAM_DETAIL_INFO(System.DateTime matchDate, int matchID) {
            if (!Packet.Lock(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_DETAIL_INFO)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_DETAIL_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(matchDate.ToOADate());
            writer.Serialize(matchID);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_LIVE_PREDICT_TEAM_DETAIL_INFO(PacketRead reader, out int matchNumber) {
            // matchNumber is 0 when the answer is not OK. Callers can treat 0 as "no detail
            // received".
            matchNumber = 0;
            Packet.Unlock(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_DETAIL_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK) {
                // The server echoes the match number first. It is returned through the out
                // parameter so the caller can find the stored detail entry.
                matchNumber = reader.ReadInt32();
                Today.MatchDetailInfo info = new Today.MatchDetailInfo();
                info.matchNumber = matchNumber;

                info.away = new Today.TeamDetailInfo();
                // The away team block is read before the home team block, the same order used for
                // the main match list.
                OnRead_TodayTeamDetailInfo(reader, ref info.away);
                info.home = new Today.TeamDetailInfo();
                OnRead_TodayTeamDetailInfo(reader, ref info.home);
                // Unlike the main answer, this handler does not clear the live store before adding
                // the entry.
                DataCenter.Inst.todayMgr.live.Add(info);
            }

            return result;
        }
        /// <summary>
        /// Builds a detail entry for match number 1 from fixed values, without reading any packet.
        /// Both teams are filled by OnRead_TodayTeamDetailInfo_Temp, and the entry is stored in the
        /// live store like the real answer.
        /// </summary>
        public static void OnRecv_A_LIVE_PREDICT_TEAM_DETAIL_INFO_Temp(out int matchNumber) {
            matchNumber = 1;
            Today.MatchDetailInfo info = new Today.MatchDetailInfo();
            info.matchNumber = matchNumber;

            info.away = new Today.TeamDetailInfo();
            OnRead_TodayTeamDetailInfo_Temp(ref info.away);
            info.home = new Today.TeamDetailInfo();
            OnRead_TodayTeamDetailInfo_Temp(ref info.home);
            DataCenter.Inst.todayMgr.live.Add(info);

        }
        public static Result OnSend_R_LIVE_PREDICT_TEAM_CHOICE(ref List<Today.LiveMatchPredictData> lst) {
            // A null or empty list is rejected before the lock is taken, so no lock or waiting UI
            // is left behind.
            if (lst == null || lst.Count <= 0) { return Result.Failed; }
            if (!Packet.Lock(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_CHOICE)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_CHOICE, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The count goes out as one byte, followed by one matchNumber/predictTeamID pair per
            // element. This is the same pair layout that the main answer reads back.
            writer.Serialize((byte)lst.Count);
            foreach (Today.LiveMatchPredictData element in lst) {
                writer.Serialize(element.matchNumber);
                writer.Serialize(element.predictTeamID);
            }
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_LIVE_PREDICT_TEAM_CHOICE(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_LIVE_PREDICT_TEAM_CHOICE);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK) {
                // The number of confirmed predictions is one byte.
                int len = reader.ReadByte();
                // The brief info's prediction slots are reset first, so only the matches confirmed
                // in this answer appear filled.
                DataCenter.Inst.todayMgr.common.briefInfo.Reset();
                for (int i = 0; i < len; i++) {
                    Today.LiveMatchPredictData info = new Today.LiveMatchPredictData();
                    info.matchNumber = reader.ReadInt32();
                    info.predictTeamID = reader.ReadInt32();
                    DataCenter.Inst.todayMgr.live.Add(info);
                    // Slots are addressed by matchNumber - 1. For example, match 1 fills slot 0
                    // and match 5 fills slot 4, so match numbers must start at 1 and fit inside
                    // lstPredict.
                    DataCenter.Inst.todayMgr.common.briefInfo.lstPredict[info.matchNumber - 1].matchNo = info.matchNumber;
                    DataCenter.Inst.todayMgr.common.briefInfo.lstPredict[info.matchNumber - 1].predictTeamID = info.predictTeamID;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same body layout as the detail request: the OLE Automation date as a double,
        /// then the match number as Int32.
        /// </summary>
        public static Result OnSend_R_LIVE_PREDICT_REAL_SCORE(System.DateTime matchDate, int matchNumber) {
            if (!Packet.Lock(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_SCORE)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_SCORE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(matchDate.ToOADate());
            writer.Serialize(matchNumber);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_LIVE_PREDICT_REAL_SCORE(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_SCORE);
            WaitingUI.Active(false);
            // Only the status is read from this answer.
            Result result = new Result(reader);
            if (result.isOK) {
            }
            return result;
        }

        /// <summary>
        /// Uses the same body layout as the detail and score requests: date as a double, then match
        /// number.
        /// </summary>
        public static Result OnSend_R_LIVE_PREDICT_REAL_LINEUP(System.DateTime matchDate, int matchNumber) {
            if (!Packet.Lock(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_LINEUP)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_LINEUP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(matchDate.ToOADate());
            writer.Serialize(matchNumber);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_LIVE_PREDICT_REAL_LINEUP(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_LIVE_PREDICT_REAL_LINEUP);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK) {
                // Each lineup entry is three Int32 values: match number, home flag and team id.
                int len = reader.ReadByte();
                for (int i=0; i<len; i++) {
                    int matchNumber = reader.ReadInt32();
                    int isHome = reader.ReadInt32(); // 홈이면 1, 어웨이면 0
                    int selfTeamTID = reader.ReadInt32();
                }
            }
            return result;
        }

        /// <summary>
        /// Handles a pushed event, so no lock or waiting UI is involved. It reads no status field
        /// and returns OK once the whole body has been parsed.
        /// </summary>
        public static Result OnRecv_E_LIVE_PREDICT_HIT_RESULT(PacketRead reader, out Today.TodayMatchPredictResult predictResult) {
            predictResult = new Today.TodayMatchPredictResult();
            // The result is initialized before any Set call, so the counts and lists start from a
            // known state.
            predictResult.Initialize();

            // The two header values are Int32, while the list counts below are single bytes.
            int len = reader.ReadInt32();
            int globalHit = reader.ReadInt32();
            predictResult.Set(len, globalHit);

            // H/A Result
            int homeAwayCount = reader.ReadByte();
            for (int i = 0; i < homeAwayCount; i++) {
                int matchNumber = reader.ReadInt32();
                int caseHit = reader.ReadInt32();
                // A byte value of 1 means a hit. Any other value is read as a miss.
                bool isHit = (reader.ReadByte() == 1) ? (true) : (false);
                predictResult.Set(matchNumber, caseHit, isHit);
            }

            // Score
            int scoreCount = reader.ReadByte();
            for (int i = 0; i < scoreCount; i++) {
                // Each score entry is five Int32 values read in this order: match, case hit, id,
                // score, case score.
                int matchNumber = reader.ReadInt32();
                int caseHit = reader.ReadInt32();
                int id = reader.ReadInt32();
                int score = reader.ReadInt32();
                int caseScore = reader.ReadInt32();
                // This Set overload takes its arguments in a different order from the read order:
                // score and caseScore come first, then caseHit and id.
                predictResult.Set(matchNumber, score, caseScore, caseHit, id);
            }
            // The results are sorted by match number in ascending order, so callers can walk them
            // in match order no matter what order the server sent.
            predictResult.results.Sort((left, right) => {
                return (left.matchNumber < right.matchNumber) ? (-1) : (1);
            });

            return Result.OK;
        }

        /// <summary>
        /// All four Int32 values are read before the null check. This way the reader always moves
        /// past the whole 16-byte team block, and later fields stay aligned even when no target is
        /// given.
        /// </summary>
        public static void OnRead_TodayTeamInfo(PacketRead reader, ref Today.TeamInfo teamInfo) {
            int teamID = reader.ReadInt32();
            int startPitcherID = reader.ReadInt32();
            int predictCount = reader.ReadInt32();
            int score = reader.ReadInt32();
            if (teamInfo != null) {
                teamInfo.teamID = teamID;
                teamInfo.startPitcherID = startPitcherID;
                teamInfo.predictCount = predictCount;
                teamInfo.score = score;
            }
        }
        /// <summary>
        /// Block layout: teamID, rank, win, tie, lose (Int32), AVG and ERA (float), five Int32
        /// recent results, then a byte count of roster entries of three Int32 each.
        /// </summary>
        public static void OnRead_TodayTeamDetailInfo(PacketRead reader, ref Today.TeamDetailInfo teamDetailInfo) {
            int teamID = reader.ReadInt32();
            int rank = reader.ReadInt32();
            int win = reader.ReadInt32();
            int tie = reader.ReadInt32();
            int lose = reader.ReadInt32();
            float AVG = reader.ReadFloat();
            float ERA = reader.ReadFloat();
            int[] nearestRecords = new int[5]; // W(1)/L(0) or W(1)/S(2)/L(0)/H(0)/R(0)
            for (int i = 0; i < 5; i++) {
                nearestRecords[i] = reader.ReadInt32();
            }
            int len = reader.ReadByte();
            for (int i = 0; i < len; i++) {
                // Each roster entry gets its teamTID from the team id read at the start of this
                // block. Only card, batting order and position come from the packet.
                Today.TeamRosterData rosterData = new Today.TeamRosterData() {
                    teamTID = teamID,
                    cardTID = reader.ReadInt32(),
                    order = reader.ReadInt32(),
                    positionID = reader.ReadInt32()
                };
                teamDetailInfo.roster.Add(rosterData);
            }
            // The team statistics are assigned only after the whole block, including the roster,
            // has been read.
            if (teamDetailInfo != null) {
                teamDetailInfo.teamID = teamID;
                teamDetailInfo.rank = rank;
                teamDetailInfo.win = win;
                teamDetailInfo.tie = tie;
                teamDetailInfo.lose = lose;
                teamDetailInfo.AVG = AVG;
                teamDetailInfo.ERA = ERA;
                teamDetailInfo.nearestRecords = nearestRecords;
            }
        }

        /// <summary>
        /// Does not read from the reader. It fills the team info with fixed values and zero
        /// prediction count and score.
        /// </summary>
        public static void OnRead_TodayTeamInfo_Temp(PacketRead reader, ref Today.TeamInfo teamInfo) {

            int teamID = 201804;
            int startPitcherID = 1010100091;
            int predictCount = 0;
            int score = 0;

            if (teamInfo != null) {
                teamInfo.teamID = teamID;
                teamInfo.startPitcherID = startPitcherID;
                teamInfo.predictCount = predictCount;
                teamInfo.score = score;
            }
        }
        /// <summary>
        /// Fills a detail block with fixed values. Rank, record, AVG, ERA and the five recent
        /// results are all set to 1, and 25 roster entries are added with the same team id.
        /// </summary>
        public static void OnRead_TodayTeamDetailInfo_Temp(ref Today.TeamDetailInfo teamDetailInfo) {
            int teamID = 201804;
            int rank = 1;
            int win = 1;
            int tie = 1;
            int lose = 1;
            float AVG = 1f;
            float ERA = 1f;
            int[] nearestRecords = new int[5]; // W(1)/L(0) or W(1)/S(2)/L(0)/H(0)/R(0)
            for (int i = 0; i < 5; i++) {
                nearestRecords[i] = 1;
            }
            //어웨이
            Today.TeamRosterData rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100077,
                order = 0,
                positionID = 8
            };
            // Entries are appended in increasing order value, so list position and order match
            // within the first group of 14 entries, numbered 0 to 13.
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100288,
                order = 1,
                positionID = 4
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100080,
                order = 2,
                positionID = 0
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100078,
                order = 3,
                positionID = 9
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100082,
                order = 4,
                positionID = 3
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100369,
                order = 5,
                positionID = 2
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100086,
                order = 6,
                positionID = 5
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100437,
                order = 7,
                positionID = 7
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100084,
                order = 8,
                positionID = 6
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100079,
                order = 9,
                positionID = 13
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100524,
                order = 10,
                positionID = 13
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100081,
                order = 11,
                positionID = 13
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100251,
                order = 12,
                positionID = 13
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100087,
                order = 13,
                positionID = 13
            };
            teamDetailInfo.roster.Add(rosterData);

            //홈
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100091,
                order = 0,
                positionID = 10
            };
            // The second group starts its order numbering at 0 again. It has 11 entries numbered 0
            // to 10.
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100090,
                order = 1,
                positionID = 10
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100093,
                order = 2,
                positionID = 10
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100094,
                order = 3,
                positionID = 10
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100092,
                order = 4,
                positionID = 10
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100555,
                order = 5,
                positionID = 11
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100270,
                order = 6,
                positionID = 11
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100405,
                order = 7,
                positionID = 11
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100406,
                order = 8,
                positionID = 11
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100554,
                order = 9,
                positionID = 11
            };
            teamDetailInfo.roster.Add(rosterData);
            rosterData = new Today.TeamRosterData() {
                teamTID = teamID,
                cardTID = 1010100100,
                order = 10,
                positionID = 12
            };
            teamDetailInfo.roster.Add(rosterData);

            // The statistics are applied after the roster entries, matching the assignment order
            // of the packet-reading version.
            if (teamDetailInfo != null) {
                teamDetailInfo.teamID = teamID;
                teamDetailInfo.rank = rank;
                teamDetailInfo.win = win;
                teamDetailInfo.tie = tie;
                teamDetailInfo.lose = lose;
                teamDetailInfo.AVG = AVG;
                teamDetailInfo.ERA = ERA;
                teamDetailInfo.nearestRecords = nearestRecords;
            }
        }

        #endregion



        #region Data Members

        /// <summary>
        /// Each accessor looks up its manager on every access instead of caching it in a field.
        /// </summary>
        static UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }
        static NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
        /// <summary>
        /// The game manager comes from Match.Instance rather than from Singleton.
        /// </summary>
        static global::Match.GameManager gameMgr { get { return global::Match.Instance.gameMgr; } }

        static ItemManager itemMgr { get { return Singleton<ItemManager>.Inst; } }
        static MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
        static QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }
        /// <summary>
        /// This manager is taken from DataCenter.Inst. It is a separate object from the
        /// Singleton-based quickMatchMgr above.
        /// </summary>
        static DataCenter.QuickMatchManagerX quickMatchMgrX { get { return DataCenter.Inst.quickMatchMgr; } }
        static ShopManager shopMgr { get { return Singleton<ShopManager>.Inst; } }
        static LeagueManager leagueMgr { get { return Singleton<LeagueManager>.Inst; } }
        static FriendsManager friendMgr { get { return Singleton<FriendsManager>.Inst; } }
        static ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }
        static MissionManager missionMgr { get { return Singleton<MissionManager>.Inst; } }


        /// <summary>
        /// Returns the id from GameGlobal.GetDeviceID. serverType is used only in the log message,
        /// which is written at error level.
        /// </summary>
        static string GetDeviceID(SERVER_TYPE serverType) {
            string id = GameGlobal.GetDeviceID();

            UnityEngine.Debug.LogErrorFormat(" [{0}] Try to login !!", serverType.ToString());

            return id;
        }

        #region General Methods
        /// <summary>
        /// Reads the card's unique id and then its table id, and builds the card with
        /// PlayerFactory.BuildNewCard.
        /// </summary>
        public static void OnRead_PLAYER_CARD(PacketRead reader, out PlayerBase pBase) {
            int cardUID = (int)reader.ReadInt32();
            int cardTID = (int)reader.ReadInt32();

            pBase = PlayerFactory.BuildNewCard(cardUID, cardTID);
        }
        #endregion
        #endregion



        #region The Proposal of C2S Protocols under Online Service

        /// <summary>
        /// Uses no lock and no waiting UI. It returns OK whatever SendPacketEx reports, and the
        /// body is a byte count followed by each mission's uID.
        /// </summary>
        public static Result OnSend_N_MISSION_OUTBREAK_REWARD(List<Match.Mission> lst) {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_MISSION_OUTBREAK_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)lst.Count);
            for (int i = 0; i < lst.Count; i++) {
                writer.Serialize(lst[i].uID);
            }
            writer.SendPacketEx();
            return Result.OK;
        }

        /// <summary>
        /// 채팅 커멘드 input 텍스트를 치팅 커멘드로 인식하여 서버로 전송.
        /// (치팅 커멘드 이외의 문자는 입력 전 필터링함)
        /// </summary>
        public static Result OnSend_N_COMMAND_CHEAT(string msg) {
            // The whole message goes out as one serialized string. There is no lock, so several
            // commands can be sent back to back.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_COMMAND_CHEAT, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(msg);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }

        /// <summary>
        /// [2016-10-20 리그 시즌 간단히 보기]
        /// </summary>
        public static Result OnSend_R_SEASON_BRIEF_INFO() {
            // Like the live-prediction requests, this takes a lock that OnRecv_A_SEASON_BRIEF_INFO
            // releases, and it has no body.
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_BRIEF_INFO)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_BRIEF_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_SEASON_BRIEF_INFO(PacketRead reader,
                                                        out MyClubBriefVersusInfo briefVersusInfo,
                                                        out MyClubBriefSeasonInfo briefSeasonInfo,
                                                        out int customChampRoomCount) {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_BRIEF_INFO);
            WaitingUI.Active(false);

            // The out objects are created before the status is read, so callers get non-null
            // objects even when the answer failed.
            briefVersusInfo = new MyClubBriefVersusInfo();
            briefSeasonInfo = new MyClubBriefSeasonInfo();
            // -1 marks that the room count was not read, because the answer was not OK.
            customChampRoomCount = -1;

            Result result = new Result(reader);
            if (result.isOK) {
                briefVersusInfo.overall = reader.ReadByte();
                // The action and highlight rank lists share one layout: a byte count, then
                // gameIndex, userName, versusRank and emblemTID for each entry.
                int actionRankCount = (int)reader.ReadByte();
                briefVersusInfo.lstActionRankInfo = new List<MyClubBriefVersusInfo.RankInfo>();
                for (int i = 0; i < actionRankCount; i++) {
                    MyClubBriefVersusInfo.RankInfo element = new MyClubBriefVersusInfo.RankInfo();
                    element.gameIndex = reader.ReadInt32();
                    element.userName = reader.ReadString();
                    element.versusRank = reader.ReadInt32();
                    element.emblemTID = reader.ReadInt32();
                    briefVersusInfo.lstActionRankInfo.Add(element);
                }

                int highlightRankCount = (int)reader.ReadByte();
                briefVersusInfo.lstHighlightRankInfo = new List<MyClubBriefVersusInfo.RankInfo>();
                for (int i = 0; i < highlightRankCount; i++) {
                    MyClubBriefVersusInfo.RankInfo element = new MyClubBriefVersusInfo.RankInfo();
                    element.gameIndex = reader.ReadInt32();
                    element.userName = reader.ReadString();
                    element.versusRank = reader.ReadInt32();
                    element.emblemTID = reader.ReadInt32();
                    briefVersusInfo.lstHighlightRankInfo.Add(element);
                }

                // Series type, league level and round are single bytes. The win, draw and loss
                // totals are Int32.
                briefSeasonInfo.seriesType = reader.ReadByte();
                briefSeasonInfo.leagueLevel = reader.ReadByte();
                briefSeasonInfo.leagueRound = reader.ReadByte();
                briefSeasonInfo.totalWin = reader.ReadInt32();
                briefSeasonInfo.totalDraw = reader.ReadInt32();
                briefSeasonInfo.totalLose = reader.ReadInt32();

                // The custom championship room count is the last field and is read only when the
                // answer is OK.
                customChampRoomCount = reader.ReadInt32();
            }
            return result;
        }


        /// <summary>
        /// [2017-10-19 Today 간단히 보기]
        /// </summary>
        public static Result OnSend_R_BRIEF_TODAY_INFO() {
            // The lock and packet use R_TODAYMODE_BRIEF_INFO, which OnRecv_A_BRIEF_TODAY_INFO
            // unlocks.
            if (!Packet.Lock(PROTOCOL_TYPE.R_TODAYMODE_BRIEF_INFO)) { return Result.Locked; }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_TODAYMODE_BRIEF_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return (writer.SendPacketEx() == false) ? (Result.Failed) : (Result.OK);
        }
        public static Result OnRecv_A_BRIEF_TODAY_INFO(PacketRead reader, out Today.TodayBriefInfo briefInfo) {
            Packet.Unlock(PROTOCOL_TYPE.R_TODAYMODE_BRIEF_INFO);
            WaitingUI.Active(false);

            // A fresh brief info object is returned even on failure. On failure its fields stay at
            // their defaults.
            briefInfo = new Today.TodayBriefInfo();

            Result result = new Result(reader);
            if (result.isOK) {
                // Status and remaining seconds come first as Int32, ahead of the two lists.
                briefInfo.status = reader.ReadInt32();
                briefInfo.remainTimeSec = reader.ReadInt32();

                int stadiumCount = (int)reader.ReadByte();
                for (int i = 0; i < stadiumCount; i++) {
                    Today.TodayBriefInfo.Stadium element = new Today.TodayBriefInfo.Stadium();
                    element.matchNo = reader.ReadInt32();
                    element.stadium = reader.ReadInt32();
                    // Stadium entries are stored by arrival position i. lstStadium must already
                    // hold at least stadiumCount slots.
                    briefInfo.lstStadium[i] = element;
                }

                int predictCount = (int)reader.ReadByte();
                for (int i = 0; i < predictCount; i++) {
                    Today.TodayBriefInfo.PredictTeam element = new Today.TodayBriefInfo.PredictTeam();
                    element.matchNo = reader.ReadInt32();
                    element.predictTeamID = reader.ReadInt32();
                    // A byte value of 1 marks a successful hit. Any other value counts as not hit.
                    element.isHitSuccessed = (reader.ReadByte() == 1) ? (true) : (false);
                    // Prediction slots are addressed by matchNo - 1, the same scheme as the
                    // team-choice answer. For example, matchNo 3 goes to slot 2.
                    briefInfo.lstPredict[element.matchNo - 1] = element;
                }

                // The chosen card id and the acquired points follow both lists as Int32 values.
                briefInfo.choiceCardTID = reader.ReadInt32();
                briefInfo.acquirePoint = reader.ReadInt32();
            }
            return result;
        }
        #endregion
    }



    /// <summary>
    /// Holds one page of challenge rankers together with the current and maximum page numbers.
    /// </summary>
    public class ChallengeRankers
    {
        public int curPage;
        public int maxPage;
        public List<Challenge.RankerInfo> users;

        public ChallengeRankers() {
            curPage = 0;
            maxPage = 0;
            users = new List<Challenge.RankerInfo>();
        }

        public void Add(Challenge.RankerInfo user) {
            // Null users are ignored. No exception is raised for them.
            if (users == null || user == null) { return; }
            users.Add(user);
        }

        public void SortByRank() {
            if (users == null) { return; }
            // Lists with fewer than two entries are already in order, so the sort is skipped.
            if (users.Count < 2) { return; }

            // The ordering is defined by Challenge.RankerInfo.CompareByRank.
            users.Sort(Challenge.RankerInfo.CompareByRank);
        }
    }

    /// <summary>
    /// Provides the data packet for OnRecv_A_TOURNAMENT_RESULT().
    /// </summary>
    public class TournamentReward
    {
        public class Record
        {
            /// <summary>
            /// Win, loss and draw counts for one record.
            /// </summary>
            public int winCount;
            public int loseCount;
            public int drawCount;
        }

        public int roomNo;
        public string roomName;
        public Championship.RankType userRanking;
        
        public Championship.User winner;
        public Championship.User second;

        public ItemUnitEx winnerReward;
        public ItemUnitEx secondReward;
        public ItemUnitEx userReward;

        /// <summary>
        /// champMode stays None until the reader that fills this object sets it.
        /// </summary>
        public Championship.ChampMode champMode = Championship.ChampMode.None;

        public TournamentReward() { }
    }

    /// <summary>
    /// Provides the data packet for OnRecv_A_TRYOUT_RESULT() and OnRecv_A_TOURNAMENT_RESULT()
    /// </summary>
    public class TryoutReward
    {
        /// <summary>
        /// Tells whether this reward belongs to a tournament rather than a tryout, since both share
        /// this holder.
        /// </summary>
        public bool isTournament;
        public string roomName;
        public int rank;
        public int rankPoint;
        public int winCount;
        public int loseCount;
        public int drawCount;

        public ItemUnitEx rewardItem;

        public TryoutReward() { }
    }

    /// <summary>
    /// Provides the data packet for OnRecv_A_CHAMPIONSHIP_QUIT().
    /// </summary>
    public class ChampionshipQuit
    {
        public string roomName;
        public Championship.RoundMatch userMatch;
        public Championship.User userInfo;
        public Championship.User enemyInfo;
        /// <summary>
        /// The round size in which the user quit.
        /// </summary>
        public int roundOf;

        public ItemUnitEx rewardItem;
        /// <summary>
        /// Defaults to None, the same as in TournamentReward.
        /// </summary>
        public Championship.ChampMode champMode = Championship.ChampMode.None;

        public ChampionshipQuit() { }
    }

    /// <summary>
    /// Provides the data packet for OnRecv_A_LEAGUE_EVENT_END().
    /// </summary>
    public class LeagueEndData
    {
        public LeagueSeason.SeriesType seriesType;
        public int leagueLevel;
    }



    public class MailListData
    {
        /// <summary>
        /// The maximum number of mails, sent alongside the list.
        /// </summary>
        public int maxMailCount;
        public List<MailData> mailDatas = new List<MailData>();
    }

    public class MailData
    {
        public int mailUID;
        public byte mailType;
        public int itemTID;
        public long itemCount;
        public int cardTID;
        public int extraValue;
        public int remainSec;

        /// <summary>
        /// The read order is fixed: mailUID Int32, mailType byte, itemTID Int32, itemCount Int64,
        /// cardTID Int32, extraValue byte, remainSec Int32.
        /// </summary>
        public void Read(PacketRead reader) {
            this.mailUID = reader.ReadInt32();
            this.mailType = reader.ReadByte();
            this.itemTID = reader.ReadInt32();
            this.itemCount = reader.ReadInt64();
            this.cardTID = reader.ReadInt32();
            // extraValue is one byte on the wire and is widened to int, so its range is 0 to 255.
            this.extraValue = reader.ReadByte();
            this.remainSec = reader.ReadInt32();
        }
    }

    public class MailRecvData
    {
        public int totalCount;

        public List<int> successMails = new List<int>();
        public List<int> failedMails = new List<int>();
        public List<ItemUnitEx> items = new List<ItemUnitEx>();
        public List<PlayerBase> cards = new List<PlayerBase>();

        public void ReadMails(PacketRead reader) {
            // Mail ids that succeeded and mail ids that failed come as two lists. Each has a byte
            // count followed by Int32 ids.
            int successMailsCount = (int)reader.ReadByte();
            for (int i = 0; i < successMailsCount; i++) {
                int mailUID = (int)reader.ReadInt32();
                this.successMails.Add(mailUID);
            }

            int failedMailsCount = (int)reader.ReadByte();
            for (int i = 0; i < failedMailsCount; i++) {
                int mailUID = (int)reader.ReadInt32();
                this.failedMails.Add(mailUID);
            }

            // The total is the sum of both lists. For example, 3 successful and 1 failed mail give
            // 4.
            this.totalCount = successMailsCount + failedMailsCount;
        }

        public void ReadMoney(PacketRead reader) {
            // Wire order: gold, cash and mileage as Int64, club SP as Int32, club TP as Int64,
            // challenge points as Int32.
            long golds = reader.ReadInt64();
            long cashes = reader.ReadInt64();
            long mileages = reader.ReadInt64();

            int myclubSP = reader.ReadInt32();
            long myclubTP = reader.ReadInt64();
            // Team SP is not read from the packet and stays 0, so its item below is never added.
            int myclubTeamSP = 0;
            int challengePt = (int)reader.ReadInt32();

            // Only positive amounts become items. Zero or negative currencies add nothing to
            // items.
            if (0 < golds) {
                this.items.Add(new ItemUnitEx(ItemTBL.goldTID, golds));
            }

            if (0 < cashes) {
                this.items.Add(new ItemUnitEx(ItemTBL.cashTID, cashes));
            }

            if (0 < mileages) {
                this.items.Add(new ItemUnitEx(ItemTBL.mileageTID, mileages));
            }

            if (0 < myclubSP) {
                this.items.Add(new ItemUnitEx(ItemTBL.myClubSPTID, myclubSP));
            }

            if (0 < myclubTP) {
                this.items.Add(new ItemUnitEx(ItemTBL.myClubTPTID, myclubTP));
            }

            if (0 < myclubTeamSP) {
                this.items.Add(new ItemUnitEx(ItemTBL.myClubTeamSPTID, myclubTeamSP));
            }

            if (0 < challengePt) {
                this.items.Add(new ItemUnitEx(ItemTBL.challengePointTID, challengePt));
            }
        }

        public void ReadItems(PacketRead reader, ItemManager itemMgr) {
            int itemCount = (int)reader.ReadByte();
            for (int i = 0; i < itemCount; i++) {
                int itemUID = (int)reader.ReadInt32();
                int itemTID = (int)reader.ReadInt32();
                int itemUSECount = (int)reader.ReadInt32();
                // The item type is not sent by the server and is fixed at 0.
                byte itemTYPE = (byte)0;
                int PARAM1 = (int)reader.ReadInt32();
                int PARAM2 = (int)reader.ReadInt32();

                // Each item is registered in the item manager first. It is then totalled into this
                // object's items list for display.
                itemMgr.AddItem(itemUID, itemTID, itemUSECount, itemTYPE, PARAM1, PARAM2);

                // Items with the same table id are merged. For example, two entries of the same
                // item with counts 2 and 3 give one ItemUnitEx with count 5.
                ItemUnitEx exUnit = FindItemUnit(itemTID);
                if (exUnit == null) {
                    exUnit = new ItemUnitEx(itemTID, 0L);
                    this.items.Add(exUnit);
                }

                // exUnit is non-null at this point, because a new unit is created above when none
                // is found.
                if (exUnit != null) {
                    exUnit.AddCount(itemUSECount);
                }
            }
        }

        public bool ReadCards(PacketRead reader, Roster roster) {
            int cardCount = (int)reader.ReadByte();
            for (int i = 0; i < cardCount; i++) {
                int cardUID = (int)reader.ReadInt32();
                int cardTID = (int)reader.ReadInt32();
                int creatorID = (int)reader.ReadInt32();
                byte bStatus = (byte)(reader.ReadByte());
                // Stamina is not sent and starts at 0.
                short bStamina = (short)(0);
                int bTPoint = (int)reader.ReadInt32();
                StatUnit bStat = StatUnit.Build();
                // There are 21 stat bytes, one for each PlayerDetailStat index from 0 to 20, so
                // each stat is in the range 0 to 255.
                for (int statIndex = 0; statIndex < 21; statIndex++) {
                    byte val = reader.ReadByte();
                    bStat.Add((PlayerDetailStat)(statIndex), (int)val);
                }

                List<MyClub.Attribute> stat = new List<MyClub.Attribute>();                
                // Three attributes follow as Int32 values, tagged with indexes 0, 1 and 2 in
                // arrival order.
                for (int j = 0; j < 3; j++) {
                    stat.Add(new MyClub.Attribute(j, (int)reader.ReadInt32()));
                }

                PlayerBase pb = PlayerFactory.BuildMyClubCard(cardUID, cardTID, creatorID, bStatus, bStamina, bStat, stat);
                if (pb != null) {
                    // The condition is applied from the received TPoint and the current day of
                    // week, and only when the factory returned a card.
                    pb.ApplyCondition(bTPoint, 0, Utility.dayOfWeek);
                }

                // The card is appended even when the factory returned null, so readers of cards
                // may find null entries.
                this.cards.Add(pb);
            }
            // The method returns true in every case and reports no parse failure.
            return true;
        }

        /// <summary>
        /// Linear search over items that returns the first unit with the given table id, or null
        /// when there is none.
        /// </summary>
        private ItemUnitEx FindItemUnit(int itemTID) {
            foreach (ItemUnitEx element in this.items) {
                if (element.itemTID == itemTID) {
                    return element;
                }
            }
            return null;
        }
    }
}
