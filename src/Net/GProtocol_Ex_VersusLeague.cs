/*
 * Client-side request and response handlers for the versus league, covering highlight matches,
 * lineups, rankings and per-card records. Each OnSend_ method locks its protocol type with
 * Packet.Lock, shows the waiting UI, serializes its fields in a fixed order and sends. The
 * matching OnRecv_ method unlocks the same type, hides the UI and reads a Result; only when that
 * Result is OK does it read the body, in the exact order the server wrote it. The
 * highlight-continue response rebuilds a saved match into a DataLoader and GameLoader, applies
 * them to the versus match DataManager and stores a VersusMatchInfo in myClubMgr.versus.highlight,
 * which the match-end request later reads to find the user's side. Every read is positional, so a
 * field's width or order must match the server exactly or every later read shifts.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Match;
using MyClub;

namespace Net
{
    static public partial class GProtocol
    {
        #region hightlight 연속경기
        /// <summary>
        /// Sends an empty body asking the server for the saved state of an unfinished highlight
        /// match. It returns Locked while an earlier request of this type is still waiting for its
        /// answer, Failed if the packet could not be sent, and OK otherwise.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE()
        {
            // Packet.Lock fails while this protocol is already locked, so a repeated tap before
            // the answer arrives returns Locked instead of sending a duplicate request.
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Rebuilds a resumable highlight game from the response. It reads the header, both team
        /// descriptions and the live count state, then player lists, staff, inning scores,
        /// substitutions, records, streaks, runners, decisions, play pattern and game situation.
        /// These are applied to myClubMgr.versus.matchDataMgr and summarised into
        /// highlight.matchInfo.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(PacketRead reader)
        {
            // The protocol is unlocked before the status is checked, so a failed answer still
            // frees it for another attempt.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE);
            WaitingUI.Active(false);

            // Building the Result consumes the status from the reader; the body below is read only
            // when it is OK, and on failure the reader is left at the body.
            Result result = new Result(reader);
            if (result.isOK)
            {
                int nStadiumTID = reader.ReadInt32();
                // 날씨
                int nWeatherTID = reader.ReadInt32();
                // 시간대
                int nTimeTID = reader.ReadInt32();

                // This byte is read and discarded so that the side byte that follows is read from
                // the right position.
                reader.ReadByte();
                // 선후공
                FieldType fieldType = reader.ReadByte() == 0 ? FieldType.Away : FieldType.Home;
                // 투수 선발 인덱스
                byte pitcherIdx = reader.ReadByte();
                // 팀 아이디
                int nUserID = reader.ReadInt32();
                // 이모지 아이디
                int nEmojiTID = reader.ReadInt32();
                // 원정팀 유니폼 아이디
                int nAwayTeamUniformTID = reader.ReadInt32();
                // 원정팀 유니폼 효과 아이디
                int nAwayTeamUniformEffectTID = reader.ReadInt32();
                int nAwayTeamPatchTID = reader.ReadInt32();
                int nAwayTeamPatchEffectTID = reader.ReadInt32();
                // From here the home-prefixed header fields are used as the rival's data: they
                // fill the rival loader slot and enemyTeam below, whichever side fieldType gives
                // the user.
                int homeUserID = reader.ReadInt32();
                string homeTeamName = reader.ReadString();
                int homeTeamTID = reader.ReadInt32();
                int homeEmojiTID = reader.ReadInt32();
                byte homeTeamGroupTID = reader.ReadByte();
                byte homeStartPitcherIndex = reader.ReadByte();
                int preRank = reader.ReadInt32();
                int preWinPoint = reader.ReadInt32();
                // 홈 팀 유니폼 아이디
                int nHomeTeamUniformTID = reader.ReadInt32();
                // 홈팀 유니폼 효과 아이디
                int nHomeTeamUniformEffectTID = reader.ReadInt32();
                int nHomeTeamPatchTID = reader.ReadInt32();
                int nHomeTeamPatchEffectTID = reader.ReadInt32();

                // Pitch counts for the away and home sides are copied into gameLoader's team infos
                // below, so the resumed game continues those counts.
                int curAwayTeamPitchCount = reader.ReadInt32();
                int curHomeTeamPitchCount = reader.ReadInt32();

                // 어웨이, 홈 - 타자 인덱스
                byte awayBatterIndex = reader.ReadByte();
                byte homeBatterIndex = reader.ReadByte();
                // 어웨이, 홈 - 투수 홀드 스테이터스 값
                byte awayHoldCondition = reader.ReadByte();
                byte homeHoldCondition = reader.ReadByte();

                // These five bytes restore the exact moment of play: the inning half (cast to
                // InningType), the inning number, outs, strikes and balls.
                byte curInningType = reader.ReadByte();
                byte curInning = reader.ReadByte();
                byte curOutCount = reader.ReadByte();
                byte curStrikeCount = reader.ReadByte();
                byte curBallCount = reader.ReadByte();

                // dataMgr is the shared versus match DataManager. BuildMyClubMatchTeam,
                // ApplyMatchData and ApplyGameLoader all write into it, and the start pitchers for
                // myTeam and enemyTeam are read back from its teamMgr further down.
                DataManager dataMgr = myClubMgr.versus.matchDataMgr;
                DataLoader loader = new DataLoader();
                GameLoader gameLoader = new GameLoader();
                VersusMatchInfo _matchInfo = new VersusMatchInfo(VersusType.Highlight);

                // isNetMode false together with isContinue true and PlayType.Highlight sets the
                // game up to resume locally from the restored count state.
                gameLoader.isNetMode = false;
                gameLoader.isContinue = true;
                gameLoader.playType = PlayType.Highlight;
                gameLoader.playInning = curInning;
                gameLoader.playInningType = (InningType)curInningType;
                gameLoader.outCount = curOutCount;
                gameLoader.strikeCount = curStrikeCount;
                gameLoader.ballCount = curBallCount;

                gameLoader.awayTeamInfo.pitchCount = curAwayTeamPitchCount;
                gameLoader.homeTeamInfo.pitchCount = curHomeTeamPitchCount;

                gameLoader.awayTeamInfo.batterIndex = awayBatterIndex;
                gameLoader.homeTeamInfo.batterIndex = homeBatterIndex;

                gameLoader.awayTeamInfo.holdCondition = awayHoldCondition;
                gameLoader.homeTeamInfo.holdCondition = homeHoldCondition;

                // The game number comes from the highlight match count and the season from the
                // versus manager, not from the packet.
                loader.gameNo = myClubMgr.versus.highlight.matchCount;
                loader.seasonNo = myClubMgr.versus.seasonNo;
                loader.gameRule = BallCountRule.Normal;
                loader.stadiumTID = nStadiumTID;
                loader.weatherTID = nWeatherTID;
                loader.timeTID = nTimeTID;

                // The first row of PlayTypeSettingTBL supplies the inning range; if that row is
                // null, the loader keeps whatever start and end innings it already holds.
                PlayTypeSettingData data = PlayTypeSettingTBL.GetListData()[0];
                if (data != null)
                {
                    loader.startInning = data.startInning;
                    loader.endInning = data.endInning;
                }

                // Load TeamInfo 셋팅
                xTeamLoadData homeLoader,awayLoader;
                // The two references are aimed so that homeLoader always names the user's slot and
                // awayLoader the rival's. For example, if fieldType is Away, homeLoader refers to
                // loader.awayTeamData and awayLoader to loader.homeTeamData.
                if (fieldType == FieldType.Home)
                {
                    awayLoader = loader.awayTeamData;
                    homeLoader = loader.homeTeamData;
                }
                else
                {
                    awayLoader = loader.homeTeamData;
                    homeLoader = loader.awayTeamData;
                }

                // The user's team is built in dataMgr from the main roster players with the
                // starter index from the packet. GetTeam then fetches it for the user's side, and
                // MakeTeamLoadData copies it into the user's loader slot.
                TeamFactory.BuildMyClubMatchTeam(dataMgr, myClubMgr.roster.GetMainRosterPlayers(), userInfo.accountID, fieldType, nUserID, userInfo.accountName, pitcherIdx, true);
                // The away-prefixed uniform and the emoji fields are written into the user's slot,
                // mirroring how the home-prefixed fields go to the rival.
                homeLoader.teamUniformTID = nAwayTeamUniformTID;
                homeLoader.emblemTID = nEmojiTID;
                TeamInfo teamInfo = dataMgr.teamMgr.GetTeam(fieldType);
                loader.MakeTeamLoadData(ref teamInfo, ref homeLoader, fieldType);

                // Load Rival TeamInfo 셋팅
                awayLoader.userID = homeUserID;
                // The rival slot is filled straight from the header fields. isUserTeam is set to
                // false, countryCode comes from the team group byte, and starter comes from the
                // rival's start pitcher index.
                awayLoader.teamName = homeTeamName;
                awayLoader.teamTID = homeTeamTID;
                awayLoader.teamUniformTID = nHomeTeamUniformTID;
                awayLoader.countryCode = homeTeamGroupTID;
                awayLoader.isUserTeam = false;
                awayLoader.starter = homeStartPitcherIndex;
                awayLoader.emblemTID = homeEmojiTID;

                // 선수 리스트
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out loader.awayTeamData.players);
                // The two player lists arrive away first, then home, and are written directly into
                // loader.awayTeamData and loader.homeTeamData rather than through the swapped
                // references above.
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out loader.homeTeamData.players);
                // GameLoader 셋팅
                gameLoader.awayTeamInfo.userID = loader.awayTeamData.userID;
                // At this point only the away side's userID and teamTID are copied from the loader
                // into gameLoader.
                gameLoader.awayTeamInfo.teamTID = loader.awayTeamData.teamTID;

                int awayHeadCoachTID = 0;
                // Staff blocks come away first, then home; each yields a head coach TID through
                // ref, starting from 0.
                OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachTID);
                int homeHeadCoachTID = 0;
                OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachTID);
                // The away players receive their head coach effect first, then a uniform effect
                // and a patch effect. If the user is Away, these are the away-prefixed (user's)
                // effect TIDs; if the user is Home, the home-prefixed (rival's) ones are used. For
                // example, fieldType Home applies nHomeTeamUniformEffectTID to the away list.
                MyClub.Utility.OnActiveHeadCoach(awayHeadCoachTID, ref loader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip(fieldType == FieldType.Away ? nAwayTeamUniformEffectTID : nHomeTeamUniformEffectTID, ref loader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip(fieldType == FieldType.Away ? nAwayTeamPatchEffectTID : nHomeTeamPatchEffectTID, ref loader.awayTeamData.players);
                // This mirrors the away block for the home players, with each effect choice
                // flipped by the same fieldType test.
                MyClub.Utility.OnActiveHeadCoach(homeHeadCoachTID, ref loader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip(fieldType == FieldType.Away ? nHomeTeamUniformEffectTID : nAwayTeamUniformEffectTID, ref loader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip(fieldType == FieldType.Away ? nHomeTeamPatchEffectTID : nAwayTeamPatchEffectTID, ref loader.homeTeamData.players);

                // The inning scores form an Int16-counted list. Each entry is an inning index
                // byte, a side byte and a UInt16 score. Any side byte other than the Away value is
                // added to the home team's list.
                Int16 inningScoreCount = reader.ReadInt16();
                for (int i = 0; i < inningScoreCount; i++)
                {
                    byte bInningIndex = reader.ReadByte();
                    byte bFieldType = reader.ReadByte();
                    UInt16 usScore = reader.ReadUInt16();

                    if (bFieldType == (byte)FieldType.Away) // 어웨이
                    {
                        gameLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(bInningIndex, usScore));
                    }
                    else // 홈
                    {
                        gameLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(bInningIndex, usScore));
                    }
                }

                // Substitution lists arrive away first, then home, and are written straight into
                // each team info's changeDatas.
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);

                // 투수 기록
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords);
                // 타자 기록
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);

                // 연승
                xTeamLoadInfo myTeamInfo = (fieldType == FieldType.Home) ? gameLoader.homeTeamInfo : gameLoader.awayTeamInfo;
                // Streak records are read into the user's side only; the other team info's
                // streakRecords is not touched by this handler.
                OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out myTeamInfo.streakRecords);

                // 베이스 정보
                for (int runIndex = 0; runIndex < 3; runIndex++)
                {
                    // Exactly three runner entries are read, for first, second and third base in
                    // that order. Each entry is a TID followed by a UID, stored as an xRunnerData
                    // on the matching base field.
                    Int32 nPlayerTID = reader.ReadInt32();
                    Int32 nPlayerUID = reader.ReadInt32();

                    if (runIndex == 0)
                        gameLoader.runner_01base = new xRunnerData(nPlayerTID, nPlayerUID);
                    else if (runIndex == 1)
                        gameLoader.runner_02base = new xRunnerData(nPlayerTID, nPlayerUID);
                    else if (runIndex == 2)
                        gameLoader.runner_03base = new xRunnerData(nPlayerTID, nPlayerUID);
                }

                // 승패세이브 기록
                Int32 nWinPitcherID = reader.ReadInt32();
                // The three decision pitcher IDs are read here to follow the packet order, but
                // they are assigned to gameLoader only after the play pattern and game situation
                // have been read.
                Int32 nLosePitcherID = reader.ReadInt32();
                Int32 nSavePitcherID = reader.ReadInt32();

                // 유저 플레이 전략 정보
                OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);

                // 게임 결과 상황
                OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

                gameLoader.winPitcherID = nWinPitcherID;
                gameLoader.losePitcherID = nLosePitcherID;
                gameLoader.savePitcherID = nSavePitcherID;

                // ApplyGameLoader and the switch to PlayModuleType.NetHighlight run only when
                // ApplyMatchData succeeds. The matchInfo below is built and stored either way.
                if (loader.ApplyMatchData(dataMgr))
                {
                    dataMgr.ApplyGameLoader(gameLoader);
                    dataMgr.SetModuleType(PlayModuleType.NetHighlight);
                }

                // myTeam comes from the local account, the club's teamTID and the current
                // highlight rank. Its pitcher is read from dataMgr's team on the user's side, so
                // it reflects what ApplyMatchData placed there.
                VersusMatchTeam myTeam = new VersusMatchTeam();
                myTeam.userKey = userInfo.accountID;
                myTeam.teamTID = myClubMgr.teamTID;
                myTeam.emblem = userInfo.emblemTID;
                myTeam.name = userInfo.accountName;
                myTeam.pitcherIdx = pitcherIdx;
                myTeam.pitcher = fieldType == FieldType.Home ? myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher : myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
                myTeam.rank.SetRank((byte)VersusType.Highlight, myClubMgr.versus.highlight.curRank.rank, myClubMgr.versus.highlight.curRank.winPoint);

                // enemyTeam uses the rival header fields, including the rank and win point the
                // server sent as preRank and preWinPoint.
                VersusMatchTeam enemyTeam = new VersusMatchTeam();
                enemyTeam.userKey = homeUserID;
                enemyTeam.teamTID = homeTeamTID;
                enemyTeam.emblem = homeEmojiTID;
                enemyTeam.name = homeTeamName;
                enemyTeam.pitcherIdx = homeStartPitcherIndex;
                enemyTeam.pitcher = fieldType == FieldType.Home ? myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher : myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
                enemyTeam.rank.SetRank((byte)VersusType.Highlight, preRank, preWinPoint);

                // The two teams are placed by the user's side; for example, fieldType Home puts
                // myTeam in homeTeam. Storing the result in highlight.matchInfo lets
                // OnSend_R_VERSUS_HIGHLIGHT_MATCH_END call GetUserField on it later.
                _matchInfo.awayTeam = fieldType == FieldType.Home ? enemyTeam : myTeam;
                _matchInfo.homeTeam = fieldType == FieldType.Home ? myTeam : enemyTeam;
                _matchInfo.stadiumID = nStadiumTID;
                myClubMgr.versus.highlight.matchInfo = _matchInfo;
            }
            return result;
        }
        #endregion
        #region 하이라이트 인게임 선수교체
        /// <summary>
        /// Requests an in-game substitution for one side. It writes the side byte, a byte count and
        /// then, for each change, the outgoing card TID followed by the incoming card TID.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(FieldType fieldType, List<ChangeData> listData)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE);

            writer.Serialize((byte)fieldType);
            writer.Serialize((byte)listData.Count);
            for (int i = 0; i < listData.Count; i++)
            {
                writer.Serialize(listData[i].outCardTID);
                writer.Serialize(listData[i].inCardTID);
            }

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Applies a substitution confirmed by the server to the live match. The side is returned
        /// through ref so the caller knows which team changed.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(PacketRead reader, ref FieldType fieldType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                fieldType = (FieldType)reader.ReadByte();
                byte bReadCount = reader.ReadByte();
                List<ChangeData> listData = new List<ChangeData>(bReadCount);
                for (byte i = 0; i < bReadCount; i++)
                {
                    int nOutCardTID = reader.ReadInt32();
                    int nInCardTID = reader.ReadInt32();

                    // Pairs arrive as out then in, while the ChangeData constructor takes the
                    // incoming TID first, so the arguments are passed in reverse order of reading.
                    listData.Add(new ChangeData(nInCardTID, nOutCardTID));
                }
                // BaseArry holds the card TID of the runner on first, second and third base by
                // index. Entries stay at the int default of 0 for an empty base, or for all three
                // bases when the runner manager reports no runners.
                int[] BaseArry = new int[3];
                if(!Match.Instance.gameMgr.runnerAIMgr.IsEmptyRunner())
                {
                    Player baseRunnerData = null;
                    for(int i = 0; i < 3; i++)
                    {
                        // i runs from 0 to 2 and is added to E_PP_RUNNER_1B to look up each base
                        // runner, matching BaseArry's index.
                        baseRunnerData = Match.Instance.gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.E_PP_RUNNER_1B + i);
                        if(baseRunnerData != null)
                        {
                            BaseArry[i] = baseRunnerData.cardTID;
                        }
                    }
                }                
                // ChangePlayer receives the side, the substitution list and the runner TIDs
                // captured before the change is applied.
                Match.Instance.gameMgr.ChangePlayer(fieldType, listData, BaseArry);
            }
            return result;
        }
        #endregion
        #region 하이라이트 인게임 스킵, 턴 종료
        /// <summary>
        /// The skip, turn-end and hold-condition notices send no body of their own here; each
        /// passes its versus-highlight protocol type to a shared in-game sender.
        /// </summary>
        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_SKIPPED()
        {
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_SKIPPED);
        }

        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_TURNEND);
        }
        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION,fieldType);
        }
        #endregion
        #region 하이라이트 경기 종료

        /// <summary>
        /// Reports the finished highlight match from matchDataMgr.gameResult. A null result or
        /// score returns Failed before Packet.Lock, so in that case neither the lock nor the
        /// waiting UI is set.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_MATCH_END()
        {
            GameResult gResult = myClubMgr.versus.matchDataMgr.gameResult;
            if (gResult == null || gResult.gameScore == null) return Result.Failed;
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END);

            // These three header bytes are sent as fixed values and are not taken from the match.
            byte bStadiumType = 0;
            byte bInning = 9;
            byte bPlayMode = 0;

            writer.Serialize(bStadiumType);
            writer.Serialize(bInning);
            writer.Serialize(bPlayMode);
            // The user's side comes from the matchInfo stored by the continue handler, and the
            // same value selects the outcome delta and the team records below.
            writer.Serialize((byte)myClubMgr.versus.highlight.matchInfo.GetUserField());

            // 스코어
            writer.Serialize((Int16)gResult.awayScore);
            writer.Serialize((Int16)gResult.homeScore);
            // 승패 구분
            if (myClubMgr.versus.highlight.matchInfo.GetUserField() == FieldType.Away)
            {
                // The outcome byte is derived from the user's delta score: zero gives 2, positive
                // gives 0 and negative gives 1. For example, an away user with awayDeltaScore -2
                // sends 1.
                writer.Serialize((byte)((0==gResult.awayDeltaScore) ? 2 : (0 < gResult.awayDeltaScore) ? 0 : 1));
            }
            else
            {
                writer.Serialize((byte)((0==gResult.homeDeltaScore) ? 2 : (0 < gResult.homeDeltaScore) ? 0 : 1));
            }
            writer.Serialize(gResult.winPitcherTID);
            writer.Serialize(gResult.losePitcherTID);
            writer.Serialize(gResult.savePitcherTID);


            // Only the user's side of the game has its batter and pitcher records sent.
            TeamRecord teamRecord = (myClubMgr.versus.highlight.matchInfo.GetUserField() == FieldType.Away) ? gResult.awayTeamRecord : gResult.homeTeamRecord;
            
            // 타자 기록 리스트
            int nBatterRecordCount = teamRecord.batterRecords.Count;
            // Batter records are sent with a byte count; each record is its uniqueID followed by
            // every BatterRecord field from index 0 up to Max, each written as Int16.
            writer.Serialize((byte)nBatterRecordCount);
            for (int i = 0; i < nBatterRecordCount; i++)
            {
                writer.Serialize(teamRecord.batterRecords[i].uniqueID);
                for(int j = 0; j < (int)BatterRecord.Type.Max; j++)
                {
                    writer.Serialize((Int16)teamRecord.batterRecords[i].record[j]);
                }
            }

            // 투수 기록 리스트
            int nPitcherRecordCount = teamRecord.pitcherRecords.Count;
            // Pitcher records use the same layout as the batter records above, with the
            // PitcherRecord field range.
            writer.Serialize((byte)nPitcherRecordCount);
            for (int i = 0; i < nPitcherRecordCount; i++)
            {
                writer.Serialize(teamRecord.pitcherRecords[i].uniqueID);
                for (int j = 0; j < (int)PitcherRecord.Type.Max; j++)
                {
                    writer.Serialize((Int16)teamRecord.pitcherRecords[i].record[j]);
                }
            }

            // 유저 플레이 전략 정보
            writer.Serialize((byte)0);
            // The play strategy section is sent as two zero bytes.
            writer.Serialize((byte)0);


            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Reads the match-end rewards into gReward and updates card experience, account
        /// experience, highlight rank and money. After an OK status, a null gReward returns a
        /// client-side missing-reward error without reading any further.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_MATCH_END(PacketRead reader, GameReward gReward)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 승패만 있으면
                if (gReward == null) return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB.ToString(), (UInt16)PROTOCOL_ERROR.RESULT_CLIENT_NOT_FOUND_REWARD_DATA);

                // This byte is the number of card experience entries; NewPlayerExp is called with
                // it before the loop reads that many entries.
                byte bCardExpType = reader.ReadByte();
                gReward.Clear();

                gReward.NewPlayerExp(bCardExpType);
                for (int i = 0; i < bCardExpType; i++)
                {
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    int nCardUniqueID = (int)reader.ReadUInt32();
                    int nAcquiredExp = reader.ReadInt32();

                    // A card that is not in the roster, or that has no myClubInfo, is skipped only
                    // after its ID and experience have been read, so the stream stays aligned.
                    PlayerBase player = myClubMgr.roster.FindCard(nCardUniqueID);
                    if (player == null) continue;
                    if (player.myClubInfo == null) continue;

                    int nAddExp = nAcquiredExp;
                    int nPrevExp = player.myClubInfo.training.exp;

                    // Experience is added first; if the card is then able to train, the displayed
                    // gain is recomputed as maxExp minus the previous experience, floored at 0.
                    // For example, previous 80, max 100 and acquired 50 show a gain of 20.
                    player.myClubInfo.training.AddExp(nAcquiredExp);
                    if (player.myClubInfo.training.isAbleTraining)
                    {
                        // 레벨 당 최대 경험치를 넘어태어 버리면, 정확한 경험치를 서버에서 주지 못하니, 다시 계산함
                        nAddExp = Mathf.Max(0, player.myClubInfo.training.maxExp - nPrevExp);
                    }
                    gReward.AddPlayerExp(player, nAddExp, nPrevExp, 0);
                }
                // Sorting happens once, after every entry has been added.
                gReward.SortPlayerExpByAdd();

                // 획득한 계정 경험치
                long nRemainAccountExp = reader.ReadInt64();
                // The previous account experience must be recorded before the next assignment
                // overwrites it with the server's new value.
                gReward.SetReward(GameReward.Type.EXP_Prev, userInfo.account.accountExp);
                gReward.SetReward(GameReward.Type.EXP_Remain, nRemainAccountExp);
                // 계정 경험치 업데이트
                userInfo.account.accountExp = nRemainAccountExp;

                // 랭킹 점수와 경쟁력 정보
                int nTVlcRank = reader.ReadInt32();
                // The win point is shown as the remaining rank point reward. The rank and win
                // point are stored into curRank only after the reward block below succeeds.
                int nTVlcWinPoint = reader.ReadInt32();
                gReward.SetReward(GameReward.Type.MyClubRankPoint_Remain, nTVlcWinPoint);
                // This power value becomes the mastery reward percentage after the reward block
                // has been read.
                int nVlcPower = reader.ReadInt32();

                // 스태프 경험치 정보
                byte staffTIDCount = reader.ReadByte();
                // Each staff entry is a TID and a UID; the loop moves the reader past
                // staffTIDCount of them before the reward block.
                for (int i = 0; i < staffTIDCount; i++)
                {
                    int staffTid = reader.ReadInt32();
                    int staffUid = reader.ReadInt32();
                }
                
                // If the reward block cannot be read, a calculation-failure result is returned and
                // the rank and money fields after it are not read.
                if (OnRead_E_MATCH_REWARD(reader, ref gReward) == false) return new Result(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_MYCLUB.ToString(), (UInt16)PROTOCOL_ERROR.RESULT_FAILED_REWARD_CALULATER);

                gReward.SetRewardPer(GameReward.Type.MyClubReward_Mastery, nVlcPower);
                gReward.Complete();

                myClubMgr.versus.highlight.curRank.SetRank((byte)VersusType.Highlight, nTVlcRank, nTVlcWinPoint);

                #region 자산 업데이트
                // The three Int64 balances replace the stored Gold, Cash and Mileage amounts.
                long nMoney_Gold = reader.ReadInt64();
                long nMoney_Cash = reader.ReadInt64();
                long nMoney_Mileage = reader.ReadInt64();
                userInfo.SetMoney(MoneyType.Gold, nMoney_Gold);
                userInfo.SetMoney(MoneyType.Cash, nMoney_Cash);
                userInfo.SetMoney(MoneyType.Mileage, nMoney_Mileage);
                #endregion
            }
            gReward.Complete();
            return result;
        }
        #endregion
        #region 라인업 불러오기
        /// <summary>
        /// Requests the lineup of another user, identified by a game index sent as Int32.
        /// </summary>
        static public Result OnSend_R_VERSUS_USER_LINEUP( int nGameIndex )
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP);
            writer.Serialize(nGameIndex);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Builds a UserLineupInfo from the response; it is null unless the result is OK.
        /// </summary>
        static public Result OnRecv_A_VERSUS_USER_LINEUP(PacketRead reader, out UserLineupInfo userLineupInfo)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP);
            WaitingUI.Active(false);

            userLineupInfo = null;

            Result result = new Result(reader);
            if (result.isOK)
            {
                userLineupInfo = new UserLineupInfo();
                userLineupInfo.account = new User.Account();
                //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                //  readInt32가 아닌 readUInt32
                userLineupInfo.account.accountID = (int)reader.ReadUInt32();
                userLineupInfo.account.accountExp = reader.ReadInt64();
                userLineupInfo.teamGroupTID = reader.ReadByte();
                userLineupInfo.account.accountName = reader.ReadString();
                userLineupInfo.emblemTID = reader.ReadInt32();
                userLineupInfo.uniformTID = reader.ReadInt32();
                userLineupInfo.uniformEffTID = reader.ReadInt32();
                userLineupInfo.patchTID = reader.ReadInt32();
                userLineupInfo.patchEffTID = reader.ReadInt32();

                // Both effect rows are looked up once and applied to every card built below; a row
                // that is null is not applied.
                MyClubUniformPatchEffectData uniformEffData = MyClubUniformPatchEffectTBL.GetData(userLineupInfo.uniformEffTID);
                MyClubUniformPatchEffectData patchEffData = MyClubUniformPatchEffectTBL.GetData(userLineupInfo.patchEffTID);


                userLineupInfo.teamRoster = new Roster();

                // 선수 카드 리스트
                byte cardCount = reader.ReadByte();
                // Each card has a fixed layout: unique ID, TID, point, state byte, health byte,
                // one achievement byte per PlayerDetailStat, then three Int32 attribute values.
                // All of these are read even when BuildToInven returns null, so later cards stay
                // aligned.
                for (int i = 0; i < cardCount; i++)
                {
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    int nUniqueID = (int)reader.ReadUInt32();
                    int nTID = reader.ReadInt32();
                    int nPoint = reader.ReadInt32();
                    int nState = (int)reader.ReadByte();
                    int nHealtycondition = (int)reader.ReadByte();
                    PlayerBase player = userLineupInfo.teamRoster.BuildToInven(nUniqueID, nTID);
                    if (player != null)
                    {
                        player.MyClubInfoInit();
                    }

                    // 선수 훈련 성취도
                    for (int j = 0; j < (int)PlayerDetailStat.Max; j++)
                    {
                        byte bAchievement = reader.ReadByte();
                        if (player != null)
                        {
                            player.myClubTrainingStatus.Add((PlayerDetailStat)j, (int)bAchievement);
                        }
                    }
                    for (int j = 0; j < 3 /*(int)메인 속성 종류*/; j++)
                    {
                        int nAbilityValue = reader.ReadInt32();
                        if (player != null)
                        {
                            player.myClubInfo.attribute.Build(j, nAbilityValue);
                        }
                    }
                    // Condition and equipment effects are applied only to cards that were built,
                    // and only after all of that card's bytes have been consumed.
                    if (player == null) continue;
                    // ApplyCondition uses the card's point and state together with
                    // Manage.Utility.dayOfWeek.
                    player.ApplyCondition(nPoint, nState, Manage.Utility.dayOfWeek);

                    if (uniformEffData != null)
                    {
                        MyClub.Utility.AdjustEquip(player, uniformEffData);
                    }
                    if (patchEffData != null)
                    {
                        MyClub.Utility.AdjustEquip(player, patchEffData);
                    }
                }

                // 출전 가능한 선수 리스트
                byte mainCardCount = reader.ReadByte();
                // Each entry moves a card from the inventory into the lineup by unique ID, using
                // the part group byte cast to PlayerPosition and the position byte.
                for (int i = 0; i < mainCardCount; i++)
                {
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    int nUniqueID = (int)reader.ReadUInt32();
                    byte bPartGroup= reader.ReadByte();
                    byte bPosition = reader.ReadByte();

                    userLineupInfo.teamRoster.MoveInvenToLineup(nUniqueID, bPosition, (PlayerPosition)bPartGroup);
                }

                // 배치된 스태프
                byte staffCount = reader.ReadByte();
                // Each staff entry is a type byte, a TID and a grade. Only entries whose type byte
                // is 0 set staffTID and staffGrade, and if several do, the last one wins.
                for (int i = 0; i < staffCount; i++)
                {
                    byte StaffTypeCount = reader.ReadByte();
                    int staffTID = reader.ReadInt32();                      //tid 값
                    byte staffGrade = reader.ReadByte();                    // grade

                    if (StaffTypeCount == 0)
                    {
                        userLineupInfo.staffTID = staffTID;
                        userLineupInfo.staffGrade = staffGrade;
                    }
                }

                // 전적
                byte recordCount = reader.ReadByte();
                // Each record entry is a type byte followed by seven Int32 values. Action and
                // Highlight types fill actionRec and highlightRec; the rank value and any other
                // type are read but not stored.
                for (int i = 0; i < recordCount; i++)
                {
                    byte bType = reader.ReadByte();
                    UserLineupInfo.Record rec = new UserLineupInfo.Record();

                    rec.winCount = reader.ReadInt32();
                    rec.drawCount = reader.ReadInt32();
                    rec.loseCount = reader.ReadInt32();
                    rec.winPoint = reader.ReadInt32();
                    rec.streakCount = reader.ReadInt32();
                    int nRank = reader.ReadInt32();
                    rec.prevRank = reader.ReadInt32();

                    if (bType == (int)MyClub.VersusType.Action)
                        userLineupInfo.actionRec = rec;
                    else if (bType == (int)VersusType.Highlight)
                        userLineupInfo.highlightRec = rec;
                }

                // 투수 기록 리스트
                byte pitcherRecordTypeCount = reader.ReadByte();
                // Each record type here is read only to advance the reader; the values are not
                // stored into userLineupInfo.
                for (int i = 0; i < pitcherRecordTypeCount; i++)
                {
                    byte recordType = reader.ReadByte();
                    for (int j = 0; j < (int)PitcherRecord.Type.Max; j++)
                    {
                        // 레퍼런스한 문서 상에서는 INT16으로 되어있음에도 불구하고 INT32로 보내줘 근데 덤프에서도 그렇게 보냈으니 문서랑 다.. . 땽
                        int nRecord = reader.ReadInt32();
                    }
                }

                // 타자 기록 리스트
                byte batterRecordTypeCount = reader.ReadByte();
                for (int i = 0; i < batterRecordTypeCount; i++)
                {
                    byte recordType = reader.ReadByte();
                    for (int j = 0; j < (int)BatterRecord.Type.Max; j++)
                    {
                        int nRecord = reader.ReadInt32();
                    }
                }
            }

            return result;
        }
        #endregion
        #region 랭킹
        /// <summary>
        /// Requests one page of the team ranking: rankType and btType as bytes, then the page
        /// number as Int32.
        /// </summary>
        static public Result OnSend_R_VERSUS_USER_TOP_RANK( byte rankType, byte btType, int nPage )
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK);
            writer.Serialize(rankType);
            writer.Serialize(btType);
            writer.Serialize(nPage);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Every out value is set before the status is checked, so a failed answer still returns an
        /// empty list with page 1 of 1 and zeroed rank fields.
        /// </summary>
        static public Result OnRecv_A_VERSUS_USER_TOP_RANK(PacketRead reader, out int type, out List<VersusMatchTeam> outLst, out int recordType, out int recordPoint, out int recordRanking, out int curPage, out int maxPage)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK);
            WaitingUI.Active(false);

            type = 0;
            recordType = 0;
            recordPoint = 0;
            recordRanking = 0;
            curPage = 1;
            maxPage = 1;
            outLst = new List<VersusMatchTeam>();

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The header order is record type, versus type, current page, max page, the user's
                // ranking and the user's point.
                recordType = reader.ReadByte();
                byte _type = reader.ReadByte();
                curPage = reader.ReadInt32();
                maxPage = reader.ReadInt32();

                recordRanking = reader.ReadInt32();
                recordPoint = reader.ReadInt32();

                // Each of the byte-counted entries is read as user ID, ranking, team name, team
                // group byte, emblem TID and point; the versus type from the header is used for
                // every entry's rank.
                byte big = reader.ReadByte();
                for (int i = 0; i < big; ++i)
                {
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    int nUserUID = (int)reader.ReadUInt32();
                    int ranking = reader.ReadInt32();
                    string team_name = reader.ReadString();
                    byte nTeamGroupTID = reader.ReadByte();
                    int emblem_tid = reader.ReadInt32();
                    int point = reader.ReadInt32();

                    VersusMatchTeam _mat = new VersusMatchTeam();
                    _mat.userKey = nUserUID;
                    _mat.name = team_name;
                    _mat.emblem = emblem_tid;
                    _mat.teamGroupTID = nTeamGroupTID;
                    _mat.rank.SetRank(_type, ranking, point);
                    outLst.Add(_mat);
                }

                type = _type;
                // The list is sorted by CompareByRank after all entries are added, whatever order
                // the server sent them in.
                outLst.Sort(VersusMatchTeam.CompareByRank);
            }

            return result;
        }

        #endregion
        #region 선수 랭킹
        /// <summary>
        /// Requests one page of the pitcher ranking; type and recordType are narrowed to bytes, and
        /// the page is sent as Int32.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK(int type, int recordType, int page)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK);
            writer.Serialize((byte)type);
            writer.Serialize((byte)recordType);
            writer.Serialize(page);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// data is always returned non-null and is marked as a pitcher ranking. maxCount is read
        /// only to keep the stream aligned.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLAYER_PITCHER_TOP_RANK(PacketRead reader,out VersusTopRank data)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK);
            WaitingUI.Active(false);
            data = new VersusTopRank();
            Result result = new Result(reader);
            if (result.isOK)
            {
                data.versusType = reader.ReadByte();
                data.recordType = reader.ReadByte();
                int maxCount = reader.ReadInt32();
                data.isPitcher = true;

                byte blockCount = reader.ReadByte();
                for (int i = 0; i < blockCount; ++i)
                {
                    VersusTopRankInfo _info = new VersusTopRankInfo();
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    _info.userKey = (int)reader.ReadUInt32();
                    _info.rank = reader.ReadInt32();
                    _info.name = reader.ReadString();
                    _info.cardTID = reader.ReadInt32();
                    _info.teamGroupTID = reader.ReadByte();
                    _info.emblem = reader.ReadInt32();
                    _info.point = reader.ReadInt32();
                    // Build is called once all of the entry's fields are set and before the entry
                    // is added.
                    _info.Build();
                    data.Add(_info);
                }
                data.SortByRank();
            }

            return result;
        }

        /// <summary>
        /// This is the batter counterpart of the pitcher ranking request and uses the same field
        /// layout.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK(int type,int recordType, int page)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK);
            writer.Serialize((byte)type);
            writer.Serialize((byte)recordType);
            writer.Serialize(page);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// This uses the same layout as the pitcher ranking response, but isPitcher is false.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLAYER_BATTER_TOP_RANK(PacketRead reader, out VersusTopRank data)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK);
            WaitingUI.Active(false);

            data = new VersusTopRank();
            Result result = new Result(reader);
            if (result.isOK)
            {
                data.versusType = reader.ReadByte();
                data.recordType = reader.ReadByte();
                int maxCount = reader.ReadInt32();
               data.isPitcher = false;

                byte blockCount = reader.ReadByte();
                for (int i = 0; i < blockCount; ++i)
                {
                    VersusTopRankInfo _info = new VersusTopRankInfo();
                    //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                    //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                    //  readInt32가 아닌 readUInt32
                    _info.userKey = (int)reader.ReadUInt32();
                    _info.rank = reader.ReadInt32();
                    _info.name = reader.ReadString();
                    _info.cardTID = reader.ReadInt32();
                    _info.teamGroupTID = reader.ReadByte();
                    _info.emblem = reader.ReadInt32();
                    _info.point = reader.ReadInt32();
                    _info.Build();
                    data.Add(_info);
                }
                data.SortByRank();
            }

            return result;
        }
        #endregion
        #region 카드 전적
        /// <summary>
        /// Requests a card's versus records: the card unique ID as Int32, then the pitcher flag as
        /// a byte.
        /// </summary>
        static public Result OnSend_R_MYCLUB_CARD_RECORD_VERSUS( int cardUID, int isPitcher )
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS);

            writer.Serialize(cardUID);
            writer.Serialize((byte)isPitcher);

            if (!writer.SendPacketEx()) return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Returns a list that always has two entries: index 0 for Action and index 1 for
        /// Highlight. Any type the server does not send stays as a default DetailMyClubRecord.
        /// </summary>
        static public Result OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(PacketRead reader, out List<DetailMyClubRecord> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS);
            WaitingUI.Active(false);

            lst = new List<DetailMyClubRecord>();
            for(int i=0;i< 2;++i ) lst.Add(new DetailMyClubRecord());

            Result result = new Result(reader);
            if (result.isOK)
            {
                //꼭 uint로 읽어야 한다, 이유는 알려준 덤프는 2018년 2월 6일에 돌림.
                //팀 서버에 db가 다 밀린 상태에서 UniqueID는 uint를 하기 때문에 음수로 id가 나온다는 이슈가 있음.
                //  readInt32가 아닌 readUInt32
                int nCardUID = (int)reader.ReadUInt32();
                // A flag byte of 1 means pitcher and any other value means batter. This choice
                // fixes which record layout is read for every entry below.
                bool isPitcher = reader.ReadByte() == 1 ? true : false;


                byte gameTypeCount = reader.ReadByte();

                for (int i = 0; i < gameTypeCount; ++i)
                {
                    DetailMyClubRecord rec = new DetailMyClubRecord();
                    rec.isVaild = true;
                    rec.isPitcher = isPitcher;

                    rec.gameType = (MyClub.VersusType)reader.ReadByte();

                    if (isPitcher)
                    {
                        for (int j = 0; j < (int)PitcherRecord.Type.Max; ++j)
                        {
                            rec.pitRec.SetRecord((PitcherRecord.Type)j, reader.ReadInt16());
                        }
                    }
                    else
                    {                        
                        for (int j = 0; j < (int)BatterRecord.Type.Max; ++j)
                        {
                            rec.batRec.SetRecord((BatterRecord.Type)j, reader.ReadInt16());
                        }
                    }
                    // An entry with another game type is read but not stored, and a repeated type
                    // overwrites the earlier entry.
                    if (rec.gameType == VersusType.Action) lst[0] = rec;
                    if (rec.gameType == VersusType.Highlight) lst[1] = rec;
                    
                }
            }

            return result;
        }
        #endregion
    }
}
