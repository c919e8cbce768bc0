/*
 * Sends quick-match and match-room requests to the server and parses its answers and pushed
 * events. Most request methods lock their protocol type with Packet.Lock, show the waiting UI and
 * write fields to a writer from netMgr. The matching answer handler unlocks that same type, hides
 * the waiting UI and reads a Result before any payload. On success, payload data goes into
 * quickMatchMgr, quickMatchMgrX or userInfo. Field order in every writer and reader is the wire
 * layout, so a skipped or extra read shifts every later field.
 */
using System.Collections.Generic;

namespace Net
{
	public static partial class GProtocol
	{
		#region [ 패킷 보내기 ]

		/// <summary>
		/// Asks the server to add teamTID to the quick-match favorites; when Packet.Lock refuses
		/// the type it returns Locked without showing the waiting UI or sending.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(int teamTID)
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD);
			writer.Serialize(teamTID);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// Unlocking and hiding the waiting UI happen before the Result is parsed, so they run for
		/// failed answers too. On success the server echoes the team TID, which is stored as a
		/// bookmark and shown by team name in a message built from string 920078.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
				int nTeamTID = reader.ReadInt32();

				quickMatchMgr.AddBookmarkID(nTeamTID);

				string teamName = Manage.Utility.GetTeamNameFromTeamTID(nTeamTID);
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(920078, teamName));
			}

			return result;
		}


		/// <summary>
		/// Removes a favorite; the same lock rule and single int payload as the add request.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(int teamTID)
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE);
			writer.Serialize(teamTID);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// On success the echoed TID is removed from the bookmarks, and string 920079 is shown with
		/// the team name.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
				int nTeamTID = reader.ReadInt32();

				quickMatchMgr.DelBookmarkID(nTeamTID);

				string teamName = Manage.Utility.GetTeamNameFromTeamTID(nTeamTID);
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(920079, teamName));
			}

			return result;
		}


		/// <summary>
		/// Requests match records for one game type and page; the payload is a byte followed by an
		/// int.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_RECORD(byte GameType, int Page)
		{
			Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);
			writer.Serialize(GameType);
			writer.Serialize(Page);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// gameMode stays Mode.Max unless the result is OK, so a caller gets Max back for a failed
		/// answer.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_RECORD(PacketRead reader, out QuickMatch.Mode gameMode)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);
			WaitingUI.Active(false);

			gameMode = QuickMatch.Mode.Max;

			var result = new Result(reader);

			if(result.isOK)
			{
				// Payload order is mode byte, page, wins, losses and draws, then pitcher cards,
				// batter cards and game history; the page is read only to move past it.
				gameMode = (QuickMatch.Mode)reader.ReadByte();

				int nPage	= reader.ReadInt32();
				int nWins	= reader.ReadInt32();
				int nLoss	= reader.ReadInt32();
				int nDraw	= reader.ReadInt32();

				quickMatchMgrX.recordInfo.SetMatchRecord(gameMode, nWins, nLoss, nDraw);

				// Each card carries exactly 18 int32 stats; this count is fixed by the wire
				// format, and a different number would misread every later field.
				int[] records = new int[18];

				// The card count is a single byte, so a section holds at most 255 entries.
				int nCardCount = reader.ReadByte();

				for(int i=0; i < nCardCount; ++i)
				{
					byte position = reader.ReadByte();

					for(int j=0; j < 18; ++j)
						records[j] = reader.ReadInt32();

					quickMatchMgrX.recordInfo.AddPlayerPitcherRecord(position, 0, records);
				}

				// The batter section repeats the pitcher layout: a position byte, then 18 int32
				// values.
				nCardCount = reader.ReadByte();
				records = new int[18];

				for(int i=0; i < nCardCount; ++i)
				{
					byte position = reader.ReadByte();

					for(int j=0; j < 18; ++j)
						records[j] = reader.ReadInt32();

					quickMatchMgrX.recordInfo.AddPlayerBatterRecord(position, 0, records);
				}

				QuickMatch.RecordData recordData = null;
				// Each history entry is read field by field in fixed order. type and
				// savePitcherTID are read but not stored, so the next entry starts at the right
				// byte.
				byte gameCount = reader.ReadByte();

				for(int i=0; i < gameCount; ++i)
				{
					int type			= reader.ReadInt32();
					byte fieldType		= reader.ReadByte();
					int myTeamTID		= reader.ReadInt32();
					int myPlayerTID		= reader.ReadInt32();
					int enemyTeamTID	= reader.ReadInt32();
					string name			= reader.ReadString();
					int myScore			= reader.ReadInt16();
					int enemyScore		= reader.ReadInt16();
					byte state			= reader.ReadByte();
					int winPitcherTID	= reader.ReadInt32();
					int losePitcherTID	= reader.ReadInt32();
					int savePitcherTID	= reader.ReadInt32();
					double resultState	= reader.ReadDouble();

					// The timestamp arrives as an OLE Automation date double, and FromOADate turns
					// it into a DateTime; only its year, month and day are kept.
					System.DateTime date = System.DateTime.FromOADate(resultState);

					recordData = new QuickMatch.RecordData();

					// fieldType 0 means the user's team was away and 1 means home. For example,
					// fieldType 1 with myTeamTID 10 and enemyTeamTID 20 gives away 20 and home 10.
					recordData.awayTeamTID	= (fieldType == 0 ? myTeamTID : enemyTeamTID);
					recordData.homeTeamTID	= (fieldType == 1 ? myTeamTID : enemyTeamTID);
					recordData.year			= date.Year;
					recordData.month		= date.Month;
					recordData.day			= date.Day;
					// Scores follow fieldType: with 1 the user's score goes to home, otherwise to
					// away.
					recordData.awayScore	= (fieldType == 1 ? enemyScore : myScore);
					recordData.homeScore	= (fieldType == 1 ? myScore : enemyScore);
					recordData.state		= state;
					recordData.winPitcherTID	= winPitcherTID;
					recordData.losePitcherTID	= losePitcherTID;
					recordData.name			= name;
					// isHome uses the same fieldType test as the home score above.
					recordData.isHome		= (fieldType == 1);

					quickMatchMgrX.recordInfo.AddMatchHistory(gameMode, recordData);
				}
			}

			return result;
		}


		/// <summary>
		/// Requests per-player credit records; no fields follow the protocol type.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_RECORD_PLAYER()
		{
			Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// The answer holds a pitcher count byte, then for each pitcher an int32 TID and 18 int16
		/// stats, then the same layout for batters.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_RECORD_PLAYER(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
				// One buffer serves every pitcher and batter; each loop overwrites all 18 slots
				// before the add call.
				int[] creditRecord = new int[18];

				byte nPitcherCount = reader.ReadByte();

				for(int i=0; i < nPitcherCount; ++i)
				{
					int nPitcherTID = reader.ReadInt32();

					// These stats are int16 on the wire, unlike the int32 stats in the record
					// answer, and they widen to int here.
					for(int j=0; j < 18; ++j)
						creditRecord[j] = reader.ReadInt16();

					quickMatchMgr.AddPlayerPitcherRecord(nPitcherTID, creditRecord);
				}
				byte nBatterCount = reader.ReadByte();

				for(int i=0; i < nBatterCount; ++i)
				{
					int nBatterTID = reader.ReadInt32();

					for(int j=0; j < 18; ++j)
						creditRecord[j] = reader.ReadInt16();

					quickMatchMgr.AddPlayerBatterRecord(nBatterTID, creditRecord);
				}
			}
			return result;
		}


		/// <summary>
		/// Requests the statistics snapshot; the payload is empty.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_STATISTICS()
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// Despite its OnSend prefix, this parses the statistics answer. refreshTime defaults to
		/// the local current time, so failed answers still yield a value; on success it becomes the
		/// time read from the packet.
		/// </summary>
		public static Result OnSend_A_QUICKMATCH_STATISTICS(PacketRead reader, out System.DateTime refreshTime)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS);
			WaitingUI.Active(false);

			refreshTime = System.DateTime.Now;
			
			var result = new Result(reader);

			if(result.isOK)
			{
				// Old statistics are cleared only after an OK result, so a failed answer leaves
				// the previous data in place.
				quickMatchMgrX.statisticInfo.Clear();

				refreshTime = System.DateTime.FromOADate(reader.ReadDouble());

				byte myCount = reader.ReadByte();
				// The Statistic is built with the entry count as its constructor argument before
				// any entry is read.
				quickMatchMgrX.statisticInfo.my = new QuickMatch.Statistic(myCount);

				for(int i=0; i < myCount; ++i)
				{
					QuickMatch.Statistic.Data data = null;

					// ReadPacket_Statistic fills data through ref, and an entry is added only when
					// it returns true.
					if(ReadPacket_Statistic(reader, ref data))
						quickMatchMgrX.statisticInfo.my.Add(data);
				}

				byte totalCount = reader.ReadByte();
				quickMatchMgrX.statisticInfo.total = new QuickMatch.Statistic(totalCount);

				for(int i=0; i < totalCount; ++i)
				{
					QuickMatch.Statistic.Data data = null;

					if(ReadPacket_Statistic(reader, ref data))
					{
						// Each total entry gets its loop position as index, even if an earlier
						// entry was not added. For example, the third entry read always gets 2.
						data.index = i;
						quickMatchMgrX.statisticInfo.total.Add(data);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Joins the random queue with team, play-type setting and uniform, then a zero byte, the
		/// pitcher order as a byte, and the lineup.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(int teamTID, int playTypeSettingTID, int uniformTID, List<PlayerBase> lstData, int pitcherOrder)
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			writer.Serialize(teamTID);
			writer.Serialize(playTypeSettingTID);
			writer.Serialize(uniformTID);

			writer.Serialize((byte)0);
			writer.Serialize((byte)pitcherOrder);

			// The lineup count, positions and slot indexes go out as bytes, so each must fit in
			// 0–255.
			writer.Serialize((byte)lstData.Count);

			for(int i = 0; i < lstData.Count; ++i)
			{
				writer.Serialize(lstData[i].cardTID);
				writer.Serialize((byte)lstData[i].position);
				writer.Serialize((byte)lstData[i].slotIndex);
			}

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// Beyond unlocking and hiding the waiting UI, the join answer only reads and returns the
		/// Result.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}


		/// <summary>
		/// Cancels the queue request; the payload is empty.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL()
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		public static Result OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(PacketRead reader)
		{
			// The join lock is released along with the cancel lock, so after a cancel a new join
			// request can pass Packet.Lock again.
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);

			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}
		/// <summary>
		/// This server-pushed cancellation reads no fields; it clears both queue locks and the
		/// waiting UI, as the cancel answer does.
		/// </summary>
		public static void OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);

			WaitingUI.Active(false);
		}


		/// <summary>
		/// Sends a practice-match invite with queue type, play-type setting TID, game index and
		/// mode type, in that order.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_EXERCISE_INVITE(byte matchQType, int playTypeSettingTID, int nGameIndex, byte modeType)
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE);
			writer.Serialize(matchQType);
			writer.Serialize(playTypeSettingTID);
			writer.Serialize(nGameIndex);
			writer.Serialize(modeType);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// inviteData is always a new default QuickMatchInvite; nothing from the packet is read
		/// into it.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_INVITE(PacketRead reader, out QuickMatchInvite inviteData)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE);
			WaitingUI.Active(false);

			inviteData = new QuickMatchInvite();

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}
		/// <summary>
		/// Reads an incoming invite with no Result header: queue type, play-type TID, sender name,
		/// then mode type.
		/// </summary>
		public static void OnRecv_E_QUICKMATCH_EXERCISE_INVITE(PacketRead reader, out byte matchQType, out int playTypeTID, out string sendUserName, out byte modeType)
		{
			matchQType		= reader.ReadByte();
			playTypeTID		= reader.ReadInt32();
			sendUserName	= reader.ReadString();
			modeType		= reader.ReadByte();
		}


		/// <summary>
		/// Denies an invite; the payload is empty.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY()
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_INVITE_DENY(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}
		/// <summary>
		/// The event form of the deny reads only a Result and touches no locks or UI.
		/// </summary>
		public static Result OnRecv_E_QUICKMATCH_EXERCISE_INVITE_DENY(PacketRead reader)
		{
			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}


		/// <summary>
		/// Wire order differs from parameter order: IsAgree, matchQType and playSettingTID are
		/// written first, and DenyType goes last.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_EXERCISE_ANSWER(byte IsAgree, byte DenyType, byte matchQType, int playSettingTID)
		{
			if(Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER);
			writer.Serialize(IsAgree);
			writer.Serialize(matchQType);
			writer.Serialize(playSettingTID);
			writer.Serialize(DenyType);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_ANSWER(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}
		public static void OnRecv_E_QUICKMATCH_EXERCISE_ANSWER(PacketRead reader, out bool agree, out byte DenyType)
		{
			// agree is true only when the first byte is exactly 1; any other value counts as a
			// refusal.
			agree = reader.ReadByte() == 1;
			DenyType = reader.ReadByte();
		}


		/// <summary>
		/// Notifies the server that an AI match started; no lock or waiting UI is used.
		/// </summary>
		public static Result OnSend_N_QUICKMATCH_AI_MATCH_START()
		{
			var writer = netMgr.PacketEx(PROTOCOL_TYPE.N_QUICKMATCH_AI_MATCH_START);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}


		/// <summary>
		/// Reports an AI match result from quickMatchMgrX's match data. It returns Failed before
		/// locking or sending when the data manager, game result or game score is missing.
		/// </summary>
		public static Result OnSend_R_QUICKMATCH_AI_MATCH_END()
		{
			var dataMgr		= quickMatchMgrX.matchInfo.matchDataMgr;
			var gameResult	= quickMatchMgrX.matchInfo.matchDataMgr.gameResult;
			
			if(dataMgr == null || gameResult == null || gameResult.gameScore == null)
				return Result.Failed;

			Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);

			// endReason and endInning are both sent as 0.
			byte endReason	= 0;
			byte endInning	= 0;
			byte playType	= 0;
			// The user's side is Home when the home team is the user team, otherwise Away.
			FieldType myTeamField	= (dataMgr.teamMgr.homeTeam.isUserTeam ? FieldType.Home : FieldType.Away);

			// Tie-break games look up the tie-breaking setting, and others look up by start
			// inning. playType is the converted rule type, or 0 when no setting is found.
			PlayTypeSettingData data = dataMgr.setInfo.isTieBreaking ? PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking) : PlayTypeSettingTBL.GetDataByStartInning(dataMgr.setInfo.startInning);
			playType = (data == null ? (byte)0 : (byte)PlayTypeSettingTBL.ConvertInning(data.playRuleType));

			writer.Serialize(endReason);
			writer.Serialize(playType);
			writer.Serialize(endInning);

			writer.Serialize((byte)myTeamField);

			// Team TIDs go out with the user's team first, then a zero byte, then the opponent.
			// Scores always go home first, then away, whichever side the user played.
			writer.Serialize(myTeamField == FieldType.Home ? dataMgr.homeTeamTID : dataMgr.awayTeamTID);
			writer.Serialize((byte)0);
			writer.Serialize(myTeamField == FieldType.Home ? dataMgr.awayTeamTID : dataMgr.homeTeamTID);

			writer.Serialize((short)gameResult.homeScore);
			writer.Serialize((short)gameResult.awayScore);

			if(myTeamField == FieldType.Home)
				writer.Serialize((byte)(gameResult.homeDeltaScore > 0 ? 0 : (gameResult.homeDeltaScore == 0 ? 2 : 1)));
			else
				writer.Serialize((byte)(gameResult.awayDeltaScore > 0 ? 0 : (gameResult.awayDeltaScore == 0 ? 2 : 1)));

			writer.Serialize(gameResult.winPitcherTID);
			writer.Serialize(gameResult.losePitcherTID);
			writer.Serialize(gameResult.savePitcherTID);

			// Only the user's team records are sent, batters then pitchers. Each card TID is
			// followed by 18 stats narrowed to int16, the layout the player record answer reads.
			var record = (myTeamField == FieldType.Home ? gameResult.homeTeamRecord : gameResult.awayTeamRecord);

			int bCount = record.batterRecords.Count;
			// Counts are written as bytes, so each list must hold at most 255 cards.
			writer.Serialize((byte)bCount);

			for(int i=0; i < bCount; ++i)
			{
				writer.Serialize(record.batterRecords[i].cardTID);

				for(int j=0; j < 18; ++j)
					writer.Serialize((short)record.batterRecords[i].record[j]);
			}

			int pCount = record.pitcherRecords.Count;
			writer.Serialize((byte)pCount);

			for(int i=0; i < pCount; ++i)
			{
				writer.Serialize(record.pitcherRecords[i].cardTID);

				for(int j=0; j < 18; ++j)
					writer.Serialize((short)record.pitcherRecords[i].record[j]);
			}

			// The play pattern block is appended last, after both record lists.
			OnPack_USER_PLAYPATTERN(writer, gameResult.userPlayPattern);

			if(writer.SendPacketEx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// Parses the AI match end answer into gReward. The two early returns give codes 1001 and
		/// 1002 and skip gReward.Complete. Otherwise Complete runs at the end for both OK and
		/// failed results.
		/// </summary>
		public static Result OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader, Match.GameReward gReward)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
				if(gReward == null)
				{
					var errorProtocol = PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY;
					return new Result(errorProtocol.ToString(), 1001);
				}

				// The reward block comes first; gold, cash, mileage and experience follow as int64
				// totals.
				if(OnRead_E_MATCH_REWARD(reader, ref gReward) == false)
				{
					var errorProtocol = PROTOCOL_TYPE.A_QUICKMATCH_AI_MATCH_END;
					return new Result(errorProtocol.ToString(), 1002);
				}

				long gold	= reader.ReadInt64();
				long cash	= reader.ReadInt64();
				long mileage= reader.ReadInt64();
				long exp	= reader.ReadInt64();

				// 보상 설정
				gReward.SetReward(Match.GameReward.Type.EXP_Prev,	userInfo.account.accountExp);
				gReward.SetReward(Match.GameReward.Type.EXP_Remain,	exp);

				// 데이타 갱신
				userInfo.SetMoney(MoneyType.Gold, gold);
				userInfo.SetMoney(MoneyType.Cash, cash);
				userInfo.SetMoney(MoneyType.Mileage, mileage);
				userInfo.account.accountExp = exp;
			}

			// 에러가 나더라도 호출함
			gReward.Complete();

			return result;
		}


		public static void OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
		{
			// Only the user ID is read from this event, and it is not used further.
			int userID = reader.ReadInt32(); // userID
		}
		/// <summary>
		/// Uploads the lineup for a network match. Field order differs from the queue join: team
		/// list TID, uniform TID, pitcher order byte, a zero byte, then the lineup. It is sent
		/// through SendPacketAx with an AX protocol type.
		/// </summary>
		public static Result OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(int teamListTID, int pitcherOrder, int uniformTID, List<PlayerBase> lstData)
		{
			if(Packet.Lock(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA);
			writer.Serialize(teamListTID);
			writer.Serialize(uniformTID);
			writer.Serialize((byte)pitcherOrder);
			writer.Serialize((byte)0);

			writer.Serialize((byte)lstData.Count);

			for(int i = 0; i < lstData.Count; ++i)
			{
				writer.Serialize(lstData[i].cardTID);
				writer.Serialize((byte)lstData[i].position);
				writer.Serialize((byte)lstData[i].slotIndex);
			}

			if(writer.SendPacketAx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// The answer only unlocks, hides the waiting UI and returns the Result.
		/// </summary>
		public static Result OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}


		/// <summary>
		/// Builds a network match from the enter event. It reads header and setting fields, fills a
		/// DataLoader and GameLoader, and applies them to the match data manager. It then reads the
		/// remaining sections in order, which follow each other without markers.
		/// </summary>
		public static void OnRecv_E_NETOWRKMATCH_MATCH_ENTER(PacketRead reader)
		{
			byte	myTeamField	= reader.ReadByte();
			byte	endInning	= reader.ReadByte();
			byte	nUserRule	= reader.ReadByte();
			// skip1 and skip2 are read only to consume two bytes.
			byte	skip1		= reader.ReadByte();
			byte	skip2		= reader.ReadByte();

			int nTeamSettingTID			= reader.ReadInt32();
			int nGameStadiumTID			= reader.ReadInt32();
			int nGameWeatherTID			= reader.ReadInt32();
			int nGameTimeTID			= reader.ReadInt32();

			byte awayTeamPitcherOrder	= reader.ReadByte();
			byte homeTeamPitcherOrder	= reader.ReadByte();

			byte userPitcher			= reader.ReadByte();	// 3연전일때 유저 선발
			byte opponentPitcher		= reader.ReadByte();	// 3연전일때 상대 선발

			byte playingInning			= reader.ReadByte();	// 경기시작 이닝

			var dataMgr					= quickMatchMgrX.matchInfo.matchDataMgr;
			var xLoader					= new Match.DataLoader();
			var gLoader					= new Match.GameLoader();

			gLoader.isNetMode	= true;
			gLoader.playType	= Match.PlayType.Play;
			gLoader.playInning	= playingInning;

			xLoader.gameNo		= dataMgr.setInfo.gameNo;
			xLoader.gameRule	= Match.BallCountRule.Normal;
			xLoader.stadiumTID	= nGameStadiumTID;
			xLoader.weatherTID	= nGameWeatherTID;
			xLoader.timeTID		= nGameTimeTID;

			PlayTypeSettingData data = null;

			// nUserRule 0 picks tie-breaking, and 1, 4 and 9 pick the matching inning rule. Any
			// other value leaves data null and the loader innings unset.
			switch(nUserRule)
			{
				case 0 :	data = PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking);	break;
				case 1 :	data = PlayTypeSettingTBL.GetData(PlayRuleType.Inning1);		break;
				case 4 :	data = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4);		break;
				case 9 :	data = PlayTypeSettingTBL.GetData(PlayRuleType.Inning9);		break;
			}
			
			if(data != null)
			{
				xLoader.startInning	= data.startInning;
				xLoader.endInning	= data.endInning;
			}

			// The module type is switched to NetPlay before the loaders are filled and applied.
			dataMgr.SetModuleType(Match.PlayModuleType.NetPlay);

			// xTeam과 gameInfo 로드
			OnRead_E_QUICKMATCH_TEAM(reader, xLoader, gLoader, false);
			OnRead_E_QUICKMATCH_TEAM(reader, xLoader, gLoader, true);
			OnRead_A_USER_JOIN_P_LIST(reader, 0, out xLoader.awayTeamData.players);
			OnRead_A_USER_JOIN_P_LIST(reader, 0, out xLoader.homeTeamData.players);
			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.awayTeamInfo.changeDatas);
			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.homeTeamInfo.changeDatas);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.batterRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.pitcherRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.batterRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.pitcherRecords);
			
			// The game loader is applied only when the data loader applied successfully.
			if(xLoader.ApplyMatchData(dataMgr))
				dataMgr.ApplyGameLoader(gLoader);

			// 기록
			OnRead_E_QUICKMATCH_STAFF(reader, false);
			OnRead_E_QUICKMATCH_STAFF(reader, true);
			OnRead_E_QUICKMATCH_RECENTRECORD(reader, false);
			OnRead_E_QUICKMATCH_RECENTRECORD(reader, true);

			// 이닝 스코어
			var scores00	= new float[9];
			var scores01	= new float[9];

			byte count0	= reader.ReadByte();
			for(int i=0; i < count0; ++i)
			{
				byte inning		= reader.ReadByte();
				var	isTopInning	= reader.ReadByte() != 0;

				for(int j=0; j < 9; ++j)
				{
					scores00[j] = reader.ReadInt16();   // 시뮬레이션 결과 적용
					scores01[j] = reader.ReadInt16();   // 원래 경기 기록
				}
			}

			// 타자 수
			byte count1	= reader.ReadByte();
			for(int i=0; i < count1; ++i)
			{
				var batterNo	= reader.ReadByte();

				for(int j=0; j < 3; ++j)
				{
					var score = reader.ReadInt16();
				}
			}

			// The game situation is read last into the game loader, after ApplyGameLoader has
			// already run.
			OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);

			// Stores the user's side, the play-type setting TID and the team setting TID on the
			// match info.
			quickMatchMgrX.matchInfo.SettingMatchingTeam((FieldType)myTeamField, data.TID, nTeamSettingTID);
		}
		/// <summary>
		/// Reads one team header into the data loader's team and copies its user ID and team TID to
		/// the game loader's team. It returns without reading when either target is null, which
		/// leaves the reader where it was.
		/// </summary>
		static void OnRead_E_QUICKMATCH_TEAM(PacketRead reader, Match.DataLoader xLoader, Match.GameLoader gLoader, bool isHome)
		{
			var xInfo = isHome ? xLoader.homeTeamData : xLoader.awayTeamData;
			var gInfo = isHome ? gLoader.homeTeamInfo : gLoader.awayTeamInfo;

			if(xInfo == null || gInfo == null) return;

			xInfo.userID			= reader.ReadInt32();	// AID
			xInfo.teamName			= reader.ReadString();    // Name
			xInfo.teamTID			= reader.ReadInt32();
			xInfo.teamUniformTID	= reader.ReadInt32();

			// Team wins, draws and losses are read and discarded.
			reader.ReadInt32();    // 팀 승수
			reader.ReadInt32();    // 팀 무승부 수
			reader.ReadInt32();    // 팀 패배 수

			var emblemTID			= reader.ReadInt32();    // 팀 엠블럼 TID
			xInfo.countryCode		= reader.ReadByte();    // 국가코드
			// isUserTeam compares the team's user ID with the local account ID.
			xInfo.isUserTeam		= xInfo.userID == Singleton<UserInfo>.Inst.accountID;
			xInfo.starter			= reader.ReadByte();    // 선발 투수 슬롯 인덱스

			xInfo.emblemTID			= emblemTID;

			reader.ReadByte();    // 이달의 팀 입니다.
			reader.ReadInt32();	  // 미사용
			reader.ReadInt32();	  // 미사용

			gInfo.userID			= xInfo.userID;
			gInfo.teamTID			= xInfo.teamTID;
		}
		/// <summary>
		/// Each staff entry is a team type byte, a staff TID int32 and a level byte (6 bytes).
		/// Entries are read to advance the reader, nothing is stored, and isHome is not used.
		/// </summary>
		static void OnRead_E_QUICKMATCH_STAFF(PacketRead reader, bool isHome)
		{
			byte count	= reader.ReadByte();

			for(byte i=0; i < count; ++i)
			{
				byte teamType	= reader.ReadByte();    // 0 : 어웨이, 1 : 홈
				int staffTID	= reader.ReadInt32();
				byte staffLevel	= reader.ReadByte();
			}
		}
		/// <summary>
		/// Each recent-record entry takes 1+4+4+2+2+1+8 = 22 bytes. The win and draw values
		/// computed from it stay local.
		/// </summary>
		static void OnRead_E_QUICKMATCH_RECENTRECORD(PacketRead reader, bool isHome)
		{
			byte count	= reader.ReadByte();

			for(byte i=0; i < count; ++i)
			{
				int nWin	= 0;
				int nDraw	= 0;

				byte teamField	= reader.ReadByte();
				int nMyScore	= reader.ReadInt32();
				int nEnemyScore	= reader.ReadInt32();
				short firstPitcherTID		= reader.ReadInt16();
				short lastPitcherTID		= reader.ReadInt16();
				byte state					= reader.ReadByte();
				double endTime				= reader.ReadDouble();

				if(teamField == 0)  // 원정팀 기준
				{
					nWin	= nMyScore;
					nDraw	= nEnemyScore;
				}
				else
				{
					nWin	= nEnemyScore;
					nDraw	= nMyScore;
				}
			}
		}
		#endregion


		#region [ 패킷 교체 ]

		/// <summary>
		/// Asks the server to swap home and away in the match room; the payload is empty and goes
		/// through the AX send path.
		/// </summary>
		public static Result OnSend_R_MATCHROOM_HOME_AWAY_CHANGE()
		{
			if(Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE);

			if(writer.SendPacketAx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// The answer only unlocks, hides the waiting UI and returns the Result.
		/// </summary>
		public static Result OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}

		/// <summary>
		/// 배틀존 대결 홈, 어웨이 교체 수신
		/// * 배틀존 결전, 로컬 팀 순서 변경
		/// </summary>
		/// <param name="reader"></param>
		public static void OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
		{
			// Away and home TIDs are read in that order. Sides are reassigned only when both teams
			// are found, and MyTeamField becomes Away if the away team is the user's, otherwise
			// Home.
			int nAwayTeamTID = reader.ReadInt32();
			int nHomeTeamTID = reader.ReadInt32();

			var awayTeam = quickMatchMgr.GetTeam(nAwayTeamTID);
			var homeTeam = quickMatchMgr.GetTeam(nHomeTeamTID);

			if(awayTeam != null && homeTeam != null)
			{
				awayTeam.fieldType	= FieldType.Away;
				homeTeam.fieldType	= FieldType.Home;

				if(awayTeam.isMyTeam) quickMatchMgr.MyTeamField = FieldType.Away;
				else				  quickMatchMgr.MyTeamField = FieldType.Home;
			}
		}


		/// <summary>
		/// 배틀존 사용자 라인업 교체
		/// </summary>
		public static Result OnSend_R_MATCHROOM_USER_CHANGE(int TeamListUID, int UniformUID, List<PlayerBase> lstData, int starter)
		{
			// Field order is team list UID, uniform UID, a zero byte and the starter byte. Lineup
			// entries follow, each a card TID, position byte and slot byte.
			if(Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE);

			writer.Serialize(TeamListUID);
			writer.Serialize(UniformUID);
			writer.Serialize((byte)0);
			writer.Serialize((byte)starter);
			
			writer.Serialize((byte)lstData.Count);

			for(int i = 0; i < lstData.Count; ++i)
			{
				writer.Serialize(lstData[i].cardTID);
				writer.Serialize((byte)lstData[i].position);
				writer.Serialize((byte)lstData[i].slotIndex);
			}

			if(writer.SendPacketAx() == false)
				return Result.Failed;

			return Result.OK;
		}
		/// <summary>
		/// The answer only unlocks, hides the waiting UI and returns the Result.
		/// </summary>
		public static Result OnRecv_A_MATCHROOM_USER_CHANGE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE);
			WaitingUI.Active(false);

			var result = new Result(reader);

			if(result.isOK)
			{
			}

			return result;
		}
		#endregion
	}
}
