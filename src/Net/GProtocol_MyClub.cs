/*
 * Client side of the MyClub packet protocol: each request method is paired with a handler for the
 * server's answer to that request. A send method claims a per-protocol lock through Packet.Lock,
 * usually raises the waiting overlay, writes fields in a fixed order and reports whether
 * SendPacketEx succeeded. The matching receive method releases that lock and hides the overlay. It
 * then builds a Result from the reader and reads the payload only when that result is OK, in
 * exactly the order the server wrote it. Roster moves are bracketed by myClubMgr.ResetBuffs and
 * ReSettingBuffs so team buffs are recomputed from the new lineup.
 */
using System.Collections.Generic;
using Manage;
using MyClub;
using UnityEngine;

namespace Net
{
	/// <summary>
	/// MyClub
	/// </summary>
	public static partial class GProtocol
	{
		#region Join & MyInfo

		/// <summary>
		/// 소속 유저 정보 요청
		/// </summary>
		public static Result OnSend_R_MYCLUB_INFO()
		{
			// A second request of the same type is refused with Result.Locked until the matching
			// receive handler calls Packet.Unlock, so only one R_MYCLUB_INFO can be in flight.
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_INFO))
				return Result.Locked;

			// The overlay raised here is hidden again in OnRecv_A_MYCLUB_INFO.
			WaitingUI.Active(true);

			// Requests in this file are built with PACKET_ENCRYPT_TYPE.pET_NONE; this one carries
			// no body beyond the protocol type.
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
			// Result.OK only means the packet was handed off; the data arrives later through the
			// receive handler.
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 소속 유저 정보 받음
		/// </summary>
		public static Result OnRecv_A_MYCLUB_INFO(PacketRead reader)
		{
			// The lock and overlay are released before the result is inspected, so a failure reply
			// also frees the protocol for a new request.
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_INFO);
			WaitingUI.Active(false);

