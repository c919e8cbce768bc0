/*
 * Client-side request and reply handlers for club cards and club items: card training, returning
 * training and skill points, skill level-up, grade upgrade, locking, condition recovery, patch and
 * uniform equip, the staged recruit flow, scout slots and the first auction requests. Each OnSend
 * method takes the per-protocol lock in Packet, shows the waiting UI, serializes its arguments in
 * a fixed order and reports whether the packet went out; a second send for the same protocol
 * returns Result.Locked until the reply is handled. The matching OnRecv releases that lock and
 * hides the waiting UI before reading anything, so every send needs its reply handler called, even
 * when the reply carries an error. Replies are read field by field in wire order and only when the
 * result is OK, then applied to shared state: the roster and trade and scout data in myClubMgr,
 * money in userInfo and items in itemMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO.Compression;
using System.Linq;


namespace Net
{
    public static partial class GProtocol
    {
        // 카드 양성 프로토콜.
        public static Result OnRecv_A_MYCLUB_CARD_TRAINING(PacketRead reader, ref CardTrainingResult trainingRes)
        {
            // Unlock and hiding the waiting UI come before the result check, so a failed reply
            // still frees the protocol for another send.
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // A caller may pass null or reuse an earlier object; a reused object keeps its old
                // prevStat and currStat if the card is not in the roster below.
                if(trainingRes == null)
                {
                    trainingRes = new CardTrainingResult();
                }
                // Every field is read before any of them is used, because the reader is
                // sequential: skipping or reordering one read would shift every later value.
                int type = reader.ReadByte();
                int cardUID = reader.ReadInt32();
                byte tKind = reader.ReadByte();             // 훈련종류
                byte tCount = reader.ReadByte();            // 훈련횟수
                int statValue = reader.ReadInt32();
                long useMyTP = reader.ReadInt64();          // 마이클럽 포인트(currency 1103)
                int upgradeValue = reader.ReadInt32();      // levelup 게이지
                int upgradeLevel = reader.ReadInt32();      // levelup 레벨
                long remainGold = reader.ReadInt64();       // 남은 골드
                long remainCash = reader.ReadInt64();

                trainingRes.trainingType = type;
                trainingRes.cardUID = cardUID;
                trainingRes.detailStat = (PlayerDetailStat)tKind;
                // The card may be missing from the local roster; the stat snapshot is then
                // skipped, but the money updates below still run.
                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                if(player != null)
                {
                    // prevStat is taken before the local training state changes and currStat
                    // after, so the caller can show the gain as currStat minus prevStat.
                    trainingRes.prevStat = player.GetStat(trainingRes.detailStat);
                    // The stat is advanced locally by adding 1 for the trained kind; statValue
                    // from the packet is not applied here.
                    player.myClubTrainingStatus.Add((PlayerDetailStat)tKind, 1);
                    // Experience is reset to 0 and the training count is taken from the server's
                    // tCount, replacing any local tally.
                    player.myClubInfo.training.SetExp(0);
                    player.myClubInfo.training.SetCount(tCount);
                    trainingRes.currStat = player.GetStat(trainingRes.detailStat);
                }
                // MyClubTP, gold and cash are set to the server's absolute values rather than
                // adjusted by a delta.
                userInfo.SetMoney(MoneyType.MyClubTP, useMyTP);
                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }

        // 양성 변경 프로토콜.
        public static Result OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(int type, List<int> lstUIDs)
        {
            // Lock fails while an earlier request of this protocol is still waiting for its reply;
            // nothing is sent and the waiting UI is left as it was.
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING, PACKET_ENCRYPT_TYPE.pET_NONE);
            // Wire layout: a 16-bit count followed by one 32-bit card UID per entry, in list
            // order.
            writer.Serialize((Int16)lstUIDs.Count);
            for(int i = 0; i < lstUIDs.Count; i++)
            {
                writer.Serialize(lstUIDs[i]);
            }
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// On a non-OK result lst and getPoint are left as the caller passed them.
        /// </summary>
        public static Result OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(PacketRead reader, ref List<int> lst, ref int getPoint)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The total returned points come first, then the new MyClubTP balance, then the
                // list; this read order must match the server's layout.
                int totalGetPoint = reader.ReadInt32();            // 전체 반환된 마이클럽포인트 (currency 1103)
                long mypoint = reader.ReadInt64();
                userInfo.SetMoney(MoneyType.MyClubTP, mypoint);
                
                // A new list is built and assigned to lst only after all entries are read, so the
                // caller never sees a half-filled list.
                List<int> returns = new List<int>();
                // A count of zero yields an empty list rather than leaving lst unchanged.
                short count = reader.ReadInt16();
                for(int i = 0; i < count; i++)
                {
                    returns.Add(reader.ReadInt32());
                }
                lst = returns;
                getPoint = totalGetPoint;
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT(List<int> lstUIDs)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT, PACKET_ENCRYPT_TYPE.pET_NONE);
            // Same layout as the training change request: a 16-bit count and then each 32-bit card
            // UID.
            writer.Serialize((Int16)lstUIDs.Count);
            for(int i = 0; i < lstUIDs.Count; i++)
            {
                writer.Serialize(lstUIDs[i]);
            }
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// reward and remain are written only on an OK result; otherwise the caller's values stay
        /// as they were.
        /// </summary>
        public static Result OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(PacketRead reader, ref List<int> lst, ref int reward, ref int remain)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The reward is the sum of two consecutive 32-bit fields; for example 30 followed
                // by 20 gives reward 50.
                reward = reader.ReadInt32();
                reward = reward + reader.ReadInt32();
                remain = reader.ReadInt32();        // 마이클럽 스킬 포인트

                // remain is stored as the absolute MyClubSP balance before the returned UID list
                // is read.
                userInfo.SetMoney(MoneyType.MyClubSP, remain);
                List<int> returns = new List<int>();
                Int16 count = reader.ReadInt16();
                for(int i = 0; i < count; i++)
                {
                    returns.Add(reader.ReadInt32());  
                }
                lst = returns;
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_CARD_SKILL_LEVELUP(int cardUID, int slotIdx)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(cardUID);
            // The slot index travels as a single byte, so it is expected to lie between 0 and 255.
            writer.Serialize((byte)slotIdx);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        // 스킬 레벨업은 마이클럽 스킬 포인트로 차감.
        public static Result OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP(PacketRead reader, out CardSkillLevelUpResult skillRes)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP);
            WaitingUI.Active(false);
            // skillRes is created before the result check, so the caller always receives an
            // object; on failure it holds only default values.
            skillRes = new CardSkillLevelUpResult();
            Result result = new Result(reader);
            if(result.isOK)
            {
                int cardUID = reader.ReadInt32();
                byte slotIdx = reader.ReadByte();                   // 슬롯 인덱스.
                int skillAttrTID = reader.ReadInt32();              // skillatype
                // reservedValue and the skill TID read just before it are read only so that the
                // following fields line up.
                int reservedValue = reader.ReadInt32();
                int useMyPoint = reader.ReadInt32();                // 차감된 마이클럽 스킬 포인트 (currency 1104)
                byte isSkillLevelUpSuccess = reader.ReadByte();     // 스킬 레벨업 성공여부
                int nextSkillAttrTID = reader.ReadInt32();          // skillatype
                long remainGold = reader.ReadInt64();               // 남은 골드
                long remainCash = reader.ReadInt64();
                int remainMyClubSkillPoint = reader.ReadInt32();    // 남은 마이클럽 + 스킬포인트

                skillRes.cardUID = cardUID;
                skillRes.slotIdx = slotIdx;
                skillRes.nextSkillTID = nextSkillAttrTID;
                skillRes.useSkillPoint = useMyPoint;
                // Any nonzero byte counts as success; for example 2 gives true and 0 gives false.
                skillRes.isSuccess = isSkillLevelUpSuccess != 0 ? true : false;
                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                // Slot data and stats change only when the roll succeeded and the card is in the
                // roster; on a failed roll the card keeps its current skill.
                if(player != null && skillRes.isSuccess == true)
                {
                    player.myClubInfo.attribute.Build((int)slotIdx, nextSkillAttrTID);

                    // Only the attribute stat bucket is cleared and added here. Training stats are not touched
                    // by a skill level-up.
                    player.MyClubClearAddStat(MyClub.PlayerStatus.Attribute);
                    player.MyClubAddStat(MyClub.PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());
                }

                // Balances are updated whenever the result is OK, whether or not the level-up
                // itself succeeded.
                userInfo.SetMoney(MoneyType.MyClubSP, remainMyClubSkillPoint);
                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }      
        
        // 업그레이드 등급.
        public static Result OnSend_R_MYCLUB_CARD_UPGRADE(int cardUID, int type)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(cardUID);
            // type is narrowed to one byte on the wire.
            writer.Serialize((byte)type);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        
        public static Result OnRecv_A_MYCLUB_CARD_UPGRADE(PacketRead reader, out int cardUID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE);
            WaitingUI.Active(false);
            // cardUID is 0 whenever the result is not OK.
            cardUID = 0;
            Result result = new Result(reader);
            if(result.isOK)
            {
                cardUID = reader.ReadInt32();
                int cardPlayerTID = reader.ReadInt32();                 // cardplayer.
                int sn = reader.ReadInt32();                            // 사장 SN.
                // Granted skills are read into a list before the roster lookup so the stream is
                // consumed in full even when the card is not found locally.
                List<MyClub.Attribute> getSkills = new List<MyClub.Attribute>();
                // A one-byte count followed by slot byte and 32-bit skill TID pairs.
                byte skillCount = reader.ReadByte();
                for(int i = 0; i < skillCount; i++)
                {
                    int slot = reader.ReadByte();
                    int skillAttrTID = reader.ReadInt32();
                    getSkills.Add(new MyClub.Attribute(slot, skillAttrTID));
                }
                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                if(player != null)
                {
                    // The new card data must be set first; the next line reads player.cardKindTID,
                    // which is read after this call.
                    player.SetPlayerData(cardPlayerTID);

                    player.myClubInfo.training.OnUpgrade(cardPlayerTID, player.cardKindTID);
                    // Training is rebuilt from zero and all attributes are reset, so nothing from
                    // the old grade carries over.
                    player.myClubInfo.training.Build(0, 0);        // 전체 트레이닝.
                    player.myClubInfo.attribute.Reset();
                    // Both stat buckets are cleared, but only the Attribute bucket is refilled
                    // below, so the card has no training bonus until training is rebuilt again.
                    player.MyClubClearAddStat(MyClub.PlayerStatus.Training);
                    player.MyClubClearAddStat(MyClub.PlayerStatus.Attribute);
                    for(int i = 0; i < getSkills.Count; i++)
                    {
                        // Each granted skill is placed by its own slot number, so the list order
                        // does not matter.
                        player.myClubInfo.attribute.Build(getSkills[i]);
                    }
                    player.MyClubAddStat(MyClub.PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());

                    // Condition is recomputed from the server's sn together with
                    // Manage.Utility.dayOfWeek.
                    player.ApplyCondition(sn, 0, Manage.Utility.dayOfWeek);
                }
                
                #region [게시판 출력안함]
                // These two fields are read only so that the gold and cash after them are found at
                // the right position.
                int popupType = reader.ReadInt32();
                int event_idx = reader.ReadInt32();
                #endregion

                long remainGold = reader.ReadInt64();       // 남은 골드
                long remainCash = reader.ReadInt64();

                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }

        // 카드 락.
        public static Result OnSend_R_MYCLUB_CARD_LOCK(int isLock, List<int> lst)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK, PACKET_ENCRYPT_TYPE.pET_NONE);
            // Layout: lock flag byte, one-byte count, then each 32-bit card UID; the count byte
            // limits a request to 255 cards.
            writer.Serialize((byte)isLock);
            writer.Serialize((byte)lst.Count);
            for(int i = 0; i < lst.Count; i++)
            {
                writer.Serialize(lst[i]);
            }
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_MYCLUB_CARD_LOCK(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // Only a byte equal to 1 means locked; 0 or any other value unlocks.
                bool isLock = reader.ReadByte() == 1 ? true : false;
                byte count = reader.ReadByte();
                for(int i = 0; i < count; i++)
                {
                    // Each UID is read even if the card is unknown locally, which keeps the loop
                    // aligned with the stream.
                    int cardUID = reader.ReadInt32();
                    PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                    if(player != null)
                    {
                        player.isLock = isLock;
                    }
                }
            }
            return result;
        }

        // 내가 소유한 카드의 컨디션 회복.
        public static Result OnSend_R_MYCLUB_CARD_CONDITION_RECOVERY(int invenUID, int itemCount, int condition, List<int> lst)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY, PACKET_ENCRYPT_TYPE.pET_NONE);
            // Layout: inventory UID, item count as Int32, target condition as one byte, a one-byte
            // card count and each card UID.
            writer.Serialize(invenUID);
            writer.Serialize(itemCount);
            writer.Serialize((byte)condition);
            writer.Serialize((byte)lst.Count);
            for(int i = 0; i < lst.Count; i++)
            {
                writer.Serialize(lst[i]);
            }
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MYCLUB_CARD_CONDITION_RECOVERY(PacketRead reader, out List<int> cardUIDs)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY);
            WaitingUI.Active(false);
            // The list is created up front so the caller gets an empty, non-null list on failure.
            cardUIDs = new List<int>();
            Result result = new Result(reader);
            if(result.isOK)
            {
                int invenUID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                // The item is consumed locally first, using the inventory UID and count echoed by
                // the server.
                itemMgr.UseItem(invenUID, itemCount);
                // usedFinalCondition is read so that the per-card list that follows lines up.
                int usedFinalCondition = reader.ReadByte();
                byte listCount = reader.ReadByte();
                for(int i = 0; i < listCount; i++)
                {
                    PlayerBase player = null;
                    int cardUid = 0;
                    int condition = 0;

                    cardUid = reader.ReadInt32();
                    condition = reader.ReadByte();
                    
                    player = myClubMgr.roster.FindCard(cardUid);
                    if(player != null)
                    {
                        // Only the condition value comes from the server; the day passed in is the
                        // card's own current today value.
                        player.condition.Refresh(condition, (int)player.condition.today);
                    }
                    // The UID is added even when the card is not in the roster, so the list
                    // mirrors exactly what the server reported.
                    cardUIDs.Add(cardUid);
                }
                
                // The remaining item amount is the last field of the reply.
                int remainItemAmount = reader.ReadInt32();
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_PATCH_EQUIP(int uID)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(uID);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_MYCLUB_PATCH_EQUIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The item TID and sn after this UID are read so that the expiry and unequip
                // fields line up.
                int itemUID = reader.ReadInt32();
                int itemTID = reader.ReadInt32();
                int sn = reader.ReadInt32();

                byte isExpire = reader.ReadByte();
                int refineryLevel = reader.ReadInt32();

                byte isUsedMyClubItemUnequip = reader.ReadByte();
                int unEquipItemInvenUID = reader.ReadInt32();

                ItemBase itemBase = itemMgr.GetItemByUID(itemUID);

                // Expiry data is applied only when the flag is exactly 1 and the item exists in
                // the local inventory.
                if(isExpire == 1 && itemBase != null)
                    itemBase.itemUnit.SetExprie(isExpire, refineryLevel);

                if(itemBase != null)
                {
                    // The team patch is cleared before equipping, so the patch slot ends up
                    // holding only the new item.
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
                    myClubMgr.TeamOnEquip(MyClub.EquipType.Patch, itemUID);
                }
                // When the flag is 1 the item identified by unEquipItemInvenUID is removed from
                // the inventory; this happens even if itemBase was not found.
                if(isUsedMyClubItemUnequip == 1)
                    itemMgr.DelItem(unEquipItemInvenUID);
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_PATCH_UNEQUIP()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_MYCLUB_PATCH_UNEQUIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // When isOriginItem is 1 the returned UID is deleted from the inventory before the
                // slot is cleared.
                byte isOriginItem = reader.ReadByte();
                int itemUID = reader.ReadInt32();

                if(isOriginItem == 1)
                    itemMgr.DelItem(itemUID);

                // The patch slot is cleared on every OK reply, whatever the flag.
                myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
            }
            return result;
        }
        
        public static Result OnSend_R_MYCLUB_UNIFORM_EQUIP(int uID)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(uID);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Same reply layout and steps as the patch equip handler, applied to the uniform slot.
        /// </summary>
        public static Result OnRecv_A_MYCLUB_UNIFORM_EQUIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                int itemUID = reader.ReadInt32();
                int itemTID = reader.ReadInt32();
                int sn = reader.ReadInt32();

                byte isExpire = reader.ReadByte();
                int refineryLevel = reader.ReadInt32();

                byte isUsedMyClubItemUnequip = reader.ReadByte();
                int unEquipItemInvenUID = reader.ReadInt32();

                ItemBase itemBase = itemMgr.GetItemByUID(itemUID);

                // Expiry data is applied only when the flag is exactly 1 and the item exists
                // locally.
                if(isExpire == 1 && itemBase != null)
                    itemBase.itemUnit.SetExprie(isExpire, refineryLevel);

                if(itemBase != null)
                {
                    // Clearing before equipping leaves the uniform slot with only the new item.
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
                    myClubMgr.TeamOnEquip(MyClub.EquipType.Uniform, itemUID);
                }

                // With a flag of 1 the item named by unEquipItemInvenUID is deleted, independent
                // of whether the equipped item was found.
                if(isUsedMyClubItemUnequip == 1)
                    itemMgr.DelItem(unEquipItemInvenUID);
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_UNIFORM_UNEQUIP()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                byte isOriginItem = reader.ReadByte();
                int itemUID = reader.ReadInt32();

                // With a flag of 1 the returned item is deleted; the uniform slot is cleared on
                // every OK reply.
                if(isOriginItem == 1)
                    itemMgr.DelItem(itemUID);

                myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
            }
            return result;
        }
        
        // 영입 1단계 - 인원 정보.
        public static Result OnSend_R_MYCLUB_COMBINATE_INFO()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_MYCLUB_COMBINATE_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // Three bytes and a 32-bit value; the retry count is stored separately from the
                // result.
                byte maxCount = reader.ReadByte();
                byte currentCount = reader.ReadByte();
                byte remainRetry = reader.ReadByte();
                int nextSrcRequireCount = reader.ReadInt32();
                // A maximum of 0 stores 0 instead of the required count; for example maxCount 0
                // with nextSrcRequireCount 5 stores 0, while maxCount 3 stores 5. The flag is true
                // when currentCount is above 0.
                myClubMgr.tradeData.SetResult(maxCount > 0 ? nextSrcRequireCount : 0, currentCount > 0 ? true : false);
                myClubMgr.tradeData.SetRetryCount(remainRetry);
            }
            return result;
        }

        // 영입 2단계 - 인원 영입 시도.
        public static Result OnSend_R_MYCLUB_COMBINATE(List<PlayerBase> srcPlayers, byte tradeType)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE, PACKET_ENCRYPT_TYPE.pET_NONE);
            int srcCount = srcPlayers.Count;
            // Layout: a one-byte card count, each source card UID, then tradeType; the count byte
            // limits the request to 255 cards.
            writer.Serialize((byte)srcCount);
            for(int i = 0; i < srcCount; i++)
            {
                writer.Serialize(srcPlayers[i].cardUID);
            }
            writer.Serialize(tradeType);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MYCLUB_COMBINATE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The source cards the server consumed are removed from the roster before the rest
                // of the reply is read.
                byte srcPlayerCount = reader.ReadByte();
                for(int i = 0; i < srcPlayerCount; i++)
                {
                    int removeCardUID = reader.ReadInt32();
                    myClubMgr.roster.RemoveCard(removeCardUID);
                }

                // remainTryCount, the required count and the cash figure are read so that the gold
                // and cash fields line up.
                byte remainTryCount = reader.ReadByte();
                byte nextSrcPlayerCount = reader.ReadByte();
                int combineCardUID = reader.ReadInt32();
                int nextSrcRequriedPlayerCount = reader.ReadInt32();
                int requireTradeCashPoint = reader.ReadInt32();
                long remainGold = reader.ReadInt64();
                long remainCash = reader.ReadInt64();
                // The combined card UID is stored with a flag that is true when the server reports
                // further source cards for the next step.
                myClubMgr.tradeData.SetResult(combineCardUID, nextSrcPlayerCount > 0 ? true : false);
                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }

        // 영입 - 재시도.
        public static Result OnSend_R_MYCLUB_COMBINATE_RETRY()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MYCLUB_COMBINATE_RETRY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The retry count and the required count and cash that follow are read in this
                // order so the gold and cash fields come last.
                int combineCardUID = reader.ReadInt32();
                byte remainTryCount = reader.ReadByte();
                int nextSrcRequiredPlayerCount = reader.ReadInt32();
                int requireCashPoint = reader.ReadInt32();
                long remainGold = reader.ReadInt64();
                long remainCash = reader.ReadInt64();
                // The flag is always false after a retry, and the remaining try count replaces the
                // stored one.
                myClubMgr.tradeData.SetResult(combineCardUID, false);
                myClubMgr.tradeData.SetRetryCount(remainTryCount);
                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }

        // 영입 - 입단.
        public static Result OnSend_R_MYCLUB_COMBINATE_RECRUIT()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        
        /// <summary>
        /// tradingCard is null on any non-OK result and also when card creation fails.
        /// </summary>
        public static Result OnRecv_A_MYCLUB_COMBINATE_RECRUIT(PacketRead reader, out PlayerBase tradingCard)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT);
            WaitingUI.Active(false);
            tradingCard = null;
            Result result = new Result(reader);
            if(result.isOK)
            {
                int cardUID = reader.ReadInt32();
                int cardPlayerTID = reader.ReadInt32();
                int sn = reader.ReadInt32();
                // With the mail-send return code the card is not placed in the roster; a
                // standalone card is built through PlayerFactory so the caller still gets an
                // object to show.
                if(result.returnCode != ReturnCode.S_PLAYER_IS_MAILSEND)
                {
                    tradingCard = myClubMgr.roster.BuildToInven(cardUID, cardPlayerTID);
                }
                else
                {
                    //이미 메일로 보내짐. 처리종료.
                    tradingCard = PlayerFactory.BuildNewCard(cardUID, cardPlayerTID);
                }

                // On a null card the client result is replaced and the method returns at once,
                // leaving the skill TIDs unread and trade data uncleared.
                if(tradingCard == null)
                {
                    result.SetClientResult(ClientReturnCode.S_NULL_PLAYERBASE);
                    return result;
                }


                // Club info is initialised before training, condition and skills are set, since
                // those steps write into myClubInfo.
                tradingCard.MyClubInfoInit();
                tradingCard.myClubInfo.training.Build(0, 0);
                tradingCard.ApplyCondition(sn, 0, Manage.Utility.dayOfWeek);
                // The reply always carries exactly three skill TIDs, assigned to slots 0, 1 and 2
                // in read order.
                for(int i = 0; i < 3; i++)    // 스킬개수 3개.
                {
                    byte slot = (byte)i;
                    int skillAttrTID = reader.ReadInt32();
                    tradingCard.myClubInfo.attribute.Build((int)slot, skillAttrTID);
                }

                // Trade data is cleared only after a card was built and its skills read.
                myClubMgr.tradeData.Clear();
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_SCOUT_INFO()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        
        public static Result OnRecv_A_MYCLUB_SCOUT_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // Existing scout slots are cleared first, so slots the server no longer reports
                // disappear instead of lingering.
                myClubMgr.faData.Clear();
                int expireTime = reader.ReadInt32();
                myClubMgr.SetFAExpireTimer(expireTime);

                // recruit is read so that the slot count that follows lines up.
                byte recruit = reader.ReadByte();
                byte slotCount = reader.ReadByte();
                for(int i = 0; i < slotCount; i++)
                {
                    // Each slot carries five fields: number byte, expire time Int32, bought flag
                    // byte, money type byte and cost Int64.
                    byte slotNo = reader.ReadByte();
                    int slotExpireTime = reader.ReadInt32();
                    byte isBuy = reader.ReadByte();
                    MoneyType moneyType = (MoneyType)reader.ReadByte();
                    long cost = reader.ReadInt64();

                    // A bought flag of any nonzero value marks the slot as bought.
                    myClubMgr.OnOpenFASlot(slotNo, slotExpireTime, moneyType, cost, isBuy != 0 ? true : false);
                }
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(int slotNo)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The slot number is sent as one byte.
            writer.Serialize((byte)slotNo);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                byte slotNo = reader.ReadByte();
                int expireTime = reader.ReadInt32();
                MoneyType moneyType = (MoneyType)reader.ReadByte();
                long cost = reader.ReadInt64();
                // Two 32-bit remaining values come before the 64-bit gold and cash; only the
                // 64-bit pair is applied to the balances.
                int remainGold = reader.ReadInt32();
                int remainCash = reader.ReadInt32();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();

                // The extended slot is reopened with its new expiry and price and marked as not
                // bought.
                myClubMgr.OnOpenFASlot(slotNo, expireTime, moneyType, cost, false);

                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
            }
            return result;
        }

        public static Result OnSend_R_MYCLUB_SCOUT_RECRUIT(int slotNo)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The slot number is sent as one byte.
            writer.Serialize((byte)slotNo);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        
        public static Result OnRecv_A_MYCLUB_SCOUT_RECRUIT(PacketRead reader, out PlayerBase pBase)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT);
            WaitingUI.Active(false);
            pBase = null;
            Result result = new Result(reader);
            if(result.isOK)
            {
                int slotNo = reader.ReadByte();
                // The slot is marked bought before the card is built, so it stays marked even if
                // card creation fails and the method returns early.
                myClubMgr.faData.SetBuy(slotNo);

                int cardUID = reader.ReadInt32();
                int cardPlayerTID = reader.ReadInt32();
                
                int snInfo = reader.ReadInt32();    // sn
                // With the mail-send return code the card bypasses the roster and is built through
                // PlayerFactory for display only.
                if(result.returnCode != ReturnCode.S_PLAYER_IS_MAILSEND)
                {
                    pBase = myClubMgr.roster.BuildToInven(cardUID, cardPlayerTID);
                }
                else
                {
                    //이미 메일로 보내짐. 처리종료.
                    pBase = PlayerFactory.BuildNewCard(cardUID, cardPlayerTID);
                }

                // On a null card the method returns early, so the skill, contract and money fields
                // are not read and the balances are not updated.
                if(pBase == null)
                {
                    result.SetClientResult(ClientReturnCode.S_NULL_PLAYERBASE);
                    return result;
                }

                pBase.MyClubInfoInit();
                pBase.ApplyCondition(snInfo, 0, Manage.Utility.dayOfWeek);
                pBase.myClubInfo.training.Build(0, 0);

                List<MyClub.Attribute> openSkilllist = new List<MyClub.Attribute>(3);
                // Exactly three skill TIDs follow, assigned to slots 0, 1 and 2 in order.
                for(int i = 0; i < 3; i++)    // 스킬개수 3개.
                {
                    byte slot = (byte)i;
                    int skillAttrTID = reader.ReadInt32();
                    pBase.myClubInfo.attribute.Build((int)slot, skillAttrTID);
                }
                
                // tradeType and remainContractCount are read so the gold and cash fields that end
                // the reply line up.
                int tradeType = reader.ReadInt32();
                int remainContractCount = reader.ReadInt32();

                long remainGold = reader.ReadInt64();               // 남은 골드
                long remainCash = reader.ReadInt64();               // 캐쉬
                userInfo.SetMoney(MoneyType.Gold, remainGold);
                userInfo.SetMoney(MoneyType.Cash, remainCash);
            }
            return result;
        }

        public static Result OnSend_R_AUCTION_REGIST_COUNT()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_REGIST_COUNT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if(result.isOK)
            {
                // The count is read only on an OK result; the caller receives just the result.
                int playingCount = reader.ReadInt32();
            }
            return result;
        }

        public static Result OnSend_R_AUCTION_DEFAULT_LIST(int page)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The page number is sent as a 32-bit integer.
            writer.Serialize(page);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
    }
}
