/*
 * Builds the client's requests and parses the server's answers for the league mode: the end of
 * regular-season and AI matches, season rewards, the home run derby, the all-star game, the
 * post-season and the league end. Each OnSend_R_ method locks its protocol type with Packet, shows
 * WaitingUI, serializes the body and sends it. The matching OnRecv_A_ method unlocks the same
 * type, hides WaitingUI and reads the Result header, and reads the body only when that Result is
 * OK. OnSend_N_ methods send without locking or showing the waiting UI. Successful answers mostly
 * move the static leagueMgr's schedule manager forward with Next and switch the league's match or
 * progress state.
 */
using System;
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Forwards to the shared in-game play type sender under the league protocol type, with the
        /// play type turned into its wire byte by LeagueManager.
        /// </summary>
        public static Result OnSend_N_LEAGUE_INGAME_PLAYTYPE_CHANGE(Match.PlayType playType)
        {
            return OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE.N_LEAGUE_INGAME_PLAYTYPE_CHANGE, LeagueManager.ConvertPlayTypeToByte(playType));
        }
        #region A_LEAGUE_MATCH_RESULT
        /// <summary>
        /// Reports the end of the user's regular-season round and sends the results of every other
        /// match in that round. The round-end check comes before Packet.Lock, so a round that is
        /// not over returns a failure Result with nothing locked and the waiting UI untouched.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_END()
        {
            LeagueSeason.ScheduleManager mgr = leagueMgr.scheduleMgr;
            if (mgr.pennantRace == null ||
                mgr.pennantRace.matchPlaying == null ||
                mgr.pennantRace.matchPlaying.IsRoundEnd() == false)
            {
                UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                return new Result(0, 1001);
            }

            // A false Lock means a request of this type is already waiting for its answer, so the
            // method returns Locked before it shows the UI or builds a packet.
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_END) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            // This is the only request in this group built with AES encryption.
            PacketWriter writer = NetworkManager.Inst.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_END, PACKET_ENCRYPT_TYPE.pET_AES);

            LeagueSeason.MatchPlaying matchPlaying = mgr.pennantRace.matchPlaying;

            // The MVP card is sent only when the MVP record belongs to the user's team. With no
            // MVP, or an MVP from another team, 0 is written.
            int userCardTID = 0;
            if (matchPlaying.mvpRecord != null && matchPlaying.mvpRecord.teamTID == mgr.userTeamTID)
            {
                userCardTID = matchPlaying.mvpRecord.cardTID;
            }
            writer.Serialize(userCardTID);

            int userTeamTID = leagueMgr.userTeamTID;

            // The count byte is one less than the round's matches, which matches the loop skipping
            // the match that involves the user's team. With 5 matches in a round and one of them
            // the user's, 4 entries follow. The cast keeps only the low 8 bits of the count.
            writer.Serialize((byte)(matchPlaying.roundMatches.Count - 1));
            foreach (LeagueSeason.MatchPlay match in matchPlaying.roundMatches)
            {
                // Serialization stops at the first match whose result is not valid. The entries
                // written before it remain in the packet.
                if (match.matchResult.isValid == false)
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    break;
                }
                if (match.matchInfo.awayTeamID == userTeamTID || match.matchInfo.homeTeamID == userTeamTID)
                {
                    continue;
                }
                // Each entry is away team, home team, the two scores narrowed to ushort, then the
                // away and home starter TIDs, all in away-then-home order.
                writer.Serialize(match.matchInfo.awayTeamID);
                writer.Serialize(match.matchInfo.homeTeamID);
                writer.Serialize((ushort)match.matchResult.awayScore);
                writer.Serialize((ushort)match.matchResult.homeScore);
                writer.Serialize(match.matchResult.awayStarterTID);
                writer.Serialize(match.matchResult.homeStarterTID);
            }

            if (writer.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Any answer releases the lock and the waiting UI, even a failed one, so the user can
        /// retry.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_END);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The body is four bytes (round, series number, series type, pennant number), the
                // award type, the pennant-end flag, three Int32 card numbers and an Int64 reward.
                // Every field is read in this order so the reader stays aligned, even where a
                // value is not passed on.
                byte roundNo = reader.ReadByte();
                byte seriesNo = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                byte pennantNo = reader.ReadByte();

                byte awardType = reader.ReadByte();
                byte pennantEnd = reader.ReadByte();

                int hitterCardNo = reader.ReadInt32();
                int pitcherCardNo = reader.ReadInt32();
                int coachCardNo = reader.ReadInt32();

                long reward = reader.ReadInt64();

                var mgr = leagueMgr.scheduleMgr;

                // The schedule moves to the server's series type and round first. After that the
                // award is applied, and any nonzero pennant-end byte counts as the pennant being
                // over. Only then does the match state switch to Result.
                mgr.Next((LeagueSeason.SeriesType)seriesType, roundNo, true);
                mgr.Result(awardType, pennantNo, (pennantEnd > 0 ? true : false));

                leagueMgr.OnMatchState(LeagueSeason.MatchState.Result);
            }

            return result;
        }
        #endregion A_LEAGUE_MATCH_RESULT

        #region A_LEAGUE_MATCH_RESULT_AI
        /// <summary>
        /// Sends the player records gathered from the AI-only matches of the finished round. It is
        /// a notification, so there is no lock and no waiting UI. The league argument goes straight
        /// to GatherAIPlayerRecords.
        /// </summary>
        public static Result OnSend_N_LEAGUE_MATCH_END(int league = 0)
        {
            LeagueSeason.ScheduleManager mgr = leagueMgr.scheduleMgr;
            if (mgr.pennantRace == null ||
                mgr.pennantRace.matchPlaying == null ||
                mgr.pennantRace.matchPlaying.IsRoundEnd() == false)
            {
                UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                return new Result(0, 1001);
            }

            List<BatterRecord> batterList;
            List<PitcherRecord> pitcherList;
            LeagueSeason.MatchPlaying matchPlaying = mgr.pennantRace.matchPlaying;
            // A failed gather is only logged. The method still goes on to the empty-list check and
            // sends whatever records were returned.
            if (matchPlaying.GatherAIPlayerRecords(out batterList, out pitcherList, league) == false)
            {
                UnityEngine.Debug.LogError("[LEAGUE] AI-Match's player record isn't gather!");
            }
            // When both lists are empty, nothing is sent and a failure Result is returned.
            if (batterList.Count == 0 && pitcherList.Count == 0)
            {
                return new Result(0, 1002);
            }

            PacketWriter writer = NetworkManager.Inst.PacketEx(PROTOCOL_TYPE.N_LEAGUE_MATCH_END);

            // Pitchers come before batters. Each list is a count byte followed, for each record,
            // by its uniqueID and 18 stat values read through the record's indexer and narrowed to
            // ushort. Three pitchers give a count of 3 and then three blocks of uniqueID plus 36
            // bytes. A count is exact only up to 255 records.
            writer.Serialize((byte)pitcherList.Count);
            foreach (PitcherRecord record in pitcherList)
            {
                writer.Serialize(record.uniqueID);
                for (int i = 0; i < 18; ++i)
                {
                    writer.Serialize((ushort)record[i]);
                }
            }
            writer.Serialize((byte)batterList.Count);
            foreach (BatterRecord record in batterList)
            {
                writer.Serialize(record.uniqueID);
                for (int i = 0; i < 18; ++i)
                {
                    writer.Serialize((ushort)record[i]);
                }
            }

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }
        #endregion A_LEAGUE_MATCH_RESULT_AI

        #region A_LEAGUE_REWARD
        /// <summary>
        /// The lock result is not checked here, unlike the match-end request.
        /// </summary>
        public static Result OnSend_R_LEAGUE_REWARD()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_REWARD);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_REWARD);

            // rewardType is 0, so the loop body never runs and the whole body is a single zero
            // byte.
            byte rewardType = 0;
            writer.Serialize(rewardType);

            for (int i = 0; i < rewardType; ++i)
            {
                byte type = 0;
                byte grade = 0;
                int tid = 0;
                int count = 0;
                writer.Serialize(type);
                writer.Serialize(grade);
                writer.Serialize(tid);
                writer.Serialize(count);
            }

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// seriesType is set to None before the Result is read, so a caller always gets None when
        /// the answer is not OK.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_REWARD(PacketRead reader, out LeagueSeason.SeriesType seriesType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_REWARD);

            WaitingUI.Active(false);

            seriesType = LeagueSeason.SeriesType.None;

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Layout: a series type byte, seven Int32 values (games, time, old and new money,
                // cash, point, exp) and an Int64 reward. All are read in order to keep the reader
                // aligned.
                seriesType = (LeagueSeason.SeriesType)reader.ReadByte();

                int games = reader.ReadInt32();
                int time = reader.ReadInt32();

                int oldmoney = reader.ReadInt32();
                int money = reader.ReadInt32();

                int cash = reader.ReadInt32();
                int point = reader.ReadInt32();
                int exp = reader.ReadInt32();

                long reward = reader.ReadInt64();

                // The schedule is moved to the first round of the series type the server named.
                // The false flag differs from the match-end answers, which pass true.
                leagueMgr.scheduleMgr.Next(seriesType, 1, false);
            }

            return result;
        }
        #endregion A_LEAGUE_REWARD

        #region HRDERBY
        /// <summary>
        /// Every derby request sends an empty body, and every derby answer only unlocks, hides the
        /// waiting UI and returns the parsed Result without reading a body.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_START()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. The answer handler below reads nothing past the Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_INFO()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body, same lock and waiting UI sequence as the other derby requests.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_START()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. The answer handler only releases the lock and UI.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_CONTINUE()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. Nothing in the answer changes league state.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_INGAME_THROW()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_INGAME_THROW(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. The answer handler reads only the Result header.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_INGAME_HITRESULT()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_INGAME_HITRESULT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body, same pattern as the derby requests above.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_END()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. Its answer handler leaves the schedule as it is.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HRDERBY_END()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HRDERBY_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }
        #endregion HRDERBY

        #region ALLSTAR
        /// <summary>
        /// The all-star requests follow the derby pattern: an empty body, and an answer that
        /// changes nothing beyond the lock, the waiting UI and the returned Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_ALLSTAR_START()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_ALLSTAR_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. The answer handler reads only the Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_ALLSTAR_END()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_ALLSTAR_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Empty body. The answer handler reads only the Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_ALLSTAR_SKIP()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_ALLSTAR_SKIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }
        #endregion ALLSTAR

        #region POST SEASON
        /// <summary>
        /// Empty body. All the post-season state arrives in the answer.
        /// </summary>
        public static Result OnSend_R_LEAGUE_POSTSEASON_INFO()
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO);

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Rebuilds the client's post-season from the server. It takes team seeds and rankings,
        /// then builds the bracket, then replays the finished matches into it and opens each
        /// following series as its predecessor ends.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                var mgr = leagueMgr.scheduleMgr;
                var postSeason = mgr.postSeason;
                // An invalid schedule or post-season only logs and pauses the editor through
                // Debug.Break. Parsing continues either way.
                if (mgr.isValid == false || mgr.postSeason.isValid == false)
                {
                    UnityEngine.Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                    UnityEngine.Debug.Break();
                }

                byte roundNumber = reader.ReadByte();
                byte seriesNumber = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                byte teamSeedCount = reader.ReadByte();
                for (int i = 0; i < teamSeedCount; ++i)
                {
                    int teamTID = reader.ReadInt32();
                    byte ranking = reader.ReadByte();
                    byte seedNo = reader.ReadByte();

                    LeagueSeason.Team team = mgr.teamMgr.FindTeam(teamTID);
                    if (team != null && team.rankInfo != null)
                    {
                        // A ranking mismatch is logged, but the server's ranking and seed are
                        // still applied, so the server's values win.
                        if (team.rankInfo.ranking != ranking)
                        {
                            UnityEngine.Debug.LogErrorFormat("[LEAGUE] team({0}) ranking({1} != {2}) error!", teamTID, ranking, team.rankInfo.ranking);
                        }
                        team.SetSeedNo(seedNo);
                        team.rankInfo.ApplyTeamRanking(ranking);
                    }
                    else
                    {
                        // A team TID the team manager does not know is logged and paused on. Its
                        // seed and ranking are skipped, and the loop goes on to the next team.
                        UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                        UnityEngine.Debug.Break();
                    }
                }
                byte allRoundTeamCount = reader.ReadByte();
                for (int i = 0; i < allRoundTeamCount; ++i)
                {
                    // Each series status entry is eight bytes. They are read in order so that the
                    // match list after them starts at the right position.
                    byte tmp_seriesNumber = reader.ReadByte();
                    byte tmp_seriesType = reader.ReadByte();
                    byte tmp_roundNumber = reader.ReadByte();

                    byte home_currentWin = reader.ReadByte();
                    byte away_currentWin = reader.ReadByte();

                    byte home_toWin = reader.ReadByte();
                    byte away_toWin = reader.ReadByte();

                    byte tmp_seriesState = reader.ReadByte();
                }
                byte matchInfoCount = reader.ReadByte();
                List<LeagueSeason.MatchInfoEx> matchList = new List<LeagueSeason.MatchInfoEx>(matchInfoCount);
                for (int i = 0; i < matchInfoCount; ++i)
                {
                    LeagueSeason.MatchInfoEx m = new LeagueSeason.MatchInfoEx();
                    // Each match entry is 20 bytes: series type, round, home and away team IDs,
                    // two Int16 scores and two pitcher IDs. The wire order is home before away,
                    // while the lookups below take away first.
                    m.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                    m.roundNumber = reader.ReadByte();
                    m.homeTeamID = reader.ReadInt32();
                    m.awayTeamID = reader.ReadInt32();
                    m.homeTeamScore = reader.ReadInt16();
                    m.awayTeamScore = reader.ReadInt16();
                    m.homePitcherID = reader.ReadInt32();
                    m.awayPitcherID = reader.ReadInt32();
                    matchList.Add(m);
                }

                // The bracket is applied after the seeds and rankings are written to the teams and
                // before any result is replayed. A failure is only logged and paused on.
                if (mgr.ApplyPostSeason() == false)
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    UnityEngine.Debug.Break();
                }

                foreach (var m in matchList)
                {
                    // A match whose series cannot be found is skipped without a log. A missing
                    // round match inside a found series is logged, and the series is still
                    // refreshed.
                    var series = postSeason.FindScheduleByMatchTeam(m.seriesType, m.awayTeamID, m.homeTeamID);
                    if (series != null)
                    {
                        UnityEngine.Debug.LogFormat("[LEAGUE] ROUND({0}) [[AWAY.{1}] ({3}) vs ({4}) [{2}.HOME]] - {5}", m.roundNumber, m.awayTeamID, m.homeTeamID, m.awayTeamScore.ToString("00"), m.homeTeamScore.ToString("00"), m.seriesType.ToString());

                        var match = series.FindRoundMatch(m.roundNumber, m.awayTeamID, m.homeTeamID);
                        if (match != null)
                        {
                            match.Result(m.awayTeamScore, m.homeTeamScore);
                            match.ResultEx(m.awayPitcherID, m.homePitcherID);
                        }
                        else
                        {
                            UnityEngine.Debug.LogErrorFormat("[SEASON] {3} round({0}) match({1} vs {2}) find is faild!", m.roundNumber, m.awayTeamID, m.homeTeamID, m.seriesType.ToString());
                        }
                        series.RefreshSeries(mgr);

                        // The next series type opens only when this series has ended and the
                        // post-season reports the whole series type as ended. The next type is
                        // taken as the current enum value plus one.
                        if (series.isSeriesEnding && postSeason.IsSeriesEnding(m.seriesType))
                        {
                            if (postSeason.ApplyNextSeries(mgr, (LeagueSeason.SeriesType)((int)m.seriesType + 1)) == false)
                            {
                                UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                                UnityEngine.Debug.Break();
                            }
                        }
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Sends the client-simulated results of a finished post-season series type, starting at
        /// the given round number. The validity check only logs. A series type that has not ended,
        /// or a gather that fails, returns a failure Result before anything is locked.
        /// </summary>
        public static Result OnSend_R_LEAGUE_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber)
        {
            var mgr = leagueMgr.scheduleMgr;
            if (mgr.isValid == false || mgr.postSeason.isValid == false)
            {
                UnityEngine.Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                UnityEngine.Debug.Break();
            }
            if (mgr.postSeason.IsSeriesEnding(seriesType) == false)
            {
                UnityEngine.Debug.LogErrorFormat("[SEASON] {0} isn't ending!", mgr.seriesType);
                UnityEngine.Debug.Break();
                return new Result(0, 1001);
            }

            List<LeagueSeason.MatchInfo> matches = new List<LeagueSeason.MatchInfo>();
            if (mgr.postSeason.GatherResultMatches(seriesType, sendStartRoundNumber, ref matches) == false)
            {
                UnityEngine.Debug.LogErrorFormat("[LEAGUE] {0} match.result isn't exists!", mgr.seriesType);
                UnityEngine.Debug.Break();
                return new Result(0, 1002);
            }

            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION);

            // The count byte is written before the loop. The loop stops at the first match not
            // marked ended, so fewer entries than counted can follow. Each entry is round byte,
            // home and away team IDs, ushort scores and home and away pitcher UIDs.
            writer.Serialize((byte)matches.Count);
            foreach (var match in matches)
            {
                if (match.isMatchEnd == false)
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    break;
                }

                writer.Serialize((byte)match.roundNumber);
                writer.Serialize(match.homeTeamID);
                writer.Serialize(match.awayTeamID);
                writer.Serialize((ushort)match.homeTeamScore);
                writer.Serialize((ushort)match.awayTeamScore);
                writer.Serialize(match.homePitcherUID);
                writer.Serialize(match.awayPitcherUID);
            }

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The answer is a round number and a list of matches. Each match entry is 21 bytes, and
        /// all of them are read so the reader is fully consumed. Only the round number decides what
        /// happens next.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_SIMULATION(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                var mgr = leagueMgr.scheduleMgr;
                LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.None;

                byte roundNumber = reader.ReadByte();

                int matchCount = reader.ReadByte();
                for (int i = 0; i < matchCount; ++i)
                {
                    int matchRoundNumber = reader.ReadByte();
                    int homeTeamID = reader.ReadInt32();
                    int awayTeamID = reader.ReadInt32();
                    int homeTeamScore = reader.ReadInt16();
                    int awayTeamScore = reader.ReadInt16();
                    int homePitcherUID = reader.ReadInt32();
                    int awayPitcherUID = reader.ReadInt32();
                }

                // The finished series type is one below the round number. A round byte of 3 gives
                // series type 2, which is checked as enabled and ended. It then steps up to 3, and
                // the schedule moves to round 1 of series type 3.
                seriesType = (LeagueSeason.SeriesType)(roundNumber - 1);

                if (mgr.postSeason.isValid == false ||
                    mgr.postSeason.IsSeriesEnable(seriesType) == false ||
                    mgr.postSeason.IsSeriesEnding(seriesType) == false)
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    UnityEngine.Debug.Break();
                }

                // At or past PostSeason_Sentinel the type is not increased, so Next receives the
                // checked type unchanged.
                if ((int)seriesType < (int)LeagueSeason.SeriesType.PostSeason_Sentinel)
                {
                    seriesType = (LeagueSeason.SeriesType)((int)seriesType + 1);
                }

                mgr.Next(seriesType, 1, false);
            }

            return result;
        }


        /// <summary>
        /// The wire order is play type, uniform, item, home team and then away team. This differs
        /// from the parameter order, where away comes before home.
        /// </summary>
        public static Result OnSend_R_LEAGUE_POSTSEASON_MATCH_START(byte playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START);

            writer.Serialize(playType);
            writer.Serialize(uniformTID);
            writer.Serialize(itemUID);
            writer.Serialize(homeTeamTID);
            writer.Serialize(awayTeamTID);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Builds the match data for a post-season game from the server's answer. Some failures
        /// found here return a failure Result even though the server answered OK.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                var mgr = leagueMgr.scheduleMgr;
                var teamMgr = leagueMgr.teamMgr;

                Match.DataManager matchMgr = mgr.matchDataMgr;
                Match.DataLoader loader = new Match.DataLoader();
                Match.GameLoader gameLoader = new Match.GameLoader();

                // Header: play type byte, field type byte, weather and time TIDs, temperature
                // byte, an Int32 seed, item UID and count, away and home team TIDs, and the two
                // uniform TIDs as single bytes.
                byte gPlayType = reader.ReadByte();
                Match.PlayType playType = LeagueManager.ConvertByteToPlayType(gPlayType);
                FieldType fieldType = (FieldType)reader.ReadByte();
                int weatherTID = reader.ReadInt32();
                int timeTID = reader.ReadInt32();
                byte temperature = reader.ReadByte();

                int seedNo = reader.ReadInt32();

                int tmp_itemUID = reader.ReadInt32();
                int tmp_itemCount = reader.ReadInt32();

                int awayTID = reader.ReadInt32();
                int homeTID = reader.ReadInt32();
                int awayUniformTID = reader.ReadByte();
                int homeUniformTID = reader.ReadByte();

                // The same play type is applied as both the starting and the current play type,
                // with PlayStyle.All.
                mgr.ApplyPlayType(playType, playType, Match.PlayStyle.All);

                ItemBase item;
                // An item UID above 0 uses one of that item. If the item is missing, or the
                // remaining count after use differs from the server's count, a failure Result is
                // returned and no match data is built.
                if (tmp_itemUID > 0)
                {
                    item = itemMgr.UseItem(tmp_itemUID, 1);
                    if (item == null)
                    {
                        return new Result(0, 1001);
                    }
                    if (item.itemCount != tmp_itemCount)
                    {
                        return new Result(0, 1002);
                    }
                }

                loader.gameNo = mgr.GetMatchNo();
                loader.weatherTID = weatherTID;
                loader.timeTID = timeTID;
                loader.temperature = temperature;
                loader.playStyle = mgr.playStyle;
                loader.passInning = mgr.passInning;
                // The stadium is taken from the home team's TID.
                loader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTID);

                loader.isWithDH = true;
                loader.isAllStar = false;

                // The inning range comes from the play type setting row for the schedule's
                // playInning. With no row, the game runs from inning 1 to 12.
                var playInningTable = PlayTypeSettingTBL.GetData(mgr.playInning);
                loader.startInning = (playInningTable == null ? 1 : playInningTable.startInning);
                loader.endInning = (playInningTable == null ? 12 : playInningTable.endInning);

                // The away side's flag is true when the field type is 0, and the home side's when
                // it is FieldType.Home. Both sides get the same seed number.
                if (OnRead_LEAGUE_MATCH_TEAM(ref loader.awayTeamData, awayTID, (byte)awayUniformTID, (fieldType == 0 ? true : false), seedNo) == false)
                {
                    return new Result(0, 1001);
                }

                if (OnRead_LEAGUE_MATCH_TEAM(ref loader.homeTeamData, homeTID, (byte)homeUniformTID, (fieldType == FieldType.Home ? true : false), seedNo) == false)
                {
                    return new Result(0, 1002);
                }

                // Player lists are read away first, then home, which is the order the server
                // writes them.
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out loader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out loader.homeTeamData.players);

                gameLoader.playTypeBegin = playType;
                gameLoader.playType = playType;
                gameLoader.playInning = loader.startInning;

                // Match data must be applied before the game loader. A failure returns a failure
                // Result, and the game loader is not applied.
                if (loader.ApplyMatchData(matchMgr) == false)
                {
                    return new Result(0, 1004);
                }

                matchMgr.ApplyGameLoader(gameLoader);

                // Player records are built for both sides only when the game is not a quick play.
                // A build failure is logged and paused on, and the method still returns the
                // server's Result.
                if (matchMgr.isQuickPlay == false)
                {
                    if (League.Utility.BuildLeaguePlayerRecords(matchMgr, FieldType.Away) == false ||
                        League.Utility.BuildLeaguePlayerRecords(matchMgr, FieldType.Home) == false)
                    {
                        UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                        UnityEngine.Debug.Break();
                    }
                }
            }

            return result;
        }

        public static Result OnSend_R_LEAGUE_POSTSEASON_MATCH_END()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END);

            // The body is a single zero byte.
            writer.Serialize((byte)0);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_POSTSEASON_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Of the four bytes read, the second is passed to Next as the series type and the
                // fourth as its round, and the third goes to Result. After that the match state
                // switches to Result.
                byte roundNo = reader.ReadByte();
                byte seriesNo = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                byte pennantNo = reader.ReadByte();

                var mgr = leagueMgr.scheduleMgr;
                mgr.Next((LeagueSeason.SeriesType)seriesNo, pennantNo, true);
                mgr.Result((int)seriesType);

                leagueMgr.OnMatchState(LeagueSeason.MatchState.Result);
            }

            return result;
        }

        public static Result OnSend_R_LEAGUE_POSTSEASON_REWARD()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The body is a series type byte and the old and new money as Int32 values.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_REWARD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD);

            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                byte seriesType = reader.ReadByte();
                int oldMoney = reader.ReadInt32();
                int newMoney = reader.ReadInt32();

                // The progress state switches to Result before the schedule moves to round 0 of
                // the series type the server named.
                leagueMgr.OnState(LeagueSeason.ProgressState.Result);
                leagueMgr.scheduleMgr.Next((LeagueSeason.SeriesType)seriesType, 0, false);
            }

            return result;
        }
        #endregion POST SEASON

        #region LEAGUE END
        public static Result OnSend_R_LEAGUE_END()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_END) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_END);

            return (writer.SendPacketEx() == false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// endData stays null unless the server answers OK. On OK it carries the series type and
        /// league level, and the league's progress state becomes End.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_END(PacketRead reader, out LeagueEndData endData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_END);

            WaitingUI.Active(false);

            endData = null;

            Result result = new Result(reader);
            if (result.isOK)
            {
                endData = new LeagueEndData();

                endData.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                endData.leagueLevel = reader.ReadByte();

                leagueMgr.OnState(LeagueSeason.ProgressState.End);
            }

            return result;
        }
        #endregion LEAGUE END
    }
}