			// Building the Result consumes the result header from the reader; every later read
			// depends on this happening first.
			Result result = new Result(reader);
			if (result.isOK)
			{
				// 팀 엠블럼 tid
				myClubMgr.SetTeamGroupTID(reader.ReadByte());
				// my club point
				userInfo.SetMoney(MoneyType.MyClubTP, reader.ReadInt64());
				// my club team super point
				int mySP = 0;
				// Team SP is set to zero locally and is not read from the packet, so the next
				// field on the wire is the Int32 club SP.
				userInfo.SetMoney(MoneyType.MyClubTeamSP, mySP);
				// my club super point
				int spValue = reader.ReadInt32();
				userInfo.SetMoney(MoneyType.MyClubSP, spValue);
				// 카드
				myClubMgr.roster.Cleanup();
				// Cleanup empties the roster before new capacities are set, so every info reply
				// rebuilds the cards from scratch rather than merging.
				myClubMgr.roster.ResetInvenMaxCount(reader.ReadInt16());
				myClubMgr.roster.ResetStorageMaxCount(reader.ReadInt16());
				// 스포츠, 하이라이트 순위
				int sRank = reader.ReadInt32();
				int hRank = reader.ReadInt32();
				// The action and highlight rankings are stored on their separate versus entries,
				// each with its own fixed first argument.
				myClubMgr.versus.action.curRank.SetRank(3, sRank);
				myClubMgr.versus.highlight.curRank.SetRank(4, hRank);
				// Patch and uniform uids are held in locals and applied only at the end, after the
				// roster and staff are rebuilt.
				int patchUid = reader.ReadInt32();
				int uniformUid = reader.ReadInt32();
				short resCnt = reader.ReadInt16();
				// Each card record has a fixed layout. All of its fields are read before
				// BuildToInven is called, so a null player still leaves the reader at the next
				// record.
				for (int i = 0; i < resCnt; i++)
				{
					int accountID = reader.ReadInt32();
					int cardUID = reader.ReadInt32();
					// The position byte is read to advance the reader; lineup placement comes from
					// the separate lineup list further down.
					byte position = reader.ReadByte();
					byte isLockInt = reader.ReadByte();
					// 훈련
					int trainingExp = reader.ReadInt32();
					byte trainingLv = reader.ReadByte();
					// 컨디션
					int condTID = reader.ReadInt32();
					byte condQuality = reader.ReadByte();
					byte useStamina = reader.ReadByte();
					byte fatigue = reader.ReadByte();
					double targetPlayTime = reader.ReadDouble();
					// The current day of week is taken once per record and is passed to
					// ApplyCondition.
					var curDayOfWeek = Manage.Utility.dayOfWeek;
					// 훈련 스탯
					var status = StatUnit.Build();
					// Exactly 21 bytes follow, assigned in order to PlayerDetailStat values 0
					// through 20; for example, the first byte goes to stat 0.
					for (int j = 0; j < 21; j++)
						status.Add((PlayerDetailStat)j, reader.ReadByte());
					// 속성
					List<Attribute> attrs = new List<Attribute>();
					// Three attribute tids follow, and each is tagged with its slot number 0, 1 or
					// 2.
					for (int j = 0; j < 3; j++)
					{
						int attrTID = reader.ReadInt32();
						attrs.Add(new Attribute(j, attrTID));
					}
					// 컨디션, 훈련 & 속성 정보 적용
					var player = myClubMgr.roster.BuildToInven(accountID, cardUID);
					if (player != null)
					{
						player.useStamina = useStamina;
						player.fatigue = fatigue;
						player.isLock = isLockInt != 0;
						// 소속 초기화
						player.MyClubInfoInit();
						player.MyClubAddStat(PlayerStatus.Training, status);
						// 훈련
						player.myClubInfo.training.Build(trainingExp, trainingLv);
						// 속성
						for (int j = 0; j < attrs.Count; j++)
							player.myClubInfo.attribute.Build(attrs[j]);
						// GetStat is taken after the loop above, so the stat reflects all three
						// attributes.
						player.MyClubAddStat(PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());
						// 컨디션
						player.ApplyCondition(condTID, condQuality, curDayOfWeek);
						// A condition tid below 1 is still applied; it only produces a warning log
						// with the card uid.
						if(condTID < 1)
							Debug.LogWarningFormat("Player uID :{0} condition tID : {1}", player.cardUID, condTID);
					}
				}

				// Each entry moves an already-built card from the inventory into a lineup slot,
				// using the index and position given by the server.
				byte invenCnt = reader.ReadByte();
				for (int i = 0; i < invenCnt; i++)
				{
					int cardUID = reader.ReadInt32();

					byte position = reader.ReadByte();
					byte lineupIndex = reader.ReadByte();
					myClubMgr.roster.MoveInvenToLineup(cardUID, lineupIndex, (PlayerPosition)position);
				}

				// Cards listed here are moved from the inventory to storage; cards in neither list
				// stay in the inventory.
				byte storageCnt = reader.ReadByte();
				for (int i = 0; i < storageCnt; i++)
				{
					int cardUID = reader.ReadInt32();

					myClubMgr.roster.MoveInvenToStorage(cardUID);
				}

				// 무조건 순서대로
				byte staffCnt = reader.ReadByte();
				for (int i = 0; i < staffCnt; i++)
				{
					// The type byte selects the handler. Head coach goes to ApplyTeamHeadCoach,
					// and the three staff types go to ApplyStaff. Any other type is read and
					// dropped, and grade is read but unused.
					MyClubStaffConstData.Type type = (MyClubStaffConstData.Type)reader.ReadByte();
					int tID = reader.ReadInt32();
					byte grade = reader.ReadByte();
					int applied = reader.ReadInt32();

					switch (type)
					{
						case MyClubStaffConstData.Type.HeadCoach:
							myClubMgr.ApplyTeamHeadCoach(tID, applied);
							break;
						case MyClubStaffConstData.Type.Farm:
						case MyClubStaffConstData.Type.Scouter:
						case MyClubStaffConstData.Type.Trainer:
							myClubMgr.ApplyStaff(type, tID, applied);
							break;
					}
				}

				// 착용 여부
				myClubMgr.TeamUnEquip(EquipType.Patch);
				myClubMgr.TeamUnEquip(EquipType.Uniform);
				// Both slots are cleared first and then re-equipped with the uids read near the
				// top of the packet.
				myClubMgr.TeamOnEquip(EquipType.Patch, patchUid);
				myClubMgr.TeamOnEquip(EquipType.Uniform, uniformUid);
				// Load state advances only after the whole roster, staff and equipment have been
				// applied.
				myClubMgr.SetLoadState(LoadState.SeasonInfo);
			}

