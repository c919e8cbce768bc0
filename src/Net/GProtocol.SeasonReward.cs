/*
 * Handles the regular-season match end, an upload of AI match player records, the season reward
 * with award players, the post-season info sync and the post-season simulation upload and its
 * reply. It follows the same pattern as the other handlers: the send locks and shows WaitingUI,
 * the receive unlocks, hides it and reads only on an OK Result. The post-season info reply sets
 * seeds and rankings, applies the post-season schedule, then writes each reported match into its
 * series. When a series ends there, the next one is set up. The simulation send validates local
 * state and packs finished matches; its reply advances the schedule to the following series.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
    using System;

    public static partial class GProtocol
    {
        #region MatchEx
        /// <summary>
        /// This mirrors the post-season end handler, but its header has eight bytes and the account
        /// exp follows the reward block.
        /// </summary>
        public static Result OnRecv_A_SEASON_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_END);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Header order: round, game count, game number, league level, series, away score,
                // home score, winner ID.
                byte postSeasonRoundNumber = reader.ReadByte();
                byte pennantGameCount = reader.ReadByte();
                byte pennantGameNumber = reader.ReadByte();
                byte pennantLeagueLevel = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                byte awayTeamScore = reader.ReadByte();
                byte homeTeamScore = reader.ReadByte();
                byte winTeamID = reader.ReadByte();

                seasonMgr.SetGameCount(pennantGameCount, pennantGameNumber);

                var reward = new Match.GameReward();

                if (OnRead_E_MATCH_REWARD(reader, ref reward) == false)
                { return new Result(PROTOCOL_TYPE.A_SEASON_MATCH_END.ToString(), RESULT.INVALID_CONDITION); }

                // The remaining account exp is read only after OnRead_E_MATCH_REWARD has consumed
                // the reward block.
                long remainAccExp = reader.ReadInt64();

                reward.SetReward(Match.GameReward.Type.EXP_Prev, userInfo.account.accountExp);
                reward.SetReward(Match.GameReward.Type.EXP_Remain, remainAccExp);
                userInfo.account.accountExp = remainAccExp;

                byte userPlayerExpCount = reader.ReadByte();

                // As in the post-season handler, the list is sized from the server count and then
                // seeded with every lineup and storage player at 0 added exp.
                reward.NewPlayerExp(userPlayerExpCount);

                var defList = myClubMgr.roster.GetPlayers(RosterType.Lineup);
                int index;
                for (index = 0; index < defList.Count; index++)
                {
                    reward.AddPlayerExp(defList[index], 0, defList[index].myClubInfo.training.exp);
                }
                defList.Sort(Manage.Utility.CompareByPosition);

                defList = myClubMgr.roster.GetPlayers(RosterType.Storage);
                for (index = 0; index < defList.Count; index++)
                {
                    reward.AddPlayerExp(defList[index], 0, defList[index].myClubInfo.training.exp);
                }

                // Each entry is uid, exp, stamina and fatigue. All four are read even for an
                // unknown uid, so later entries stay aligned.
                for (int i = 0; i < userPlayerExpCount; ++i)
                {
                    int uid = reader.ReadInt32();
                    int expAdd = reader.ReadInt32();
                    byte playerStamina = reader.ReadByte();
                    byte playerFatigue = reader.ReadByte();

                    var player = myClubMgr.roster.FindCard(uid);
                    if ((player != null) && (player.myClubInfo != null))
                    {
                        var totalExp = expAdd;
                        var prevExp = player.myClubInfo.training.exp;

                        player.myClubInfo.training.AddExp(expAdd);
                        player.useStamina = playerStamina;
                        player.fatigue = playerFatigue;

                        // If the player can train, the shown gain is capped to reach maxExp from
                        // the previous exp and floored at 0. For example, prev 90, max 100 and
                        // server 30 show 10.
                        if (player.myClubInfo.training.isAbleTraining)
                            totalExp = Mathf.Max(0, player.myClubInfo.training.maxExp - prevExp);

                        foreach (var expData in reward.addExpList)
                        {
                            if (expData.uID == uid)
                            {
                                expData.addExp = totalExp;
                                expData.totalExp = player.myClubInfo.training.exp;
                                Debug.LogFormat("[MATCH_REUSLT_EXP] '{0}{1} ({6}) :: Prev Exp = {2}, Max Exp = {3}, Server Add Exp = {4}, Adjust Add Exp = {5}, CurrExp = {7}",
                                    player.year % 100, player.name, prevExp, player.myClubInfo.training.maxExp, expAdd, totalExp, player.myClubInfo.training.isAbleTraining ? "훈련가능" : "불가능",
                                    player.myClubInfo.training.exp);
                                break;
                            }
                        }
                    }
                }
                // Sorting runs after all adjusted gains are in place.
                reward.SortPlayerExpByAdd();

                var scheduleMgr = seasonMgr.scheduleMgr;

                scheduleMgr.Next((LeagueSeason.SeriesType)seriesType, postSeasonRoundNumber, true);
                // Scores are passed home first. The win flag is true only when winTeamID is above
                // zero.
                scheduleMgr.Result(homeTeamScore, awayTeamScore, (winTeamID <= 0) ? false : true);

                seasonMgr.OnMatchState(LeagueSeason.MatchState.Result);
                {
                    // If there is no user match play, the match data is left unchanged, but the
                    // reward is still completed.
                    var matchPlay = scheduleMgr.GetUserMatchPlay();
                    if (null != matchPlay)
                    {
                        scheduleMgr.matchDataMgr.Destroy();
                        matchPlay.matchResult.CopyTo(scheduleMgr.matchDataMgr.gameResult);
                        scheduleMgr.matchDataMgr.OnMatchReward(reward);
                        scheduleMgr.matchDataMgr.teamMgr.AddTeam(matchPlay.awayTeam);
                        scheduleMgr.matchDataMgr.teamMgr.AddTeam(matchPlay.homeTeam);
                    }
                    reward.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// This notification sends without a lock or WaitingUI. It requires a current pennant-race
        /// match whose round has ended; otherwise it logs and returns INVALID_CONDITION without
        /// sending.
        /// </summary>
        public static Result OnSend_N_SEASON_MATCH_END(int league = 0)
        {
            LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
            if ((null == scheduleMgr.pennantRace) || (null == scheduleMgr.pennantRace.matchPlaying) || (false == scheduleMgr.pennantRace.matchPlaying.IsRoundEnd()))
            {
                Debug.LogError("!!!--ERROR--!!!");

                return new Result(0, RESULT.INVALID_CONDITION);
            }

            List<BatterRecord> batRecs;
            List<PitcherRecord> pitRecs;

            var matchPlaying = scheduleMgr.pennantRace.matchPlaying;
            if (false == matchPlaying.GatherAIPlayerRecords(out batRecs, out pitRecs, league))
            { Debug.LogError("[LEAGUE] AI-Match's player record isn't gather!"); }

            // If no pitcher or batter records were gathered, nothing is sent and INVALID_PARAM is
            // returned.
            if (0 == (batRecs.Count + pitRecs.Count))
            { return new Result(0, RESULT.INVALID_PARAM); }

            var packet = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE.N_SEASON_MATCH_END, PACKET_ENCRYPT_TYPE.pET_NONE);

			// Pitchers go first, then batters. Each block is a count byte followed by, for each
			// record, its uniqueID and 18 indexed stats cast to ushort. A stat of 70000 wraps to
			// 4464.
			packet.Serialize((byte)pitRecs.Count);
			foreach (var rec in pitRecs)
			{
				packet.Serialize((rec.uniqueID));
				for (int i = 0; i < 18; ++i) { packet.Serialize((ushort)rec[i]); }
			}

			packet.Serialize((byte)batRecs.Count);
			foreach (var rec in batRecs)
			{
				packet.Serialize((rec.uniqueID));
				for (int i = 0; i < 18; ++i) { packet.Serialize((ushort)rec[i]); }
			}

			return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
		}

		/// <summary>
		/// Award players are refreshed and gathered with argument 1 before serialization. A refresh
		/// failure logs and pauses the editor but does not stop the send.
		/// </summary>
		public static Result OnSend_R_SEASON_REWARD()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_REWARD))
            { return Result.Locked; }

            Packet.Lock(PROTOCOL_TYPE.R_SEASON_REWARD);
            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (false == seasonMgr.scheduleMgr.RefreshAwardPlayers(true))
            {
                Debug.LogError("!!!--ERROR--!!!");
                Debug.Break();
            }

            List<LeagueSeason.PlayerAwardInfo> awardPlayers = null;
            if (false == seasonMgr.scheduleMgr.playerAwardMgr.GatherAwardPlayers(out awardPlayers, 1))
            { Debug.LogError("[SEASON] award player(s) isn't exists!"); }

            // Each award entry is type byte, ranking byte, card TID and team TID, after a one-byte
            // count.
            packet.Serialize((byte)awardPlayers.Count);
            foreach (var data in awardPlayers)
            {
                packet.Serialize((byte)data.type);
                packet.Serialize((byte)data.ranking);
                packet.Serialize(data.cardTID);
                packet.Serialize(data.teamTID);
            }

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_REWARD(PacketRead reader, out LeagueSeason.SeriesType seriesType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_REWARD);
            WaitingUI.Active(false);

            // seriesType stays None unless the reply is OK.
            seriesType = LeagueSeason.SeriesType.None;

            Result result = new Result(reader);
            if (result.isOK)
            {
                seriesType = (LeagueSeason.SeriesType)reader.ReadByte();

                // The schedule advances to the series named in the reply, starting at round 1.
                seasonMgr.scheduleMgr.Next(seriesType, 1, false);
            }

            return result;
        }
        #endregion

        #region MatchEx_Ext_PostSeason
        public static Result OnSend_R_SEASON_POSTSEASON_INFO()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO);
            WaitingUI.Active(true);

            // This request carries no payload.
            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_POSTSEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO);
            WaitingUI.Active(false);

            var result = new Result(reader);
            if (result.isOK)
            {
                var leagueManager = seasonMgr.scheduleMgr;
                var postSeason = leagueManager.postSeason;
				// An invalid league or post-season only logs and pauses the editor; parsing
				// continues anyway.
				if ((leagueManager.isValid == false || leagueManager.postSeason.isValid == false))
				{
					Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
					Debug.Break();
				}

				// The three pennant bytes are read here to reach the team list that follows.
				byte pennantLeagueLevel = reader.ReadByte();
                byte pennantGameCount = reader.ReadByte();
                byte pennantGameNumber = reader.ReadByte();

                // Each team entry is TID, ranking and seed. A ranking that differs from the local
                // one is logged, then the server's ranking is applied after the seed is set. An
                // unknown team logs and pauses.
                byte teamCount = reader.ReadByte();
                for (int i = 0; i < teamCount; ++i)
                {
                    int tid = reader.ReadInt32();
                    byte ranking = reader.ReadByte();
                    byte seedNo = reader.ReadByte();

                    var team = leagueManager.teamMgr.FindTeam(tid);
                    if ((null != team) && (null != team.rankInfo))
                    {
                        if (team.rankInfo.ranking != ranking)
                        { Debug.LogErrorFormat("[LEAGUE] team({0}) ranking({1} != {2}) error!", tid, ranking, team.rankInfo.ranking); }

						team.SetSeedNo(seedNo);
                        team.rankInfo.ApplyTeamRanking(ranking, 0f);
                    }
                    else { Debug.LogError("!!!--ERROR--!!!"); Debug.Break(); }
                }

                // Each stat entry is eight single-byte fields. Reading them all moves the reader
                // to the post-season match count.
                byte pennantStatCount = reader.ReadByte();
                for (int i = 0; i < pennantStatCount; ++i)
                {
                    byte statType = reader.ReadByte();
                    byte team_1 = reader.ReadByte();
                    byte team_1_Score = reader.ReadByte();
                    byte team_2 = reader.ReadByte();
                    byte team_2_Score = reader.ReadByte();
                    byte rank = reader.ReadByte();
                    byte team_tid = reader.ReadByte();
                    byte value = reader.ReadByte();
                }

                byte postSeasonCount = reader.ReadByte();
                // Match results are collected first and applied only after ApplyPostSeason, so the
                // post-season schedule exists before results are written into it.
                List<LeagueSeason.MatchInfoEx> matchResults = new List<LeagueSeason.MatchInfoEx>(postSeasonCount);
                for (int i = 0; i < postSeasonCount; ++i)
                {
                    var matchResult = new LeagueSeason.MatchInfoEx();

                    matchResult.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                    matchResult.roundNumber = reader.ReadByte();
                    matchResult.homeTeamID = reader.ReadInt32();
                    matchResult.awayTeamID = reader.ReadInt32();
                    matchResult.homeTeamScore = reader.ReadInt16();
                    matchResult.awayTeamScore = reader.ReadInt16();
                    matchResult.homePitcherID = reader.ReadInt32();
                    matchResult.awayPitcherID = reader.ReadInt32();

                    matchResults.Add(matchResult);
                }

				if (false == leagueManager.ApplyPostSeason())
				{
					Debug.LogError("!!!--ERROR--!!!");
					Debug.Break();
				}

				foreach (var result_post in matchResults)
                {
                    // A match is located by series plus away and home IDs. A match with no
                    // schedule is skipped without logging.
                    var pennantResult = postSeason.FindScheduleByMatchTeam(result_post.seriesType, result_post.awayTeamID, result_post.homeTeamID);
                    if (null != pennantResult)
                    {
                        Debug.LogFormat("[LEAGUE] ROUND({0}) [[AWAY.{1}] ({3}) vs ({4}) [{2}.HOME]] - {5}",
                            result_post.roundNumber, result_post.awayTeamID, result_post.homeTeamID,
                            result_post.awayTeamScore.ToString("00"), result_post.homeTeamScore.ToString("00"), result_post.seriesType.ToString());

                        // Within the schedule, the round and team IDs pick the match. Scores and
                        // pitchers are written only if that match is found.
                        var matchInfo = pennantResult.FindRoundMatch(result_post.roundNumber, result_post.awayTeamID, result_post.homeTeamID);
                        if (null != matchInfo)
                        {
                            matchInfo.Result(result_post.awayTeamScore, result_post.homeTeamScore);
                            matchInfo.ResultEx(result_post.awayPitcherID, result_post.homePitcherID);
                        }
                        else
                        {
                            Debug.LogErrorFormat("[SEASON] {3} round({0}) match({1} vs {2}) find is faild!",
                                result_post.roundNumber, result_post.awayTeamID, result_post.homeTeamID, result_post.seriesType.ToString());
                        }

                        // The series is refreshed after each match. When both this schedule and
                        // the post-season report the series as ending, the next series (enum value
                        // plus one) is applied.
                        pennantResult.RefreshSeries(leagueManager);

                        if ((true == pennantResult.isSeriesEnding) && (true == postSeason.IsSeriesEnding(result_post.seriesType)))
                        {
                            if (false == postSeason.ApplyNextSeries(leagueManager, result_post.seriesType + 1))
                            {
                                Debug.LogError("!!!--ERROR--!!!");
                                Debug.Break();
                            }
                        }
                    }
                }
            }

            return result;
        }

		/// <summary>
		/// Validation happens before locking. If the series is not ending or no results are
		/// gathered from sendStartRoundNumber on, the method returns without taking the lock or
		/// showing WaitingUI.
		/// </summary>
		public static Result OnSend_R_SEASON_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber)
		{
			var leagueManager = seasonMgr.scheduleMgr;
			if (leagueManager.isValid == false || leagueManager.postSeason.isValid == false)
            {
                Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                Debug.Break();
            }

			if (false == leagueManager.postSeason.IsSeriesEnding(seriesType))
			{
				Debug.LogErrorFormat("[SEASON] {0} isn't ending!", leagueManager.seriesType);
				Debug.Break();

				return new Result(0, RESULT.INVALID_CONDITION);
			}

			var sendMatchResults = new List<LeagueSeason.MatchInfo>();
			if (false == leagueManager.postSeason.GatherResultMatches(seriesType, sendStartRoundNumber, ref sendMatchResults))
			{
				Debug.LogErrorFormat("[LEAGUE] {0} match.result isn't exists!", leagueManager.seriesType);
				Debug.Break();

				return new Result(0, RESULT.INVALID_PARAM);
			}

			if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION))
			{ return Result.Locked; }

            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION, PACKET_ENCRYPT_TYPE.pET_NONE);

			// The payload is a count byte, then for each match its round byte, home and away IDs,
			// scores as ushort, and home and away pitcher UIDs.
			packet.Serialize((byte)sendMatchResults.Count);
			foreach (var match in sendMatchResults)
			{
				if (match.isMatchEnd == false)
				{
					Debug.LogError("!!!--ERROR--!!!");
					break;
				}

				packet.Serialize((byte)match.roundNumber);
				packet.Serialize(match.homeTeamID);
				packet.Serialize(match.awayTeamID);
				packet.Serialize((ushort)match.homeTeamScore);
				packet.Serialize((ushort)match.awayTeamScore);
				packet.Serialize(match.homePitcherUID);
				packet.Serialize(match.awayPitcherUID);
			}

			return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
		}

		public static Result OnRecv_A_SEASON_POSTSEASON_SIMULATION(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION);
			WaitingUI.Active(false);

            var result = new Result(reader);
            if (result.isOK)
            {
				var leagueManager = seasonMgr.scheduleMgr;

				var seriesType = LeagueSeason.SeriesType.None;
				// The series byte is read first, then every match entry is consumed so the reader
				// reaches the end of the payload.
				var seriesBackup = reader.ReadByte();

				int matchResultCount = reader.ReadByte();
				for (int i = 0; i < matchResultCount; ++i)
				{
					int nextRoundNumber = reader.ReadByte();
					int homeTeamID = reader.ReadInt32();
					int awayTeamID = reader.ReadInt32();
					int homeScore = reader.ReadInt16();
					int awayScore = reader.ReadInt16();
					int homePitcherID = reader.ReadInt32();
					int awayPitcherID = reader.ReadInt32();
				}

				// The reply's series byte minus one is the series that is checked for being
				// enabled and ending. For example, byte 4 checks series 3, and the code below then
				// advances to series 4 at round 1.
				seriesType = (LeagueSeason.SeriesType)(seriesBackup - 1);

				if ((leagueManager.postSeason.isValid == false || leagueManager.postSeason.IsSeriesEnable(seriesType) == false || leagueManager.postSeason.IsSeriesEnding(seriesType) == false))
				{
					Debug.LogError("!!!--ERROR--!!!");
					Debug.Break();
				}

				// Only values below 7 move up by one. A series of 7 or more is passed to Next
				// unchanged.
				if ((int)seriesType < 7)
				{ seriesType = seriesType + 1; }

				leagueManager.Next(seriesType, 1, false);
			}

			return result;
		}
		#endregion
	}
}
