/*
 * Handles the post-season match start, post-season match end, post-season reward and season-end
 * exchanges. Every OnSend takes a protocol lock, shows WaitingUI, serializes any fields and sends.
 * Every OnRecv unlocks, hides WaitingUI, builds a Result and reads the payload only when that
 * Result is OK. The match-start reply fills a Match.DataLoader and a Match.GameLoader from the
 * packet and from local team data, consumes a used item, and loads both into the schedule
 * manager's match data. The match-end reply updates account and per-player exp, stamina and
 * fatigue, advances the schedule and hands the reward to the match data manager.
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

        //postSeason start
        public static Result OnSend_R_SEASON_POSTSEASON_MATCH_START(byte playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID)
        {
            // A false return means a request of this type is still waiting for its reply; nothing
            // is sent and WaitingUI is left unchanged.
            if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            // The wire order is playType, itemUID, homeTeamTID, awayTeamTID, which differs from
            // the parameter order. Reordering these lines changes the packet layout.
            packet.Serialize(playType);
            packet.Serialize(itemUID);
            packet.Serialize(homeTeamTID);
            packet.Serialize(awayTeamTID);
            Debug.LogFormat("Send Packet >>> PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START( {0}, {1}, {2}, {3} )", playType, itemUID, homeTeamTID, awayTeamTID);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_POSTSEASON_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START);
            WaitingUI.Active(false);

            var result = new Result(reader);
            if (result.isOK)
            {
                var leagueManager = seasonMgr.scheduleMgr;
                var teamManager = seasonMgr.teamMgr;
                var matchInfoData = leagueManager.matchDataMgr;


                var packetLoader = new Match.DataLoader();
                var gamePacketLoader = new Match.GameLoader();

                // Fields must be read in exactly this order, because each read consumes its own
                // width. Adding or moving one read shifts every field after it.
                byte playTypeByte = reader.ReadByte();
                // One byte becomes the PlayType that is used later as both the begin and the
                // current play type.
                Match.PlayType Possible_playTypes = LeagueManager.ConvertByteToPlayType(playTypeByte);
                // maxFieldType picks a side. That choice decides which side gets AI players, which
                // side gets the recommend and stadium equipment, and the flag passed to
                // OnRead_SEASON_MATCH_TEAM.
                FieldType maxFieldType = (FieldType)reader.ReadByte();
                int weatherID = reader.ReadInt32();
                int timeTID = reader.ReadInt32();
                byte climateType = reader.ReadByte(); //온도
                int uniformTID = reader.ReadInt32();
                int recommendTID = reader.ReadInt32();
                int extraTID = reader.ReadInt32();
                int stadiumRecTID = reader.ReadInt32();
                int useItemTID = reader.ReadInt32();
                int remainItemCount = reader.ReadInt32();
                int awayTeamTID = reader.ReadInt32();
                int homeTeamTID = reader.ReadInt32();
                int awayTeamClimateType = reader.ReadByte();
                int homeTeamClimateType = reader.ReadByte();
                int awayCaptainTID = 0;
                int homeCaptainTID = 0;

                // ApplyPlayType must run before playStyle, passInning and playInning are read from
                // leagueManager below.
                leagueManager.ApplyPlayType(Possible_playTypes, Possible_playTypes, Match.PlayStyle.All);

                // A positive TID means an item was used. One item is consumed locally, and the
                // result is rejected if the local remaining count differs from the server's. Both
                // rejections return before any match data is built.
                if (0 < useItemTID)
                {
                    var useItem = itemMgr.UseItem(useItemTID, 1);
                    if (null == useItem)
                    { return new Result(0, RESULT.INVALID_CONDITION); }

                    if (useItem.itemCount != remainItemCount)
                    {
                        return new Result(0, RESULT.INVALID_PARAM);
                    }
                }

                packetLoader.gameNo = leagueManager.GetMatchNo();
                packetLoader.weatherTID = weatherID;
                packetLoader.timeTID = timeTID;
                packetLoader.temperature = climateType;

                packetLoader.playStyle = leagueManager.playStyle;
                packetLoader.passInning = leagueManager.passInning;

                packetLoader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTeamTID);
                packetLoader.isWithDH = true;
                packetLoader.isAllStar = false;

                // If PlayTypeSettingTBL has no row for the current playInning, the innings default
                // to 1 through 12.
                var playTypeSettingData = PlayTypeSettingTBL.GetData(leagueManager.playInning);
                packetLoader.startInning = null == playTypeSettingData ? 1 : playTypeSettingData.startInning;
                packetLoader.endInning = null == playTypeSettingData ? 12 : playTypeSettingData.endInning;

                //Away
                if (false == OnRead_SEASON_MATCH_TEAM(ref packetLoader.awayTeamData, awayTeamTID, awayTeamClimateType, ((FieldType.Away == maxFieldType) ? true : false), uniformTID))
                { return new Result(0, RESULT.INVALID_CONDITION); }
                //Home
                if (false == OnRead_SEASON_MATCH_TEAM(ref packetLoader.homeTeamData, homeTeamTID, homeTeamClimateType, ((FieldType.Home == maxFieldType) ? true : false), uniformTID))
                { return new Result(0, RESULT.INVALID_PARAM); }

                //Away
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out packetLoader.awayTeamData.players);
                //Home
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out packetLoader.homeTeamData.players);

                // Only the side not named by maxFieldType gets AI players. If maxFieldType is
                // neither Away nor Home, no AI players are added.
                if (FieldType.Away == maxFieldType)
                { OnRead_A_SEASON_MATCH_AI_PLAYER(homeTeamTID, ref packetLoader.homeTeamData.players); }
                else if (FieldType.Home == maxFieldType)
                { OnRead_A_SEASON_MATCH_AI_PLAYER(awayTeamTID, ref packetLoader.awayTeamData.players); }

                //Away
                OnRead_A_STAFF_MYCLUB(reader, ref awayCaptainTID);
                //Home
                OnRead_A_STAFF_MYCLUB(reader, ref homeCaptainTID);

                //Away
                OnRead_A_SEASON_RECENT_RECORD(awayTeamTID, ref packetLoader.awayRecord);
                //Home
                OnRead_A_SEASON_RECENT_RECORD(homeTeamTID, ref packetLoader.homeRecord);

                // The game loader starts at the same inning as the data loader.
                gamePacketLoader.playTypeBegin = Possible_playTypes;
                gamePacketLoader.playType = Possible_playTypes;
                gamePacketLoader.playInning = packetLoader.startInning;

                // Each side gets its captain's head-coach effect before its equipment. The away
                // side gets the recommend and stadium TIDs only when maxFieldType is Away. The
                // home side gets them whenever maxFieldType is not Away, so a value that is
                // neither Away nor Home sends them to home.
                MyClub.Utility.OnActiveHeadCoach(awayCaptainTID, ref packetLoader.awayTeamData.players);//캡틴적용
                MyClub.Utility.OnActiveEquip((FieldType.Away == maxFieldType) ? recommendTID : 0, ref packetLoader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip((FieldType.Away == maxFieldType) ? stadiumRecTID : 0, ref packetLoader.awayTeamData.players);//구장추천투수적용

                MyClub.Utility.OnActiveHeadCoach(homeCaptainTID, ref packetLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip((FieldType.Away != maxFieldType) ? recommendTID : 0, ref packetLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip((FieldType.Away != maxFieldType) ? stadiumRecTID : 0, ref packetLoader.homeTeamData.players);//구장추천투수적용
                // ApplyMatchData must succeed before ApplyGameLoader runs. On failure the method
                // returns USER_DATA_INVALID and the game loader is never applied.
                if (false == packetLoader.ApplyMatchData(matchInfoData))
                {
                    return new Result(0, RESULT.USER_DATA_INVALID);
                }
                matchInfoData.ApplyGameLoader(gamePacketLoader);

				// Rank info (built with argument 5) and season player records are built only for
				// non-quick play. A failure logs and pauses the editor through Debug.Break, but
				// the OK result is still returned.
				if (false == matchInfoData.isQuickPlay)
                {
                    if ((false == MyClub.Utility.BuildPlayerRecRankInfo(matchInfoData, FieldType.Away, 5)) ||
                        (false == MyClub.Utility.BuildPlayerRecRankInfo(matchInfoData, FieldType.Home, 5)))
                    {
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }

                    if ((false == MyClub.Utility.BuildSeasonPlayerRecords(matchInfoData, FieldType.Away)) ||
                        (false == MyClub.Utility.BuildSeasonPlayerRecords(matchInfoData, FieldType.Home)))
                    {
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                }
            }
            return result;
        }

        //post season end
        public static Result OnSend_R_SEASON_POSTSEASON_MATCH_END()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END))
            { return Result.Locked; }

            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END, PACKET_ENCRYPT_TYPE.pET_NONE);
            {
                // The request payload is one zero byte.
                packet.Serialize((byte)0);
            }

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_POSTSEASON_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                byte pennantLeagueLevel = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                byte winTeamID = reader.ReadByte();
                byte roundNumber = reader.ReadByte();
                byte pennantGameCount = reader.ReadByte();
                byte pennantGameNumber = reader.ReadByte();

                // The pennant game count and game number are stored before the reward is parsed,
                // so they are updated even if reward parsing fails.
                seasonMgr.SetGameCount(pennantGameCount, pennantGameNumber);

                var reward = new Match.GameReward();
                // Here the remaining account exp comes before the reward block. The regular-season
                // end reply reads it after the reward block, so the two handlers cannot share
                // their read order.
                long remainAccExp = reader.ReadInt64();

                if (OnRead_E_MATCH_REWARD(reader, ref reward) == false)
                { return new Result(PROTOCOL_TYPE.A_SEASON_MATCH_END.ToString(), RESULT.INVALID_CONDITION); }

                // EXP_Prev must be taken from the old account exp before the next lines overwrite
                // it. Reversing the order would make the previous and remaining values equal.
                reward.SetReward(Match.GameReward.Type.EXP_Prev, userInfo.account.accountExp);
                reward.SetReward(Match.GameReward.Type.EXP_Remain, remainAccExp);
                userInfo.account.accountExp = remainAccExp;

                byte userTeamPlayerExpCount = reader.ReadByte();

                // The list is sized from the server count. Every lineup and storage player is then
                // added with 0 added exp and their current exp, so the reward covers the whole
                // roster, including players the server does not mention.
                reward.NewPlayerExp(userTeamPlayerExpCount);

                #region userRoster all info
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
                #endregion

                // Each server entry is uid, exp added, stamina and fatigue (4+4+1+1 bytes). All
                // four are read even when the uid is not in the roster, which keeps the reader
                // aligned.
                for (int i = 0; i < userTeamPlayerExpCount; ++i)
                {
                    int uid = reader.ReadInt32();
                    int expAdd = reader.ReadInt32();
                    byte playerStamina = reader.ReadByte();
                    byte playerFatigue = reader.ReadByte();

                    var player = myClubMgr.roster.FindCard(uid);
                    if ((null != player) && (null != player.myClubInfo))
                    {
                        var totalExp = expAdd;
                        var prevExp = player.myClubInfo.training.exp;

                        player.myClubInfo.training.AddExp(expAdd);
                        player.useStamina = playerStamina;
                        player.fatigue = playerFatigue;

                        // If the player can train after AddExp, the shown gain is capped to reach
                        // maxExp from the previous exp. For example, prev 80, max 100 and server
                        // 50 show 20, while prev 120 shows 0. Otherwise the server's value is
                        // shown.
                        if (player.myClubInfo.training.isAbleTraining)
                            totalExp = Mathf.Max(0, player.myClubInfo.training.maxExp - prevExp);

                        // Only the first reward entry with a matching uID is updated.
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
                // Sorting runs after all adjusted gains are written, so the order reflects the
                // capped values.
                reward.SortPlayerExpByAdd();

                var scheduleMgr = seasonMgr.scheduleMgr;

                // The schedule moves to the reply's series and round before the winner is
                // recorded.
                scheduleMgr.Next((LeagueSeason.SeriesType)seriesType, roundNumber, true);
                scheduleMgr.Result(winTeamID);

                // The match state becomes Result before the match data is filled. If there is no
                // user match play, the match data manager is left as it was, but reward.Complete
                // still runs.
                seasonMgr.OnMatchState(LeagueSeason.MatchState.Result);
                {
                    var matchPlay = scheduleMgr.GetUserMatchPlay();
                    if (null != matchPlay)
                    {
                        // Destroy clears the previous match data before the result, reward and
                        // both teams are copied in.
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
        #endregion

        #region MatchEx_Ext_PostSeason
        public static Result OnSend_R_SEASON_POSTSEASON_REWARD()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD))
            { return Result.Locked; }

            WaitingUI.Active(true);

            // This request carries no payload.
            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_POSTSEASON_REWARD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD);
            WaitingUI.Active(false);

            var result = new Result(reader);
            if (result.isOK)
            {
                byte seriesType = reader.ReadByte();

                // The season state is set to Result, then the schedule advances to the reply's
                // series at round 0.
                seasonMgr.OnSeasonState(LeagueSeason.ProgressState.Result);
                seasonMgr.scheduleMgr.Next((LeagueSeason.SeriesType)seriesType, 0, false);
            }

            return result;
        }

        public static Result OnSend_R_SEASON_END()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_SEASON_END))
            { return Result.Locked; }

            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_END, PACKET_ENCRYPT_TYPE.pET_NONE);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_SEASON_END(PacketRead reader, out MyClubSeasonEndData endData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_END);
            WaitingUI.Active(false);

            // endData stays null unless the reply is OK, so callers must check the Result before
            // using it.
            endData = null;

            Result result = new Result(reader);
            if (result.isOK)
            {
                endData = new MyClubSeasonEndData();

                endData.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                endData.leagueLevel = reader.ReadByte();
            }

            return result;
        }
        #endregion
    }
}
