/*
 * Client side of the championship protocol for official rooms. Each OnSend_R_ method takes a
 * per-protocol lock, shows the waiting UI and sends a request. The matching OnRecv_A_ method
 * clears that lock and the waiting UI, then parses the reply into the shared champMgr and userInfo
 * state. The OnRecv_E_ methods read messages that are not paired with a lock, so they neither
 * check nor clear one. Every reader call consumes the next field of the stream, so each handler
 * must read exactly the fields the server wrote, in the same order, including ones it does not
 * keep.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace Net
{
	public static partial class GProtocol
    {
        //------------------------------------------------------------------------------------
        // R_CHAMP_LINEUP_POSITION_SWAP
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_LINEUP_POSITION_SWAP(PlayerBase srcPlayer, PlayerBase dstPlayer)
        {
            // The null check guards the field reads below. If either player is missing, the method
            // returns Result.Failed before any lock is taken, so no lock or waiting UI is left
            // behind.
            if (null == srcPlayer || null == dstPlayer)
                return Result.Failed;
            // When Packet.Lock returns false, the method returns Result.Locked before the waiting
            // UI is shown or a packet is built. The lock is released in
            // OnRecv_A_CHAMP_LINEUP_POSITION_SWAP.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_LINEUP_POSITION_SWAP)) return Result.Locked;
            WaitingUI.Active(true);
            // The request layout is two card TIDs, then two positions, then two slot indexes, each
            // cast to a byte. The reply handler reads the same six fields back in this order.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_LINEUP_POSITION_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(srcPlayer.cardTID);
            writer.Serialize(dstPlayer.cardTID);
            writer.Serialize((byte)srcPlayer.position);
            writer.Serialize((byte)dstPlayer.position);
            writer.Serialize((byte)srcPlayer.slotIndex);
            writer.Serialize((byte)dstPlayer.slotIndex);
            // The boolean from SendPacketEx maps to OK or Failed. On Failed, this method leaves
            // the lock and the waiting UI as they were set above.
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Applies the server-confirmed position swap to the local roster, then compares the local
        /// outcome with the server's echo. Client result codes 1 to 4 mark which step disagreed.
        /// </summary>
        public static Result OnRecv_A_CHAMP_LINEUP_POSITION_SWAP(PacketRead reader)
        {
            // A reply that arrives while the swap lock is not held returns Result.Unlocked without
            // touching the reader or the waiting UI.
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_LINEUP_POSITION_SWAP)) return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_LINEUP_POSITION_SWAP);
            WaitingUI.Active(false);

            // The Result is built from the reader before any payload field. When it is not OK, no
            // payload field is read and the result is returned as is.
            Result result = new Result(reader);
            if (result.isOK)
            {
                var roster = champMgr.teamInfo.teamRoster;
                // These six fields echo the request layout. The slot bytes are read as well, so
                // the stream position matches what the server wrote.
                int srcTID = reader.ReadInt32();
                int dstTID = reader.ReadInt32();
                int srcPos = reader.ReadByte();
                int dstPos = reader.ReadByte();
                int srcSlot = reader.ReadByte();
                int dstSlot = reader.ReadByte();

                // The swap is applied locally first. If SwapPositionByTID returns false, the
                // result gets client code 1 and none of the later checks run.
                if (!roster.SwapPositionByTID(srcTID, dstTID))
                {
                    result.SetClientResult(1);
                    return result;
                }

                // The cards are looked up after the swap, so the positions compared below are the
                // ones the swap produced.
                var srcPlayer = roster.FindCardByTID(srcTID);
                var dstPlayer = roster.FindCardByTID(dstTID);

                // Code 2 is set when either TID no longer resolves to a card in the roster.
                if (srcPlayer == null || dstPlayer == null)
                {
                    result.SetClientResult(2);
                    return result;
                }

                // Each card's position, cast to a byte, must match the position the server
                // reported. For example, if the server reports 4 for the source card but the local
                // card now holds 2, the result carries code 3 and the destination card is not
                // checked.
                if ((byte)srcPlayer.position != srcPos)
                {
                    result.SetClientResult(3);
                    return result;
                }

                // Code 4 is reached only when the source position already matched.
                if ((byte)dstPlayer.position != dstPos)
                {
                    result.SetClientResult(4);
                    return result;
                }
            }

            // An OK result with no client code means the local roster agrees with the server after
            // the swap.
            return result;
        }

        //------------------------------------------------------------------------------------
        // R_CHAMP_LINEUP_SWAP
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_LINEUP_SWAP(PlayerBase srcPlayer, PlayerBase dstPlayer)
        {
            // This uses the same null guard and lock pattern as the position swap. The lock is
            // released in OnRecv_A_CHAMP_LINEUP_SWAP.
            if (null == srcPlayer || null == dstPlayer)
                return Result.Failed;
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_LINEUP_SWAP)) return Result.Locked;
            WaitingUI.Active(true);
            // The layout matches R_CHAMP_LINEUP_POSITION_SWAP: two TIDs, two positions and two
            // slot indexes, the last four as bytes.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_LINEUP_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(srcPlayer.cardTID);
            writer.Serialize(dstPlayer.cardTID);
            writer.Serialize((byte)srcPlayer.position);
            writer.Serialize((byte)dstPlayer.position);
            writer.Serialize((byte)srcPlayer.slotIndex);
            writer.Serialize((byte)dstPlayer.slotIndex);
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Swaps two lineup players and recomputes buffs around the change. Unlike the position
        /// swap, this handler checks slot indexes rather than positions.
        /// </summary>
        public static Result OnRecv_A_CHAMP_LINEUP_SWAP(PacketRead reader)
        {
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_LINEUP_SWAP)) return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_LINEUP_SWAP);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                var roster = champMgr.teamInfo.teamRoster;
                // Only the slot values take part in the checks below. The position bytes are still
                // read so that the slot bytes come from the right offset.
                int srcTID = reader.ReadInt32();
                int dstTID = reader.ReadInt32();
                int srcPos = reader.ReadByte();
                int dstPos = reader.ReadByte();
                int srcSlot = reader.ReadByte();
                int dstSlot = reader.ReadByte();

                // Buffs are reset before the roster changes. SetBuffs at the end runs only when
                // the swap and all four checks succeed, so an early return with codes 1 to 4
                // leaves the team with its buffs reset.
                champMgr.teamInfo.ResetBuffs();

                // Both players are swapped within RosterType.Lineup. A false return gives code 1.
                if (!roster.SwapPlayerByTID(srcTID, RosterType.Lineup, dstTID, RosterType.Lineup))
                {
                    result.SetClientResult(1);
                    return result;
                }

                var srcPlayer = roster.FindCardByTID(srcTID);
                var dstPlayer = roster.FindCardByTID(dstTID);

                if (srcPlayer == null || dstPlayer == null)
                {
                    result.SetClientResult(2);
                    return result;
                }

                // Example of the slot check: the server reports srcSlot 3 and the local source
                // card sits in slot 3 after the swap, so the check passes. If the card sits in
                // slot 5, code 3 is set.
                if (srcPlayer.slotIndex != srcSlot)
                {
                    result.SetClientResult(3);
                    return result;
                }

                if (dstPlayer.slotIndex != dstSlot)
                {
                    result.SetClientResult(4);
                    return result;
                }

                // Buffs are recomputed from the lineup as it stands after the swap.
                champMgr.teamInfo.SetBuffs();
            }

            return result;
        }

        //------------------------------------------------------------------------------------
        // R_CHAMP_OFFICIAL_INFO
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_OFFICIAL_INFO()
        {
            // This sender calls Packet.Lock without testing its return value, so the request is
            // built and sent whatever the lock state.
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_INFO);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Rebuilds the official room list and the user's tryout summary from one reply. The unlock
        /// and the waiting UI reset run without checking that the lock was held.
        /// </summary>
        public static Result OnRecv_A_CHAMP_OFFICIAL_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The participant flag takes one byte ahead of the room count and has to be
                // consumed before the count.
                bool isParticipant = reader.ReadByte() > 0;

                // The list is cleared before reading, so after an OK reply it holds only this
                // reply's rooms.
                champMgr.roomList.Clear();

                // The count is a single byte, so at most 255 rooms are read per reply. A count of
                // zero skips the loop, and the user fields after it are still read.
                Byte count = reader.ReadByte();
                for (Int32 i = 0; i < count; ++i)
                {
                    var info = new Championship.RoomInfo();

                    // Fields are read in wire order. The tryout UID comes first and is later
                    // compared with the joined official ID.
                    info.tryout.UID = reader.ReadInt32();
                    info.roomID = reader.ReadInt32();
                    info.champType = (Championship.ChampMode)reader.ReadByte();
                    info.champState = (Championship.ChampState)reader.ReadByte();
                    info.roomName = reader.ReadString();
                    info.roundNo = reader.ReadInt32();
                    // memberCount is set to 0, while the tryout member counts come from the wire.
                    info.memberCount = 0;
                    info.tryout.memberCount = reader.ReadInt32();
                    info.tryout.maxMemberCount = reader.ReadInt32();
                    // isJoinRoom is true only for the room whose tryout UID equals the officialID
                    // stored by OnRecv_A_CHAMP_OFFICIAL_JOIN or OnRecv_A_CHAMP_OFFICIAL_ENTER.
                    info.isJoinRoom = (champMgr.joinInfo.officialID == info.tryout.UID);

                    // Each option ID is read even when no table row matches, so the stream stays
                    // aligned. A missing row leaves that group of fields as the new RoomInfo held
                    // them.
                    var inningID = reader.ReadInt32();
                    var inningData = ChampionshipInningOptionTBL.GetData(inningID);
                    if (inningData != null)
                    {
                        info.inningData = inningData;
                        info.inning = inningData.inning;
                        // The table values are multiplied by 60. For example, an intervalTime of 3
                        // gives a roundTime of 180.
                        info.roundTime = inningData.intervalTime * 60;
                        info.playSingleTerm = inningData.singlePlayTime * 60;
                        info.playBlockTerm = inningData.shutdownTime * 60;
                    }

                    var entryID = reader.ReadInt32();
                    var entryData = ChampionshipEntryOptionTBL.GetData(entryID);
                    if (entryData != null)
                    {
                        info.entryData = entryData;
                        info.minMemberCount = entryData.entryMin;
                        info.maxMemberCount = entryData.entryMax;
                        info.totalRoundNo = entryData.maxRound;
                        // totalRoundOf is computed for round 1 and roundOf for the room's current
                        // round number, both against maxRound from the entry table.
                        info.totalRoundOf = Championship.Utility.GetRoundof(1, info.totalRoundNo);
                        info.roundOf = Championship.Utility.GetRoundof(info.roundNo, info.totalRoundNo);
                    }

                    var rosterID = reader.ReadInt32();
                    var rosterData = ChampionshipPlayerTypeOptionTBL.GetData(rosterID);
                    if (rosterData != null)
                    {
                        info.rosterData = rosterData;
                        info.useRoster = rosterData.rosterType;
                        info.rosterGroupTID = rosterData.rosterTID;
                    }

                    // Each of the three limits is added only when positive. A 0 on the wire leaves
                    // that limit out rather than storing a limit of 0.
                    info.limits.Clear();
                    int limit = reader.ReadInt32();
                    if (0 < limit) info.limits.Add(Championship.Limit.Type.Roster_AvgOvr, limit);
                    limit = reader.ReadInt32();
                    if (0 < limit) info.limits.Add(Championship.Limit.Type.Roster_CardOvr, limit);
                    limit = reader.ReadInt32();
                    if (0 < limit) info.limits.Add(Championship.Limit.Type.Roster_CardKind, limit);

                    info.joinFeeType = (MoneyType)reader.ReadInt32();
                    info.joinFee = reader.ReadInt32();

                    // The reward type and value become the single Winner entry once the rewards
                    // are cleared.
                    var rewardType = reader.ReadInt32();
                    var rewardValue = reader.ReadInt32();

                    info.rewards.Clear();
                    info.rewards.Add(Championship.RankType.Winner, rewardType, rewardValue);
                    // Five is added to the server's remaining seconds. For example, a wire value
                    // of 55 is stored as 60.
                    info.remainSec = reader.ReadInt32() + 5;
                    // The four time-table values are stored under keys 0 to 3, in the order they
                    // are read.
                    info.timeTables.Clear();
                    info.timeTables.Add(0, reader.ReadDouble());
                    info.timeTables.Add(1, reader.ReadDouble());
                    info.timeTables.Add(2, reader.ReadDouble());
                    info.timeTables.Add(3, reader.ReadDouble());

                    // UpdateRoomState runs only after every field above has been set for this
                    // room.
                    info.UpdateRoomState();

                    // Rooms in state None or End are logged and left out of the list. Their fields
                    // have already been read, so the next room still starts at the right offset.
                    if(info.champState == Championship.ChampState.None)
                    {
                        Debug.LogErrorFormat("[CHAMP] Champ State is None!! [ {1} ]({0})", info.tryout.UID, info.roomName);
                    }else if(info.champState == Championship.ChampState.End)
                    {
                        Debug.LogErrorFormat("[CHAMP] Champ State is End!! [ {1} ]({0})", info.tryout.UID, info.roomName);
                    }
                    else
                    {
                        champMgr.roomList.Add(info);  
                    }
                }

                // Reset clears the user summary before the fields that follow the room loop are
                // stored. These fields can only be read once every room has been consumed.
                champMgr.userInfo.Reset();
                champMgr.userInfo.roundNo = reader.ReadInt32();
                champMgr.userInfo.isMatchEnd = reader.ReadByte() > 0;
                champMgr.userInfo.winCount = reader.ReadInt32();
                champMgr.userInfo.loseCount = reader.ReadInt32();
                champMgr.userInfo.drawCount = reader.ReadInt32();
                champMgr.userInfo.tryoutPoint = reader.ReadInt32();
                champMgr.userInfo.tryoutRank = reader.ReadInt32();
                // Optimize runs once, after the list is complete.
                champMgr.roomList.Optimize();
            }

            return result;
        }
        // official tournament reward
        public static void OnRecv_E_CHAMP_TOURNAMENT_REWARD_EX(PacketRead reader, out TournamentReward reward)
        {
            reward = new TournamentReward();

            int roomUID = reader.ReadInt32();
            int championshipTID = reader.ReadInt32();
            var TournamentMode = (Championship.ChampMode)reader.ReadByte();
            // roomNo keeps the room UID only for ChampMode.Custom and stores 0 for any other mode.
            // For example, UID 812 in a Custom room gives 812, while the same UID in another mode
            // gives 0.
            reward.roomNo = TournamentMode == Championship.ChampMode.Custom ? roomUID : 0;

            reward.userRanking = (Championship.RankType)reader.ReadByte();

            // The user reward type is read to keep the stream aligned. Only the TID and value go
            // into the item.
            int userRewardType = reader.ReadInt32();
            int userRewardTID = reader.ReadInt32();
            int userRewardValue = reader.ReadInt32();
            reward.userReward = new ItemUnitEx(userRewardTID, userRewardValue);

            reward.roomName = reader.ReadString();

            // OnRead_CHAMP_TOURNAMENT_MEMBER consumes the winner's member fields, so the winner's
            // reward TID and value are read after it. The second-place block repeats the same
            // layout.
            OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref reward.winner);
            int winnerRewardTID = reader.ReadInt32();
            int winnerRewardValue = reader.ReadInt32();
            reward.winnerReward = new ItemUnitEx(winnerRewardTID, winnerRewardValue);

            OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref reward.second);
            int secondRewardTID = reader.ReadInt32();
            int secondRewardValue = reader.ReadInt32();
            reward.secondReward = new ItemUnitEx(secondRewardTID, secondRewardValue);
        }

        // R_CHAMP_OFFICIAL_JOIN
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_OFFICIAL_JOIN(int uID, int teamTID, Roster roster)
        {
            // As with OFFICIAL_INFO, the return value of Packet.Lock is not tested before sending.
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_JOIN);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(uID);
            writer.Serialize(teamTID);
            // A null roster, or a null from GetMainRosterPlayers, sends a count of 0 with no
            // entries after it.
            List<PlayerBase> mainPlayers = roster == null ? null : roster.GetMainRosterPlayers();
            if (mainPlayers == null)
            {
                writer.Serialize((byte)0);
            }
            else
            {
                // The count is cast to a byte, so it carries the true count only up to 255
                // players. Each entry is cardUID, cardTID, a position byte and a slot byte.
                writer.Serialize((byte)mainPlayers.Count);
                foreach (var it in mainPlayers)
                {
                    writer.Serialize(it.cardUID);
                    writer.Serialize(it.cardTID);
                    writer.Serialize((byte)it.position);
                    writer.Serialize((byte)it.slotIndex);
                }
            }
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Records the joined official ID, marks the matching room as joined and applies the
        /// server's money totals. The unlock runs without an IsLock check.
        /// </summary>
        public static Result OnRecv_A_CHAMP_OFFICIAL_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_JOIN);
            WaitingUI.Active(false);
        
            Result result = new Result(reader);
            if (result.isOK)
            {
                // The officialID read here is what OnRecv_A_CHAMP_OFFICIAL_INFO compares against
                // each room's tryout UID to set isJoinRoom.
                champMgr.joinInfo.officialID = reader.ReadInt32();

                /// Refresh Room State
                Championship.RoomInfo info = champMgr.roomList.FindOfficial(champMgr.joinInfo.officialID);
                // When the room is in the list, it is flagged as joined and its tryout member
                // count rises by one locally, for example from 31 to 32. If the room is not found,
                // nothing changes.
                if(info != null)
                {
                    info.isJoinRoom = true;
                    info.tryout.memberCount += 1;
                }

                // The reward fields have to be consumed before the three money fields that follow
                // them.
                int rewardType = reader.ReadInt32();
                int rewardTID = reader.ReadInt32();
                int rewardValue = reader.ReadInt32();
                Int64 gold = reader.ReadInt64();
                Int64 cash = reader.ReadInt64();
                Int64 mileage = reader.ReadInt64();

                // The money values from the server replace the current amounts; they are not added
                // to them.
                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);

                GameSetting.UpdateSetting(SettingType.ChampPreliminary, false); // 챔피언십 예선 준비완료 팝업 제거
            }

            return result;
        }

        //------------------------------------------------------------------------------------
        // 01-07) 챔피언십 예선 경기장 입장
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_OFFICIAL_ENTER()
        {
            // Unlike the senders above, this one tests IsLock first and returns Locked, and only
            // then takes the lock.
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_ENTER))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_ENTER);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_ENTER, PACKET_ENCRYPT_TYPE.pET_NONE);
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        
        /// <summary>
        /// Both outs get defaults first, so callers receive None and false on the Unlocked return
        /// and on a non-OK result.
        /// </summary>
        public static Result OnRecv_A_CHAMP_OFFICIAL_ENTER(PacketRead reader, out Championship.ChampState champState, out bool isTournament)
        {
            champState = Championship.ChampState.None;
            isTournament = false;

            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_ENTER))
                return Result.Unlocked;

            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_ENTER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int roomID = reader.ReadInt32();
                int officialID = reader.ReadInt32();
                bool isMatchWaiting = reader.ReadByte() > 0;

                // isTournament comes from the room ID. Any positive roomID, such as 7, gives true;
                // 0 or a negative value gives false.
                isTournament = roomID > 0;
                champState = (Championship.ChampState)reader.ReadByte();
                // joinInfo keeps both IDs and marks the room as entered. The officialID stored
                // here feeds the isJoinRoom test in later room list replies.
                champMgr.joinInfo.officialID = officialID;
                champMgr.joinInfo.roomID = roomID;
                champMgr.joinInfo.isRoomEnter = true;

                Debug.Log($"ChampIndex:{roomID} OfficialIndex:{officialID} ChampState:{champState.ToString()}");
            }

            return result;
        }

        /// <summary>
        /// Requests the reward table for one official ID. It checks the lock before taking it, as
        /// OnSend_R_CHAMP_OFFICIAL_ENTER does.
        /// </summary>
        public static Result OnSend_R_CHAMP_OFFICIAL_REWARD_INFO(int officialID)
        {
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_REWARD_INFO))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_REWARD_INFO);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_REWARD_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(officialID);

            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHAMP_OFFICIAL_REWARD_INFO(PacketRead reader)
        {
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_REWARD_INFO)) 
                return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_OFFICIAL_REWARD_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Each entry is three Int32 values, so a count of 4 consumes 48 bytes after the
                // count byte.
                Byte count = reader.ReadByte();
                for (Int32 i = 0; i < count; ++i)
                {
                    int rankStep = reader.ReadInt32();
                    int rewardType = reader.ReadInt32();
                    int rewardValue = reader.ReadInt32();
                }
            }

            return result;
        }
        // R_CHAMP_PRELIMINARY_RESULT
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_PRELIMINARY_RESULT()
        {
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_RESULT))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_RESULT);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_RESULT, PACKET_ENCRYPT_TYPE.pET_NONE);

            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// The out reward is null on the Unlocked and non-OK paths and is set only when the reply
        /// is OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_RESULT(PacketRead reader, out TryoutReward reward)
        {
            reward = null;
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_RESULT)) 
                return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_RESULT);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The current room's tryout is marked as rewarded before the reward fields are
                // read.
                champMgr.roomInfo.tryout.isReward = true;

                reward = new TryoutReward();
                // This layout matches OnRecv_E_CHAMP_PRELIMINARY_RESULT field for field, so a
                // change to one has to be made to both.
                reward.isTournament = reader.ReadByte() > 0;
                reward.roomName = reader.ReadString();
                reward.rank = reader.ReadInt32();
                // The rank type sits between rank and rankPoint and is read to keep the following
                // fields aligned.
                int rankType = reader.ReadInt32();
                reward.rankPoint = reader.ReadInt32();
                reward.winCount = reader.ReadInt32();
                reward.drawCount = reader.ReadInt32();
                reward.loseCount = reader.ReadInt32();
                int rewardType = reader.ReadInt32();
                int rewardValue = reader.ReadInt32();
                reward.rewardItem = new ItemUnitEx(rewardType, rewardValue);
            }

            return result;
        }
        /// <summary>
        /// Reads the same reward layout as the reply handler, but with no lock to check. It returns
        /// OK once the reads complete.
        /// </summary>
        public static Result OnRecv_E_CHAMP_PRELIMINARY_RESULT(PacketRead reader, out TryoutReward reward)
        {
            reward = new TryoutReward();
            reward.isTournament = reader.ReadByte() > 0;
            reward.roomName = reader.ReadString();
            reward.rank = reader.ReadInt32();
            int rankType = reader.ReadInt32();
            reward.rankPoint = reader.ReadInt32();
            reward.winCount = reader.ReadInt32();
            reward.drawCount = reader.ReadInt32();
            reward.loseCount = reader.ReadInt32();
            int rewardType = reader.ReadInt32();
            int rewardValue = reader.ReadInt32();
            reward.rewardItem = new ItemUnitEx(rewardType, rewardValue);
            return Result.OK;
        }

        //------------------------------------------------------------------------------------
        // E_CHAMP_OFFICIAL_TOURNAMENT_START
        //------------------------------------------------------------------------------------
        public static Result OnRecv_E_CHAMP_OFFICIAL_TOURNAMENT_START(PacketRead reader)
        {
            // Only the room UID is read; the method then returns OK.
            int roomUID = reader.ReadInt32();
            return Result.OK;
        }

        //------------------------------------------------------------------------------------
        // R_CHAMP_PRELIMINARY_INFO
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_PRELIMINARY_INFO(int count)
        {
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The count is written as a single Int32 after the packet header.
            writer.Serialize(count);
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Fills champMgr.roomInfo, the member list and the user's tryout stats from one reply. The
        /// room block repeats the room-list layout, with the preliminary fields ahead of it.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_INFO(PacketRead reader)
        {
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO))
                return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Any nonzero byte counts as true.
                bool isMatchPlaying = reader.ReadByte() == 0 ? false : true;
                int winCount = reader.ReadInt32();
                int drawCount = reader.ReadInt32();
                int loseCount = reader.ReadInt32();
                int myPoint = reader.ReadInt32();
                int myBasedPoint = reader.ReadInt32();
                // The point difference is current points minus base points. For example, myPoint
                // 1240 with myBasedPoint 1200 gives 40, and 1180 against 1200 gives -20.
                int myPointDiff = myPoint - myBasedPoint;
                int myRank = reader.ReadInt32();
                bool isReward = reader.ReadByte() == 0 ? false : true;
                int totalCount = reader.ReadInt32();

                Debug.LogFormat("[BUG_FIX] User Preliminary Ranking = {0}, User Preliminary Points = {1}, Based Ranker Points = {2}, Points Diff = {3}",
                                myRank, myBasedPoint, myPoint, myPointDiff);


                // room is the shared champMgr.roomInfo, so each field below overwrites the
                // previous room state in place.
                var room = champMgr.roomInfo;
                room.tryout.isMatchPlaying = isMatchPlaying;
                room.tryout.totalPlayUserCount = totalCount;
                room.tryout.UID = reader.ReadInt32();
                room.roomID = reader.ReadInt32();
                room.champType = (Championship.ChampMode)reader.ReadByte();
                room.champState = (Championship.ChampState)reader.ReadByte();
                room.tryout.isReward = isReward;
                room.roomName = reader.ReadString();
                room.roundNo = reader.ReadInt32();
                room.memberCount = 0;
                room.tryout.memberCount = reader.ReadInt32();
                room.tryout.maxMemberCount = reader.ReadInt32();
                // isJoinRoom uses the same officialID comparison as the room list handler.
                room.isJoinRoom = (champMgr.joinInfo.officialID == room.tryout.UID);

                var inningID = reader.ReadInt32();
                var inningData = ChampionshipInningOptionTBL.GetData(inningID);
                if (inningData != null)
                {
                    room.inningData = inningData;
                    room.inning = inningData.inning;
                    room.roundTime = inningData.intervalTime * 60;
                    room.playSingleTerm = inningData.singlePlayTime * 60;
                    room.playBlockTerm = inningData.shutdownTime * 60;
                }

                var entryID = reader.ReadInt32();
                var entryData = ChampionshipEntryOptionTBL.GetData(entryID);
                // Unlike the room list handler, no roundOf is computed here; only totalRoundOf for
                // round 1 is set.
                if (entryData != null)
                {
                    room.entryData = entryData;
                    room.minMemberCount = entryData.entryMin;
                    room.maxMemberCount = entryData.entryMax;
                    room.totalRoundNo = entryData.maxRound;
                    room.totalRoundOf = Championship.Utility.GetRoundof(1, room.totalRoundNo);
                }

                var rosterID = reader.ReadInt32();
                var rosterData = ChampionshipPlayerTypeOptionTBL.GetData(rosterID);
                if (rosterData != null)
                {
                    room.rosterData = rosterData;
                    room.useRoster = rosterData.rosterType;
                    room.rosterGroupTID = rosterData.rosterTID;
                }

                // As in the room list, only positive limits are added.
                room.limits.Clear();
                int limit = reader.ReadInt32();
                if(0 < limit) room.limits.Add(Championship.Limit.Type.Roster_AvgOvr, limit);
                limit = reader.ReadInt32();
                if (0 < limit) room.limits.Add(Championship.Limit.Type.Roster_CardOvr, limit);
                limit = reader.ReadInt32();
                if (0 < limit) room.limits.Add(Championship.Limit.Type.Roster_CardKind, limit);

                room.joinFeeType = (MoneyType)reader.ReadInt32();
                room.joinFee = reader.ReadInt32();

                var rewardType = reader.ReadInt32();
                var rewardValue = reader.ReadInt32();
                // As in the room list handler, the rewards are cleared first, so the room holds
                // this reply's Winner entry and none of a room entered before.
                room.rewards.Clear();
                room.rewards.Add(Championship.RankType.Winner, rewardType, rewardValue);
                // The same five seconds are added as in the room list, so 120 becomes 125.
                room.remainSec = reader.ReadInt32() + 5;
                room.UpdateRoomState( );

                // Members are cleared before the count is read, so every OK reply replaces the
                // whole list.
                champMgr.memberList.Clear();

                // The member count is a single byte, so at most 255 members are read.
                Byte count = reader.ReadByte();
                for (Int32 i = 0; i < count; ++i)
                {
                    Championship.User user = null;
                    // When OnRead_CHAMP_TRYOUT_MEMBER returns false, the method returns a
                    // CLIENT_CUSTOM_1002 result at once. Members added before that stay in the
                    // list, and the user stats below are not updated.
                    if (!OnRead_CHAMP_TRYOUT_MEMBER(reader, ref user))
                    {
                        return new Result(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO.ToString(), Result.CLIENT_CUSTOM_1002);
                    }
                    champMgr.AddMember(user);
                }

                // The user stats are written only when champMgr.userInfo exists.
                if (champMgr.userInfo != null)
                {
                    champMgr.userInfo.winCount = winCount;
                    champMgr.userInfo.loseCount = loseCount;
                    champMgr.userInfo.drawCount = drawCount;
                    // tryoutPoint stores the base point, and the difference computed above goes to
                    // tryoutPointDiff.
                    champMgr.userInfo.tryoutPoint = myBasedPoint;
                    champMgr.userInfo.tryoutRank = myRank;
                    champMgr.userInfo.tryoutPointDiff = myPointDiff;
                }
            }

            return result;
        }

        //------------------------------------------------------------------------------------
        // R_CHAMP_PRELIMINARY_INFO_RANK_TOP -- C->S
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_TOP(int officialID, int count)
        {
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            writer.Serialize(officialID);
            // A constant 1 is written between the official ID and the count. The RANK_MY request
            // sends only the ID and the count.
            writer.Serialize(1);
            writer.Serialize(count);

            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_TOP(PacketRead reader)
        {
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP))
                return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The list is cleared before any field is read, so a member read that fails leaves
                // it partly filled, as in PRELIMINARY_INFO.
                champMgr.memberList.Clear();

                // The first Int32 is read so that the point fields come from the right offset.
                int reserved = reader.ReadInt32();
                int myPoint = reader.ReadInt32();
                int myBasedPoint = reader.ReadInt32();
                // The difference is computed the same way as in PRELIMINARY_INFO: current points
                // minus base points.
                int myPointDiff = myPoint - myBasedPoint;
                int myrank = reader.ReadInt32();
                int winCount = reader.ReadInt32();
                int drawCount = reader.ReadInt32();
                int loseCount = reader.ReadInt32();

                // Here the header order is points, base points, rank, then win, draw and lose
                // counts. In PRELIMINARY_INFO the counts come before the points.
                Byte count = reader.ReadByte();
                for (Int32 i = 0; i < count; ++i)
                {
                    Championship.User user = null;
                    if (!OnRead_CHAMP_TRYOUT_MEMBER(reader, ref user))
                    {
                        return new Result(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_TOP.ToString(), Result.CLIENT_CUSTOM_1002);
                    }
                    champMgr.AddMember(user);
                }
                
                if (champMgr.userInfo != null)
                {
                    champMgr.userInfo.winCount = winCount;
                    champMgr.userInfo.loseCount = loseCount;
                    champMgr.userInfo.drawCount = drawCount;
                    champMgr.userInfo.tryoutRank = myrank;
                    champMgr.userInfo.tryoutPoint = myBasedPoint;
                    champMgr.userInfo.tryoutPointDiff = myPointDiff;
                }
            }

            return result;
        }

        //------------------------------------------------------------------------------------
        // R_CHAMP_PRELIMINARY_INFO_RANK_MY -- C->S
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_PRELIMINARY_INFO_RANK_MY(int officialID, int count)
        {
            if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY))
                return Result.Locked;
            Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            writer.Serialize(officialID);
            writer.Serialize(count);

            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Uses the same reply layout as RANK_TOP. The two handlers differ only in the protocol
        /// type they unlock and report on failure.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_INFO_RANK_MY(PacketRead reader)
        {
            if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY))
                return Result.Unlocked;
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The list is cleared first, so a failed member read leaves only the members read
                // before it.
                champMgr.memberList.Clear();

                int reserved = reader.ReadInt32();
                int myPoint = reader.ReadInt32();
                int myBasedPoint = reader.ReadInt32();
                int myPointDiff = myPoint - myBasedPoint;
                int myrank = reader.ReadInt32();
                int winCount = reader.ReadInt32();
                int drawCount = reader.ReadInt32();
                int loseCount = reader.ReadInt32();

                Byte count = reader.ReadByte();
                for (Int32 i = 0; i < count; ++i)
                {
                    Championship.User user = null;
                    if (!OnRead_CHAMP_TRYOUT_MEMBER(reader, ref user))
                    {
                        return new Result(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_INFO_RANK_MY.ToString(), Result.CLIENT_CUSTOM_1002);
                    }
                    champMgr.AddMember(user);
                }

                if (champMgr.userInfo != null)
                {
                    champMgr.userInfo.winCount = winCount;
                    champMgr.userInfo.loseCount = loseCount;
                    champMgr.userInfo.drawCount = drawCount;
                    champMgr.userInfo.tryoutRank = myrank;
                    champMgr.userInfo.tryoutPoint = myBasedPoint;
                    champMgr.userInfo.tryoutPointDiff = myPointDiff;
                }
            }

            return result;
        }
        /// <summary>
        /// The queue join and cancel requests carry no payload beyond the header.
        /// </summary>
        public static Result OnSend_R_CHAMP_PRELIMINARY_Q_JOIN()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_JOIN))
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// The unlock runs without an IsLock check, and nothing beyond the Result is read from the
        /// reply.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_Q_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_JOIN);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Mirrors the queue join request under its own protocol type and lock.
        /// </summary>
        public static Result OnSend_R_CHAMP_PRELIMINARY_Q_CANCEL()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_CANCEL))
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Like the join reply, this clears the lock and the waiting UI, then reads only the
        /// Result.
        /// </summary>
        public static Result OnRecv_A_CHAMP_PRELIMINARY_Q_CANCEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_Q_CANCEL);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        //------------------------------------------------------------------------------------
        // 01-32) 챔피언십 경기 계속하기(포기하지 않기) -- C->S
        //------------------------------------------------------------------------------------
        public static Result OnSend_R_CHAMP_PRELIMINARY_MATCH_CONTINUE()
        {
            // When Packet.Lock returns false, the method returns Locked. Otherwise it sends a
            // request made of the header alone.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_CONTINUE))
                return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PRELIMINARY_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);

            return (writer.SendPacketEx(false) ? Result.OK : Result.Failed);
        }
	}
}