			return result;
		}

		/// <summary>
		/// 메인 화면 유저 정보 요청 (레벨, 프로셋 국적, 순위정보)
		/// </summary>
		public static Result OnSend_R_MYCLUB_MAININFO()
		{
			// Unlike most requests here, this one does not raise the waiting overlay, and its
			// handler does not hide it.
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_MAININFO))
				return Result.Locked;

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_MAININFO, PACKET_ENCRYPT_TYPE.pET_NONE);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 메인 화면 유저 정보 받음
		/// </summary>
		public static Result OnRecv_A_MYCLUB_MAININFO(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_MAININFO);

			Result result = new Result(reader);
			if (result.isOK)
			{
				// The level arrives as one byte and is widened to int before SetMyInfo.
				int accountLV = reader.ReadByte();
				int accountEXP = reader.ReadInt32();
				int ranking = reader.ReadInt32();

				myClubMgr.mainMenuInfo.SetMyInfo(accountEXP, ranking, accountLV);

				// Action Ranker
				myClubMgr.mainMenuInfo.rankers.Clear();

				// The ranker count is one byte; each ranker entry is an account id, a name string
				// and a ranking.
				int rankerCount = reader.ReadByte();
				for (int i = 0; i < rankerCount; i++)
				{
					MainMenu.Ranker ranker = new MainMenu.Ranker();
					ranker.accountID = reader.ReadInt32();
					ranker.accountName = reader.ReadString();
					ranker.ranking = reader.ReadInt32();

					// Group key 0 holds the action rankers, and group key 1 holds the highlight
					// rankers.
					myClubMgr.mainMenuInfo.rankers.Add(0, ranker);
				}

				// Each group is padded up to five entries with empty placeholders ranked after the
				// real ones. For example, 3 real rankers add two placeholders ranked 4 and 5. At 5
				// or more, no padding is added.
				for (int i = 0; i < 5 - rankerCount; i++)
				{
					MainMenu.Ranker ranker = new MainMenu.Ranker();
					ranker.accountID = 0;
					ranker.accountName = null;
					ranker.ranking = rankerCount + 1 + i;

					myClubMgr.mainMenuInfo.rankers.Add(0, ranker);
				}
				
				// Highlight Ranker
				rankerCount = reader.ReadByte();
				// Highlight rankers use the same layout and padding, stored under group key 1.
				for (int i = 0; i < rankerCount; i++)
				{
					MainMenu.Ranker ranker = new MainMenu.Ranker();
					ranker.accountID = reader.ReadInt32();
					ranker.accountName = reader.ReadString();
					ranker.ranking = reader.ReadInt32();

					myClubMgr.mainMenuInfo.rankers.Add(1, ranker);
				}

				for (int i = 0; i < 5 - rankerCount; i++)
				{
					MainMenu.Ranker ranker = new MainMenu.Ranker();
					ranker.accountID = 0;
					ranker.accountName = null;
					ranker.ranking = rankerCount + 1 + i;

					myClubMgr.mainMenuInfo.rankers.Add(1, ranker);
				}
				// Sorting runs once, after both groups, including their placeholders, are filled.
				myClubMgr.mainMenuInfo.rankers.Sort();
			}

			return result;
		}
		#endregion

		#region Create

		/// <summary>
		/// 팀 생성 요청
		/// </summary>
		public static Result OnSend_R_MYCLUB_CREATE(byte TeamGroupUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CREATE))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CREATE, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The team group id is sent as a single byte, and the reply echoes the chosen value
			// back.
			writer.Serialize(TeamGroupUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 팀 생성 응답
		/// </summary>
		public static Result OnRecv_A_MYCLUB_CREATE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CREATE);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				// The echoed team group id is stored before the club is flagged as just created.
				myClubMgr.SetTeamGroupTID(reader.ReadByte());
				myClubMgr.SetCreate(CreateState.NowCreate);
			}

			return result;
		}

		#endregion

		#region MyClub Function

		/// <summary>
		/// 파밍존 확장
		/// </summary>
		public static Result OnSend_R_MYCLUB_FARM_EXTEND(short currentStorageSize)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The client sends its current farm size; the reply carries the new maximum.
			writer.Serialize(currentStorageSize);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 파밍존 확장 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_FARM_EXTEND(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				// Account id and currency type are read only to advance the reader. The gold and
				// cash that follow replace the local balances outright.
				int accountID = reader.ReadInt32();
				int currentCurrencyType = reader.ReadInt32();
				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);

				short max = reader.ReadInt16();
				// The new farm size from the server becomes the storage capacity.
				myClubMgr.roster.ResetStorageMaxCount(max);
			}

			return result;
		}

		/// <summary>
		/// 보유창고 확장
		/// </summary>
		public static Result OnSend_R_MYCLUB_INVENTORY_EXTEND(short currentInvenSize)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize(currentInvenSize);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 보유창고 확장 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_INVENTORY_EXTEND(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int accountID = reader.ReadInt32();
				int currentCurrencyType = reader.ReadInt32();
				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);

				short max = reader.ReadInt16();
				// Same reply layout as farm extend, but the new size becomes the inventory
				// capacity.
				myClubMgr.roster.ResetInvenMaxCount(max);
			}

			return result;
		}

		/// <summary>
		/// 파밍존 선수 등록
		/// </summary>
		public static Result OnSend_R_MYCLUB_FARM_REGIST(List<PlayerBase> lst)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The count is written as one byte, so it holds 0 to 255. One card uid follows per
			// player, in list order.
			writer.Serialize((byte)lst.Count);
			for(int i = 0; i < lst.Count; ++i)
				writer.Serialize(lst[i].cardUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 파밍존 선수 등록 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_FARM_REGIST(PacketRead reader, out LineupMoveInfo info)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST);
			WaitingUI.Active(false);
			info = new LineupMoveInfo();
			Result result = new Result(reader);
			if (result.isOK)
			{
				// Buffs are reset before any card moves and re-applied after all moves, so buff
				// totals reflect only the final roster.
				myClubMgr.ResetBuffs();
				byte count = reader.ReadByte();
				for(int i = 0; i < count; ++i)
				{
					int uid = reader.ReadInt32();
					// Only the first moved player is kept in info.playerBase, for the caller.
					var player = myClubMgr.roster.MoveInvenToStorage(uid);
					if(info.playerBase == null)
						info.playerBase = player;
				}
				// info.count is the number of players beyond the first: 3 moved gives 2, and 0
				// moved gives -1.
				info.count = count -1;
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}

		/// <summary>
		/// 파밍존 선수 등록 취소
		/// </summary>
		public static Result OnSend_R_MYCLUB_FARM_REGIST_CANCEL(List<PlayerBase> lst)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize((byte)lst.Count);
			for (int i = 0; i < lst.Count; ++i)
				writer.Serialize(lst[i].cardUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 파밍존 선수 등록 취소 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_FARM_REGIST_CANCEL(PacketRead reader, out LineupMoveInfo info)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL);
			WaitingUI.Active(false);
			info = new LineupMoveInfo();
			Result result = new Result(reader);
			if (result.isOK)
			{
				myClubMgr.ResetBuffs();
				byte count = reader.ReadByte();
				for (int i = 0; i < count; ++i)
				{
					int uid = reader.ReadInt32();
					// Reverse of farm registration: each listed card moves from storage back to
					// the inventory, and info is filled the same way.
					var player = myClubMgr.roster.MoveStorageToInven(uid);
					if(info.playerBase == null)
						info.playerBase = player;
				}
				info.count = count -1;
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}

		/// <summary>
		/// 파밍존 선수 등록,취소
		/// </summary>
		public static Result OnSend_R_MYCLUB_FARM_CHANGE(List<int> Registlst, List<int> Cancellst)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The registrations and cancellations are each written as a one-byte count followed by
			// int card uids, registrations first.
			writer.Serialize((byte)Registlst.Count);
			for (int i = 0; i < Registlst.Count; ++i)
				writer.Serialize(Registlst[i]);

			writer.Serialize((byte)Cancellst.Count);
			for (int i = 0; i < Cancellst.Count; ++i)
				writer.Serialize(Cancellst[i]);

			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 파밍존 선수 등록,취소 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_FARM_CHANGE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				myClubMgr.ResetBuffs();
				byte count = reader.ReadByte();
				// Both uid lists are read only to advance the reader. This handler moves no cards
				// and only resets and re-applies buffs.
				for (int i = 0; i < count; ++i)
				{
					int uid = reader.ReadInt32();
				}

				count = reader.ReadByte();
				for (int i = 0; i < count; ++i)
				{
					int uid = reader.ReadInt32();
				}
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}


		/// <summary>
		/// 라인업 카드 교체
		/// </summary>
		public static Result OnSend_R_MYCLUB_LINEUP_SWAP(int srcUID, int dstUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The source uid is written before the destination uid; the reply carries each card's
			// uid, slot index and position.
			writer.Serialize(srcUID);
			writer.Serialize(dstUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 라인업 카드 교체 결과
		/// </summary>
		public static Result OnRecv_A_MYCLUB_LINEUP_SWAP(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int uid = reader.ReadInt32();
				byte index = reader.ReadByte();
				byte pos = reader.ReadByte();
				int invenUid = reader.ReadInt32();
				byte invenIndex = reader.ReadByte();
				byte invenPos = reader.ReadByte();
				
				myClubMgr.ResetBuffs();
				// Both cards are looked up in the lineup. The swap is applied locally first, and
				// then the local slots are checked against the server's values.
				if (!myClubMgr.roster.SwapPlayer(uid, RosterType.Lineup, invenUid, RosterType.Lineup))
				{
					result.SetClientResult(1);//"라인업에 선수가 존재하지 않습니다."
					return result;
				}
				var player = myClubMgr.roster.FindCard(uid, RosterType.Lineup);
				var invenPlayer = myClubMgr.roster.FindCard(invenUid, RosterType.Lineup);
				if (player == null || invenPlayer == null)
				{
					result.SetClientResult(2);//"해당 타입에 선수가 없습니다."
					return result;
				}

				// Each check returns at its first mismatch with a client-side result code, so
				// later checks are not run.
				if(player.slotIndex != index)
				{
					result.SetClientResult(3);//"선수 index가 다릅니다."
					return result;
				}

				if(invenPlayer.slotIndex != invenIndex)
				{
					result.SetClientResult(4);//"보유 선수 index가 다릅니다."
					return result;
				}
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}

		/// <summary>
		/// 라인업에 카드 등록 (보유창고 -> 라인업)
		/// </summary>
		public static Result OnSend_R_MYCLUB_LINEUP_REGIST_FROM_INVEN(int lineupCardUID, int invenCardUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The inventory card uid goes on the wire first, the reverse of the parameter order.
			writer.Serialize(invenCardUID);
			writer.Serialize(lineupCardUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 라인업에 카드 등록 결과 (보유창고 -> 라인업)
		/// </summary>
		public static Result OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int invenUid = reader.ReadInt32();
				byte invenIndex = reader.ReadByte();
				byte invenPos = reader.ReadByte();
				int lineupUid = reader.ReadInt32();

				myClubMgr.ResetBuffs();
				// After the swap, the former lineup card is searched for in the inventory and the
				// former inventory card in the lineup.
				if (!myClubMgr.roster.SwapPlayer(lineupUid, RosterType.Lineup, invenUid, RosterType.Inven))
				{
					result.SetClientResult(1);//"라인업에 선수가 존재하지 않습니다."
					return result;
				}
				var player = myClubMgr.roster.FindCard(lineupUid, RosterType.Inven);
				var invenPlayer = myClubMgr.roster.FindCard(invenUid, RosterType.Lineup);
				if (player == null || invenPlayer == null)
				{
					result.SetClientResult(2);//"해당 타입에 선수가 없습니다."
					return result;
				}

				// Both the slot index and the position of the card that entered the lineup must
				// match the server's reply.
				if (invenPlayer.slotIndex != invenIndex || invenPlayer.position != (PlayerPosition)invenPos)
				{
					result.SetClientResult(3);//"선수 index 또는 position이 다릅니다."
					return result;
				}
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}

		/// <summary>
		/// 라인업에 카드 등록 (파밍존 -> 라인업)
		/// </summary>
		public static Result OnSend_R_MYCLUB_LINEUP_REGIST_FROM_FARM(int lineupCardUID, int storageCardUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM, PACKET_ENCRYPT_TYPE.pET_NONE);
			// As with the inventory variant, the storage card uid is written before the lineup
			// card uid.
			writer.Serialize(storageCardUID);
			writer.Serialize(lineupCardUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 라인업에 카드 등록 결과 (파밍존 -> 라인업)
		/// </summary>
		public static Result OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int storageUid = reader.ReadInt32();
				byte storageIndex = reader.ReadByte();
				byte storagePos = reader.ReadByte();
				int lineupUid = reader.ReadInt32();

				myClubMgr.ResetBuffs();
				// Same flow as registering from the inventory, except the lineup card is exchanged
				// with a storage card.
				if (!myClubMgr.roster.SwapPlayer(lineupUid, RosterType.Lineup, storageUid, RosterType.Storage))
				{
					result.SetClientResult(1);//"라인업에 선수가 존재하지 않습니다."
					return result;
				}
				var player = myClubMgr.roster.FindCard(lineupUid, RosterType.Storage);
				var storagePlayer = myClubMgr.roster.FindCard(storageUid, RosterType.Lineup);
				if (player == null || storagePlayer == null)
				{
					result.SetClientResult(2);//"해당 타입에 선수가 없습니다."
					return result;
				}

				if (storagePlayer.slotIndex != storageIndex || storagePlayer.position != (PlayerPosition)storagePos)
				{
					result.SetClientResult(3);//"선수 index가 다릅니다."
					return result;
				}
				myClubMgr.ReSettingBuffs();
			}

			return result;
		}

		/// <summary>
		/// Requests an exchange of position between two lineup cards, sending the source uid before
		/// the destination uid.
		/// </summary>
		public static Result OnSend_R_MYCLUB_POSITION_SWAP(int srcUID, int dstUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize(srcUID);
			writer.Serialize(dstUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// The position swap changes no buffs here; it only swaps the positions and checks both
		/// against the server's values.
		/// </summary>
		public static Result OnRecv_A_MYCLUB_POSITION_SWAP(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int srcUID = reader.ReadInt32();
				byte srcIndex = reader.ReadByte();
				byte srcPos = reader.ReadByte();
				int dstUID = reader.ReadInt32();
				byte dstIndex = reader.ReadByte();
				byte dstpos = reader.ReadByte();
				// SwapPosition is given only the two uids. The slot indexes in the reply are read
				// but not compared.
				if (!myClubMgr.roster.SwapPosition(srcUID, dstUID))
				{
					result.SetClientResult(1);//"라인업에 선수가 존재하지 않습니다."
					return result;
				}
				var srcPlayer = myClubMgr.roster.FindCard(srcUID, RosterType.Lineup);
				var dstPlayer = myClubMgr.roster.FindCard(dstUID, RosterType.Lineup);
				if (srcPlayer == null || dstPlayer == null)
				{
					result.SetClientResult(2);//"해당 타입에 선수가 없습니다."
					return result;
				}

				if (srcPlayer.position != (PlayerPosition)srcPos)
				{
					result.SetClientResult(3);//"선수의 포지션이 다릅니다."
					return result;
				}
				if (dstPlayer.position != (PlayerPosition)dstpos)
				{
					result.SetClientResult(4);//"타겟 선수의 포지션이 다릅니다."
					return result;
				}
			}

			return result;
		}

		/// <summary>
		/// Each optimizer entry is written as a card uid, a one-byte lineup index and a one-byte
		/// position. The second list follows as a one-byte count and int uids.
		/// </summary>
		public static Result OnSend_R_MYCLUB_LINEUP_AUTOSETTING(List<OptimizerData> opList, List<int> secondList)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING))
				return Result.Locked;

			// The overlay is raised only if it is not already showing.
			if (!WaitingUI.main.isActive)
				WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize((byte)opList.Count);
			for (int i = 0; i < opList.Count; ++i)
			{
				writer.Serialize(opList[i].cardUID);
				writer.Serialize((byte)opList[i].lineupIndex);
				writer.Serialize((byte)opList[i].position);
			}

			// A null second list is sent as an empty list, with a count of 0.
			if (secondList == null)
				writer.Serialize((byte)0);
			else
			{
				writer.Serialize((byte)secondList.Count);
				for (int i = 0; i < secondList.Count; ++i)
					writer.Serialize(secondList[i]);
			}
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		public static Result OnRecv_A_MYCLUB_LINEUP_AUTOSETTING(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				myClubMgr.ResetBuffs();
				// All cards are returned to the inventory first. The reply's lineup and storage
				// lists are then replayed the same way as in OnRecv_A_MYCLUB_INFO.
				myClubMgr.roster.MoveInvenAll();

				byte lineupCnt = reader.ReadByte();
				for (int i = 0; i < lineupCnt; i++)
				{
					int cardUID = reader.ReadInt32();
					byte lineupIndex = reader.ReadByte();
					byte position = reader.ReadByte();

					myClubMgr.roster.MoveInvenToLineup(cardUID, lineupIndex, (PlayerPosition)position);
				}

				byte storageCnt = reader.ReadByte();
				for (int i = 0; i < storageCnt; i++)
				{
					int cardUID = reader.ReadInt32();

					myClubMgr.roster.MoveInvenToStorage(cardUID);
				}

				myClubMgr.ReSettingBuffs();
			}

			return result;
		}
		#endregion

		#region Staff
		/// <summary>
		/// 단장 영입 요청
		/// </summary>
		public static Result OnSend_R_MYCLUB_HEADCOACH_RECRUIT(int isNew, int nCost)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
			// isNew is sent as one byte, followed by the cost as an int.
			writer.Serialize((byte)isNew);
			writer.Serialize(nCost);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 단장 영입 응답
		/// </summary>
		public static Result OnRecv_A_MYCLUB_HEADCOACH_RECRUIT(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				byte gType = reader.ReadByte();
				byte index = reader.ReadByte();
				// 영입한 단장 tID
				int recruitTID = reader.ReadInt32();
				// 영입한 단장 등급
				byte grade = reader.ReadByte();
				// 영입한 단장 Applied
				int recruitApplied = reader.ReadInt32();

				// The current head coach is cleared before the recruited one is applied, so only
				// one remains.
				myClubMgr.ClearTeamHeadCoach();
				myClubMgr.ApplyTeamHeadCoach(recruitTID, recruitApplied);

				// 현재 재화
				int accountID = reader.ReadInt32();
				// The currency block trails the recruit data; only gold and cash are kept.
				int currentCurrencyType = reader.ReadInt32();
				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);
			}

			return result;
		}
			
		/// <summary>
		/// 스태프 영입 요청
		/// </summary>
		/// <param name="type">타입</param>
		/// <param name="grade">등급 (6성 코치 일때만 4)</param>
		public static Result OnSend_R_MYCLUB_STAFF_RECRUIT(int type, int grade)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
			// Type and grade are each narrowed to one byte on the wire.
			writer.Serialize((byte)type);
			writer.Serialize((byte)grade);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 스태프 영입 응답
		/// </summary>
		public static Result OnRecv_A_MYCLUB_STAFF_RECRUIT(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				// The reply starts with the staff type byte; the grade further on is read but not
				// applied.
				MyClubStaffConstData.Type type = (MyClubStaffConstData.Type)reader.ReadByte();
				// 영입한 스태프 tID
				int recruitTID = reader.ReadInt32();
				// 영입한 스태프 등급
				byte grade = reader.ReadByte();
				// 영입한 스태프 Applied
				int recruitApplied = reader.ReadInt32();

				// Staff is applied by type without a prior clear, unlike the head coach path.
				myClubMgr.ApplyStaff(type, recruitTID, recruitApplied);

				// 현재 재화
				int accountID = reader.ReadInt32();
				int currentCurrencyType = reader.ReadInt32();
				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);
			}

			return result;
		}
		#endregion

		#region Player Growth
		/// <summary>
		/// 선수 경험치 강화 요청
		/// </summary>
		public static Result OnSend_R_MYCLUB_CARD_EXPUP(int cardUID)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize(cardUID);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}

		/// <summary>
		/// 선수 경험치 강화 응답
		/// </summary>
		public static Result OnRecv_A_MYCLUB_CARD_EXPUP(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP);
			WaitingUI.Active(false);

			Result result = new Result(reader);
			if (result.isOK)
			{
				int cardUID = reader.ReadInt32();
				int exp = reader.ReadInt32();
				// Used TP is read only to advance the reader; the remaining TP total is what gets
				// stored.
				int useTP = reader.ReadInt32();
				long restTP = reader.ReadInt64();

				// The card is searched for without a roster type. If it is not found, its
				// experience is not updated, but the TP balance below still is.
				PlayerBase player = myClubMgr.roster.FindCard(cardUID);
				if (player != null)
				{
					player.myClubInfo.training.SetExp(exp);
				}
				userInfo.SetMoney(MoneyType.MyClubTP, restTP);
			}

			return result;
		}
		#endregion

		#region Training
		/// <summary>
		/// 선수 성장(훈련) 요청
		/// </summary>
		public static Result OnSend_R_MYCLUB_CARD_TRAINING(int cardUID, int type, byte stat, byte detailStat)
		{
			// Writes the card uid, then the training type narrowed to a byte, then the stat and
			// detail stat bytes.
			if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING, PACKET_ENCRYPT_TYPE.pET_NONE);
			writer.Serialize(cardUID);
			writer.Serialize((byte)type);
			writer.Serialize(stat);
			writer.Serialize(detailStat);
			return (writer.SendPacketEx()) ? Result.OK : Result.Failed;
		}
		#endregion
	}
}
