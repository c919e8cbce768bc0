/*
 * Client-side send and receive handlers for a batting-race challenge mode and for championship
 * lobbies and rooms. Each OnSend method locks its request type with Packet.Lock, serializes fields
 * in a fixed wire order through netMgr.PacketEx and sends them. Most lobby and room requests also
 * show WaitingUI. The matching OnRecv method releases that lock and hides the wait UI, builds a
 * Result from the reader, and reads a body only when the result is OK. The shared OnRead_CHAMP_*
 * readers parse room and member records that several answers reuse. Parsed data lands in the
 * shared champMgr state (roomList, joinInfo, teamInfo) and in userInfo money.
 */
using System;
using System.Security.Cryptography;
using Match;
using Manage;
using LitJson;

namespace Net
{
	public static partial class GProtocol
	{
		#region AChallengeHighRace

		public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(PacketRead reader)
		{
			// The unlock comes before the result is checked, so an error answer still frees the
			// request type for the next send.
			Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START);

			Result pktResult = new Result(reader);

			// Both values are read into locals and dropped; nothing from this answer is stored.
			if (pktResult.isOK)
			{
				int mapTID = reader.ReadInt32();
				int inGameLimitBox = reader.ReadInt32();
			}

			return pktResult;
		}

		public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END(int contentTID)
		{
			// Lock returns false while an earlier END request is still waiting for its answer, and
			// in that case nothing is sent. The lock is released only by
			// OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END.
			if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END))
				return Result.Locked;

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END);
			writer.Serialize(contentTID);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				int lastChallengeScore = reader.ReadInt32();
				int lastChallengeDistance = reader.ReadInt32();
				// The score, distance and reward are read only to advance the reader. None of the
				// values in this answer are kept.
				int gotReward = reader.ReadInt32();

				byte sTChallengeHighRaceInningInfoCnt = reader.ReadByte();

				// The count is a byte, so at most 255 inning records follow, each five int32
				// values. All five must be read even though they are discarded, because pickBoxTID
				// and invenIndex come after them. For example, a count of 3 skips 60 bytes.
				for (int i = 0; i < (int)sTChallengeHighRaceInningInfoCnt; i++)
				{
					int type = reader.ReadInt32();
					int turnCount = reader.ReadInt32();
					int distance = reader.ReadInt32();
					int result = reader.ReadInt32();
					int score = reader.ReadInt32();
				}

				int pickBoxTID = reader.ReadInt32();
				int invenIndex = reader.ReadInt32();
			}

			return pktResult;

		}

		public static Result OnSend_N_CHALLENGE_HR_RACE_TURNEND(int hitResult, int distance, bool isHomerun, int cycling, int structureType)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_TURNEND))
				return Result.Locked;

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_TURNEND);
			writer.Serialize(hitResult);
			writer.Serialize(distance);
			// The flag is written as a four-byte int, 1 or 0, not as a single byte, and it sits
			// third in the fixed field order.
			writer.Serialize(isHomerun ? 1 : 0);
			writer.Serialize(cycling);
			writer.Serialize(structureType);			

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnSend_N_CHALLENGE_HR_RACE_BURNING_STATE(bool isBurning)
		{
			if (!Packet.Lock(PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_BURNING_STATE))
				return Result.Locked;

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_BURNING_STATE);
			// The same int-for-bool encoding as the turn-end packet: true is sent as 1 and false
			// as 0.
			writer.Serialize(isBurning ? 1 : 0);


			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		#endregion // AChallengeHighRace

		#region AChampionship

		/// <summary>
		/// Reads the room header shared by every custom-room record: id, mode byte, state byte,
		/// name, round and member count. The parameter is not ref, so an object created for a null
		/// argument is filled but never reaches the caller. Every caller in this file passes a
		/// non-null instance.
		/// </summary>
		public static bool OnRead_CHAMP_ROOMINFO(PacketRead reader, Championship.RoomInfo roomInfo)
		{
			if (roomInfo == null) roomInfo = new Championship.RoomInfo();
			// Clear runs before any read so values from an earlier use of the same object cannot
			// survive.
			roomInfo.Clear();

			roomInfo.roomID = reader.ReadInt32();
			roomInfo.champType = (Championship.ChampMode)reader.ReadByte();
			roomInfo.champState = (Championship.ChampState)reader.ReadByte();

			roomInfo.roomName = reader.ReadString();	//STTChampionshipCustomRoomInfo

			roomInfo.roundNo = reader.ReadInt32();
			roomInfo.memberCount = reader.ReadInt32();

			return true;
		}

		/// <summary>
		/// Parses the header, then the secret flag, password, manager profile, four option TIDs and
		/// remaining seconds. It then fills the timing, entry, cost and roster fields from the
		/// option tables. A TID of 0 or less, or a table miss, leaves those fields as Clear set
		/// them. The method always returns true.
		/// </summary>
		public static bool OnRead_CHAMP_CUSTOMROOM(PacketRead reader, Championship.RoomInfo roomInfo)
		{
			if (roomInfo == null) roomInfo = new Championship.RoomInfo();
			roomInfo.Clear();

			if (OnRead_CHAMP_ROOMINFO(reader, roomInfo) == false)
				return false;

			// Any nonzero byte counts as secret, not only 1.
			roomInfo.isSecret = reader.ReadByte() > 0 ? true : false;
			roomInfo.password = reader.ReadInt32();

			// An existing manager object is reused and only created when missing; its fields are
			// then overwritten in the same order OnRead_CHAMP_MEMBERINFO uses.
			if (roomInfo.manager == null) roomInfo.manager = new Championship.User();
			roomInfo.manager.accountID = reader.ReadInt32();
			roomInfo.manager.accountDivision = reader.ReadByte();
			roomInfo.manager.accountName = reader.ReadString();
			roomInfo.manager.emblemTID = reader.ReadInt32();
			roomInfo.manager.skinTID = reader.ReadInt32();	//STCustomRoomInfo

			roomInfo.manager.accountExp = reader.ReadInt64();	//STTChampionshipCustomRoomInfo

			int inningOptionTID = reader.ReadInt32();
			int entryOptionTID = reader.ReadInt32();
			int costOptionTID = reader.ReadInt32();
			int rosterOptionTID = reader.ReadInt32();

			int remainSec = reader.ReadInt32();
			roomInfo.remainSec = remainSec;
			// The table value is multiplied by 60, the same scaling applied to the inning-option
			// times below. For example, 3 becomes 180.
			roomInfo.startReadyTerm = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomStartEnterWaitTime) * 60;

			// The check on inningOptionTID <= 0 skips the table call entirely, so zero or negative
			// TIDs never reach GetData.
			var inningData = inningOptionTID <= 0 ? null : ChampionshipInningOptionTBL.GetData(inningOptionTID);
			if (inningData != null)
			{
				roomInfo.inningData = inningData;
				roomInfo.inning = inningData.inning;

				roomInfo.versusKind = (PlayType)inningData.versusKind;
				// intervalTime, singlePlayTime and shutdownTime are each scaled by 60 into
				// roundTime, playSingleTerm and playBlockTerm.
				roomInfo.roundTime = inningData.intervalTime * 60;
				roomInfo.playSingleTerm = inningData.singlePlayTime * 60;
				roomInfo.playBlockTerm = inningData.shutdownTime * 60;
			}

			var entryData = entryOptionTID <= 0  ? null : ChampionshipEntryOptionTBL.GetData(entryOptionTID);
			if (entryData != null)
			{
				roomInfo.entryData = entryData;

				roomInfo.minMemberCount = entryData.entryMin;
				roomInfo.maxMemberCount = entryData.entryMax;
				roomInfo.totalRoundNo = entryData.maxRound;
				// totalRoundOf passes maxRound as both arguments. roundOf passes the current
				// roundNo, which the header read has already set.
				roomInfo.totalRoundOf = Championship.Utility.GetRoundof(entryData.maxRound, entryData.maxRound);
				roomInfo.roundOf = Championship.Utility.GetRoundof(roomInfo.roundNo, entryData.maxRound);
			}

			var costData = costOptionTID <= 0 ? null : ChampionshipCostOptionTBL.GetData(costOptionTID);
			if (costData != null)
			{
				roomInfo.costData = costData;

				roomInfo.joinFee = costData.guestCost;
				roomInfo.joinFeeType = (MoneyType)costData.guestCostType;
			}

			var rosterData = rosterOptionTID <= 0 ? null : ChampionshipPlayerTypeOptionTBL.GetData(rosterOptionTID);
			if (rosterData != null)
			{
				roomInfo.rosterData = rosterData;

				roomInfo.useRoster = rosterData.rosterType;
				roomInfo.rosterGroupTID = rosterData.rosterTID;
			}
			// UpdateRoomState runs last so it sees every table-derived field and remainSec.
			roomInfo.UpdateRoomState();

			return true;
		}

		public static bool OnRead_CHAMP_MEMBERINFO(PacketRead reader, ref Championship.User user)
		{
			// The ref parameter lets a null argument be replaced with a new User that the caller
			// receives. Reset clears a reused instance before the profile fields are read.
			if (user == null) user = new Championship.User();
			user.Reset();

			user.accountID = reader.ReadInt32();
			user.accountDivision = reader.ReadByte();
			user.accountName = reader.ReadString();
			user.emblemTID = reader.ReadInt32();
			user.skinTID = reader.ReadInt32();		//STCustomRoomInfo

			user.accountExp = reader.ReadInt64();	//STTChampionshipCustomRoomInfo

			return true;
		}

		//STTChampionshipTryoutMemberInfo
		public static bool OnRead_CHAMP_TRYOUT_MEMBER(PacketRead reader, ref Championship.User userInfo)
		{
			// The userInfo null test can only pass once the base reader has assigned it. Tryout
			// point, rank and win/draw/lose counts follow the base profile on the wire.
			if (OnRead_CHAMP_MEMBERINFO(reader, ref userInfo) == false || userInfo == null)
				return false;

			userInfo.tryoutPoint = reader.ReadInt32();
			userInfo.tryoutRank = reader.ReadInt32();

			userInfo.winCount = reader.ReadInt32();
			userInfo.drawCount = reader.ReadInt32();
			userInfo.loseCount = reader.ReadInt32();

			return true;
		}

		//STTChampionshipTournamentMemberInfo
		public static bool OnRead_CHAMP_TOURNAMENT_MEMBER(PacketRead reader, ref Championship.User userInfo)
		{
			// A tournament member carries connection state, login seconds and a double join date
			// after the base profile. Compare the tryout layout above.
			if (OnRead_CHAMP_MEMBERINFO(reader, ref userInfo) == false || userInfo == null)
				return false;

			userInfo.connectState = reader.ReadByte();
			userInfo.loginSec = reader.ReadInt32();
			userInfo.joinDate = reader.ReadDouble();

			return true;
		}

		static bool OnRead_CHAMP_MATCHINFO(PacketRead reader, out Championship.RoundMatch match)
		{
			// A fresh RoundMatch is made on every call, so the later null check always gives true.
			match = new Championship.RoundMatch();

			match.roundNo = reader.ReadInt32();
			match.matchNo = reader.ReadInt32();

			match.matchState = (Championship.MatchState)reader.ReadByte();
			match.drawType = (Championship.DrawRecType)reader.ReadByte();

			match.topSeedNo = reader.ReadInt32();
			match.botSeedNo = reader.ReadInt32();

			// Scores and records are 16-bit on the wire, unlike the 32-bit seeds around them.
			match.topScore = reader.ReadInt16();
			match.botScore = reader.ReadInt16();

			match.topRecord = reader.ReadInt16();
			match.botRecord = reader.ReadInt16();

			match.winSeedNo = reader.ReadInt32();

			return match != null ? true : false;
		}

		static void OnCHXConnectResult_Champ(NetworkResult result)
		{
			// Runs once the championship-server connection attempt completes. It uses whatever
			// roomID joinInfo holds at that moment, as set by the create or join answers. On a
			// failed connection nothing is sent.
			if (result.bResult)
				OnSend_R_USER_JOIN_CHAMP(champMgr.joinInfo.roomID);
		}

		static void OnAConnectResult_Champ(NetworkResult result)
		{
			if (result.bResult)
			{
				// The match mode is set before the join request goes out. The official variant
				// below differs only in the sub-mode it sets.
				GameData.OnMatchMode(GameMode.Championship, GameSubMode.Championship_Custom);
				OnSend_R_USER_JOIN(GetDeviceID(SERVER_TYPE.ASERVER), (int)champMgr.matchID);
			}
		}

		static void OnAConnectResult_Official(NetworkResult result)
		{
			if (result.bResult)
			{
				GameData.OnMatchMode(GameMode.Championship, GameSubMode.Championship_Official);
				OnSend_R_USER_JOIN(GetDeviceID(SERVER_TYPE.ASERVER), (int)champMgr.matchID);
			}
		}


		#region ChampionshipLobby

		public static Result OnSend_R_CHAMP_LOBBY_INFO()
		{
			// The return value of Lock is ignored here, so this request is sent even while an
			// earlier one is pending.
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO);
			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_LOBBY_INFO(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);
			
			// A successful lobby answer carries no fields that are read.
			if (pktResult.isOK)
			{
			}

			return pktResult;
		}

		public static Result OnSend_R_CHAMP_DEFAULT_LIST(int startIdx, int count)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST);
			// A start index of 0 is sent as 1. For example, (0, 10) goes out as (1, 10), while
			// negative values pass through unchanged.
			if (startIdx == 0)
				startIdx = 1;
			writer.Serialize(startIdx);
			writer.Serialize(count);
			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_DEFAULT_LIST(PacketRead reader, out int startIndex, out int maxCount)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST);
			WaitingUI.Active(false);

			startIndex = 0;
			maxCount = 0;
			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				// The list is cleared only on success, so an error answer leaves the previous page
				// in place.
				champMgr.roomList.Clear();

				startIndex = reader.ReadInt32();
				// totalCount is read to keep alignment but discarded; startIndex and maxCount
				// reach the caller through out parameters.
				int totalCount = reader.ReadInt32();
				maxCount = reader.ReadInt32();

				byte roomCount = reader.ReadByte();
				for (int i = 0; i < roomCount; i++)
				{
					var room = new Championship.RoomInfo();
					// OnRead_CHAMP_CUSTOMROOM always returns true, so every parsed room is added.
					if (OnRead_CHAMP_CUSTOMROOM(reader, room))
						champMgr.roomList.Add(room);
				}
			}

			return pktResult;
		}

		public static Result OnSend_R_CHAMP_CREATE(Championship.RoomSetInfo roomSetInfo, int teamTID, Roster teamRoster)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_CREATE);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_CREATE);
			// Wire order: name, secret byte, password, the four option TIDs, team TID, then a
			// byte-counted lineup.
			writer.Serialize(roomSetInfo.roomName);
			// The secret flag is whether a PIN was entered, so a PIN of all zeros is secret too.
			// The password is written either way.
			writer.Serialize((byte)(roomSetInfo.isSecret ? 1 : 0));
			writer.Serialize(roomSetInfo.password);
			writer.Serialize(roomSetInfo.inningOptionTID);
			writer.Serialize(roomSetInfo.entryOptionTID);
			writer.Serialize(roomSetInfo.costOptionTID);
			writer.Serialize(roomSetInfo.playerTypeTID);
			writer.Serialize(teamTID);

			// A null roster or a null lineup both send a player count of 0 with no player entries.
			var lineup = teamRoster == null ? null : teamRoster.GetMainRosterPlayers();
			if (lineup == null)
				writer.Serialize((byte)0);
			else
			{
				writer.Serialize((byte)lineup.Count);
				foreach (var player in lineup)
				{
					// Each player entry is card UID, card TID, then position and slot narrowed to
					// a byte each.
					writer.Serialize(player.cardUID);
					writer.Serialize(player.cardTID);
					writer.Serialize((byte)player.position);
					writer.Serialize((byte)player.slotIndex);
				}
			}

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_CREATE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_CREATE);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				// joinInfo is reset before the new room id is stored, so fields from a previous
				// room do not carry over.
				champMgr.joinInfo.Clear();
				champMgr.joinInfo.roomID = reader.ReadInt32();

				int isTry = reader.ReadInt32();
				// isTry and champPoint are read only to reach the two money values, which
				// overwrite the local gold and cash totals.
				int champPoint = reader.ReadInt32();
				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);
			}
			return pktResult;
		}

		public static Result OnSend_R_CHAMP_JOININFO(int champIndex)
		{
			// Unlike most requests here, this one checks the Lock result and returns Locked
			// without showing the wait UI.
			if (!Packet.Lock(PROTOCOL_TYPE.R_CHAMP_JOININFO))
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_JOININFO);
			writer.Serialize(champIndex);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_JOININFO(PacketRead reader, out Championship.RoomInfo roomInfo, out Championship.UserList userList)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_JOININFO);
			WaitingUI.Active(false);

			// Both outputs stay null unless the answer is OK and the room parses.
			roomInfo = null;
			userList = null;
			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				roomInfo = new Championship.RoomInfo();
				if (OnRead_CHAMP_CUSTOMROOM(reader, roomInfo) == false)
					return new Result(PROTOCOL_TYPE.R_CHAMP_JOININFO.ToString(), (ushort)1001);
				
				userList = new Championship.UserList(0);

				byte memberCount = reader.ReadByte();
				for (int mdx = 0; mdx < memberCount; ++mdx)
				{
					// memberInfo is reset to null on each pass so the ref reader allocates a new
					// User. Otherwise every list entry would be the same object.
					Championship.User memberInfo = null;
					if (OnRead_CHAMP_TOURNAMENT_MEMBER(reader, ref memberInfo) == false)
						return new Result(PROTOCOL_TYPE.R_CHAMP_JOININFO.ToString(), (ushort)1002);

					userList.Add(memberInfo);
				}
				// Sorting runs once, after all members are added, using UserList's own ordering.
				userList.Sort();
			}

			return pktResult;
		}

		public static Result OnSend_R_CHAMP_JOIN(int champIndex, int password, int teamTID, Roster roster)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_JOIN);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_JOIN);
			// Same layout as the create request minus the room settings: room index, password,
			// team TID and the byte-counted lineup.
			writer.Serialize(champIndex);
			writer.Serialize(password);
			writer.Serialize(teamTID);

			var lineup = roster == null ? null : roster.GetMainRosterPlayers();
			if (lineup == null)
				writer.Serialize((byte)0);
			else
			{
				writer.Serialize((byte)lineup.Count);
				foreach (var player in lineup)
				{
					writer.Serialize(player.cardUID);
					writer.Serialize(player.cardTID);
					writer.Serialize((byte)player.position);
					writer.Serialize((byte)player.slotIndex);
				}
			}

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_JOIN(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_JOIN);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				// This parses the same body as the create answer: room id, two discarded ints,
				// then gold and cash.
				champMgr.joinInfo.Clear();
				champMgr.joinInfo.roomID = reader.ReadInt32();

				int isTry = reader.ReadInt32();
				int champPoint = reader.ReadInt32();

				long gold = reader.ReadInt64();
				long cash = reader.ReadInt64();
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);
			}
			return pktResult;
		}

		public static Result OnSend_R_CHAMP_PASSWORD_CHECK(int champIndex, int password)
		{
			// This check turns a second password check, sent while one is pending, into Locked
			// before any wait UI is shown.
			if (Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PASSWORD_CHECK))
				return Result.Locked;

			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_PASSWORD_CHECK);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_PASSWORD_CHECK);
			writer.Serialize(champIndex);
			writer.Serialize(password);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_PASSWORD_CHECK(PacketRead reader, out int champIndex, out int pasword)
		{
			champIndex = 0;
			pasword = 0;

			// An answer that arrives with no request pending returns Unlocked. It is not parsed,
			// and the wait UI is left alone.
			if (!Packet.IsLock(PROTOCOL_TYPE.R_CHAMP_PASSWORD_CHECK))
				return Result.Unlocked;
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_PASSWORD_CHECK);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				champIndex = reader.ReadInt32();
				pasword = reader.ReadInt32();
			}
			return pktResult;
		}

		public static Result OnSend_R_CHAMP_SECRET_CHECK(int champIndex)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK);
			writer.Serialize(champIndex);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_SECRET_CHECK(PacketRead reader, out int champIndex, out byte isSecretRoom)
		{
			champIndex = 0;
			isSecretRoom = 0;
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				champIndex = reader.ReadInt32();
				// The secret flag is passed through as the raw byte, not converted to bool as in
				// the room reader.
				isSecretRoom = reader.ReadByte();
			}
			return pktResult;
		}

		public static Result OnSend_R_CHAMP_SERVER_CONFIG()
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_SERVER_CONFIG(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				string cipAddr = reader.ReadStringA();
				// The port is read as a signed int16 and cast to ushort, keeping the bits. For
				// example, a value read as -5536 becomes 60000.
				ushort port = (ushort)reader.ReadInt16();

				netMgr.UpdateAddress(SERVER_TYPE.CHAMPSERVER, cipAddr, port);
				// The address is updated before connecting so the connection uses it. The outcome
				// is delivered to OnCHXConnectResult_Champ, which then sends the room join.
				netMgr.ConnectToServerEx(lc ?? (lc = new NetworkCallBack.OnConnectResult(OnCHXConnectResult_Champ)), SERVER_TYPE.CHAMPSERVER);
			}

			return pktResult;
		}

		public static Result OnSend_R_CHAMP_JOININFO_MEMBER(int champIndex, int page)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER);
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER);
			writer.Serialize(champIndex);
			writer.Serialize(page);

			if (!writer.SendPacketEx(false))
				return Result.Failed;
			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_JOININFO_MEMBER(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
			}

			return pktResult;
		}
		
		public static Result OnSend_R_CHAMP_SEARCH(Championship.RoomSearchInfo roomSearchInfo)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_SEARCH);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_SEARCH);
			// Request order: start index, page size, then the roster, inning, entry and cost
			// filters.
			writer.Serialize(roomSearchInfo.startRoomIndex);
			writer.Serialize(roomSearchInfo.roomCount);
			writer.Serialize(roomSearchInfo.playerTypeTID);
			writer.Serialize(roomSearchInfo.inningTID);
			writer.Serialize(roomSearchInfo.entryTID);
			writer.Serialize(roomSearchInfo.costTID);
			
			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_SEARCH(PacketRead reader, out int startIndex, out int maxCount)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_SEARCH);
			WaitingUI.Active(false);

			startIndex = 0;
			maxCount = 0;
			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				champMgr.roomList.Clear();

				startIndex = reader.ReadInt32();
				int totalCount = reader.ReadInt32();
				maxCount = reader.ReadInt32();

				// The four filters echoed back are read only to reach the room count that follows
				// them.
				int rosterOption = reader.ReadInt32();
				int inningOption = reader.ReadInt32();
				int entryOption = reader.ReadInt32();
				int costOption = reader.ReadInt32();

				byte roomCount = reader.ReadByte();
				for (int i = 0; i < roomCount; i++)
				{
					var room = new Championship.RoomInfo();
					if (OnRead_CHAMP_CUSTOMROOM(reader, room))
						champMgr.roomList.Add(room);
				}
			}

			return pktResult;
		}

		public static void OnRecv_E_CHAMP_CANCEL(PacketRead reader)
		{
			// The reason byte is read and discarded. All championship state is cleared, and no
			// request lock is released here.
			int reason = (int)reader.ReadByte();
			champMgr.Clear();
		}

		#endregion // ChampionshipLobby

		#region ChampionshipRoom

		public static Result OnSend_R_CHAMP_USER_LINEUP_INFO(int gameIndex)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO);
			writer.Serialize(gameIndex);

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_USER_LINEUP_INFO(PacketRead reader, out Championship.User user, out Championship.Team teamInfo)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO);
			WaitingUI.Active(false);

			// The outputs stay null unless the answer is OK.
			user = null;
			teamInfo = null;
			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				user = new Championship.User();
				if (OnRead_CHAMP_MEMBERINFO(reader, ref user) == false)
					return new Result(PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO.ToString(), (ushort)1001);

				// Unlike a tournament member, this record has connection state and login seconds
				// but no join date.
				user.connectState = reader.ReadByte();
				user.loginSec = reader.ReadInt32();

				teamInfo = new Championship.Team();

				teamInfo.SetTeamTID(reader.ReadInt32());

				// Item triples arrive as TID, durability, end time, while ItemUnitEx takes end
				// time third and durability fifth.
				int uniformTID = reader.ReadInt32();
				int uniformDurability = reader.ReadInt32();
				int uniformEndTime = reader.ReadInt32();

				teamInfo.uniform = new ItemUnitEx(uniformTID, 0, uniformEndTime, 1, uniformDurability);

				int patchTID = reader.ReadInt32();
				int patchDurability = reader.ReadInt32();
				int patchEndTime = reader.ReadInt32();

				teamInfo.patch = new ItemUnitEx(patchTID, 0, patchEndTime, 1, patchDurability);

				// Each player record is 44 bytes: two ints, three bytes, 21 training bytes and
				// three int growth values. Staff records are 10 bytes each.
				byte playerCount = reader.ReadByte();
				for (int i = 0; i < playerCount; i++)
				{
					int playerCardID = reader.ReadInt32();
					int tpCardTID = reader.ReadInt32();

					byte condition = reader.ReadByte();
					byte position = reader.ReadByte();
					byte slotIndex = reader.ReadByte();

					// The card id is passed for both of the first two arguments. A null result
					// returns code 1002 and leaves the rest of the packet unread.
					var p = teamInfo.teamRoster.BuildToLineup(playerCardID, playerCardID, slotIndex, (PlayerPosition)position);
					if (p == null)
						return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), (ushort)1002);

					p.ApplyCondition(tpCardTID, condition, Manage.Utility.dayOfWeek);
					p.MyClubInfoInit();

					//훈련파트
					var stat = StatUnit.Build();
					// Byte j is stored under PlayerDetailStat j, so the 21 wire bytes must follow
					// that enum's order.
					for (int j = 0; j < 21; j++)
						stat.Add((PlayerDetailStat)j, reader.ReadByte());

					p.MyClubAddStat(MyClub.PlayerStatus.Training, stat);

					//성장타입
					for (int j = 0; j < 3; j++)
						p.myClubInfo.attribute.Build(j, reader.ReadInt32());

					// The growth stats are added only after all three attribute slots are built.
					p.MyClubAddStat(MyClub.PlayerStatus.Attribute, p.myClubInfo.attribute.GetStat());
				}

				byte staffCnt = reader.ReadByte();
				for (int i = 0; i < staffCnt; i++)
				{
					var type = (MyClubStaffConstData.Type)reader.ReadByte();
					int tid = reader.ReadInt32();
					byte lvl = reader.ReadByte();
					// Level and the non-coach entries are read for alignment; only a HeadCoach
					// entry changes the team.
					int mDex = reader.ReadInt32();

					if (type == MyClubStaffConstData.Type.HeadCoach)
					{
						teamInfo.headCoach.ApplyCoach(tid, mDex);
					}
				}

				// Buffs are computed after the roster and coach are complete.
				teamInfo.SetBuffs();
				// Only the local account's team is cached in champMgr; another user's lineup
				// reaches the caller only through teamInfo.
				if (user.accountID == userInfo.accountID)
					champMgr.SetTeam(teamInfo);
			}

			return pktResult;
		}

		public static Result OnSend_R_CHAMP_LINEUP_UPDATE(int teamTID, Roster teamRoster)
		{
			Packet.Lock(PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE);
			// Same lineup layout as create and join: team TID, then a byte-counted list of card
			// UID, card TID, position and slot.
			writer.Serialize(teamTID);

			var lineup = teamRoster == null ? null : teamRoster.GetMainRosterPlayers();
			if (lineup == null)
				writer.Serialize((byte)0);
			else
			{
				writer.Serialize((byte)lineup.Count);
				foreach (var player in lineup)
				{
					writer.Serialize(player.cardUID);
					writer.Serialize(player.cardTID);
					writer.Serialize((byte)player.position);
					writer.Serialize((byte)player.slotIndex);
				}
			}

			if (!writer.SendPacketEx(false))
				return Result.Failed;

			return Result.OK;
		}

		public static Result OnRecv_A_CHAMP_LINEUP_UPDATE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE);
			WaitingUI.Active(false);

			Result pktResult = new Result(reader);

			if (pktResult.isOK)
			{
				// This updates the team already held by champMgr in place, so a team must have
				// been stored earlier, for example by the lineup-info answer.
				var teamInfo = champMgr.teamInfo;

				teamInfo.SetTeamTID(reader.ReadInt32());

				int uniformTID = reader.ReadInt32();
				int uniformDurability = reader.ReadInt32();
				int uniformEndTime = reader.ReadInt32();

				teamInfo.uniform = new ItemUnitEx(uniformTID, 0, uniformEndTime, 1, uniformDurability);

				int patchTID = reader.ReadInt32();
				int patchDurability = reader.ReadInt32();
				int patchEndTime = reader.ReadInt32();

				teamInfo.patch = new ItemUnitEx(patchTID, 0, patchEndTime, 1, patchDurability);

				// The roster is emptied before rebuilding so players missing from this answer do
				// not linger.
				teamInfo.teamRoster.Cleanup();

				byte playerCount = reader.ReadByte();
				for (int i = 0; i < playerCount; i++)
				{
					int playerCardID = reader.ReadInt32();
					int tpCardTID = reader.ReadInt32();

					byte condition = reader.ReadByte();
					byte position = reader.ReadByte();
					byte slotIndex = reader.ReadByte();

					// The same 44-byte player layout and the same failure code as the lineup-info
					// answer.
					var p = teamInfo.teamRoster.BuildToLineup(playerCardID, playerCardID, slotIndex, (PlayerPosition)position);
					if (p == null)
						return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), (ushort)1002);

					p.ApplyCondition(tpCardTID, condition, Manage.Utility.dayOfWeek);
					p.MyClubInfoInit();

					//훈련파트
					var stat = StatUnit.Build();
					for (int j = 0; j < 21; j++)
						stat.Add((PlayerDetailStat)j, reader.ReadByte());

					p.MyClubAddStat(MyClub.PlayerStatus.Training, stat);

					//성장타입
					for (int j = 0; j < 3; j++)
						p.myClubInfo.attribute.Build(j, reader.ReadInt32());

					p.MyClubAddStat(MyClub.PlayerStatus.Attribute, p.myClubInfo.attribute.GetStat());
				}

				byte staffCnt = reader.ReadByte();
				for (int i = 0; i < staffCnt; i++)
				{
					var type = (MyClubStaffConstData.Type)reader.ReadByte();
					int tid = reader.ReadInt32();
					byte lvl = reader.ReadByte();
					int mDex = reader.ReadInt32();

					if (type == MyClubStaffConstData.Type.HeadCoach)
					{
						teamInfo.headCoach.ApplyCoach(tid, mDex);
					}
				}

				// As with lineup info, buffs are recomputed only after roster and coach are final.
				teamInfo.SetBuffs();
			}

			return pktResult;
		}

		#endregion // ChampionshipRoom

		#endregion // AChampionship

	}
}
