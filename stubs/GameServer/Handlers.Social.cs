// Stand-in for the game server: mail box, daily missions and achievements, friends.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const int MAIL_BOX_MAX = 100;
		const int MAIL_REMAIN_SEC = 7 * 24 * 3600;
		const byte MAIL_GIFT = 0;
		const byte MAIL_REWARD = 1;

		#region Mail
		/// <summary>
		/// R_MAILITEM_LIST(int first index from 1, int count): unread, total, max, then the page.
		/// </summary>
		public static void R_MAILITEM_LIST(Session s, PacketRead r)
		{
			int index = r.ReadInt32();
			int count = r.ReadInt32();
			List<Mail> mails = s.account.mails;
			List<Mail> page = mails.Skip(Math.Max(0, index - 1)).Take(Math.Max(0, count)).ToList();
			s.Answer(PROTOCOL_TYPE.A_MAILITEM_LIST, w =>
			{
				w.Serialize(mails.Count);
				w.Serialize(mails.Count);
				w.Serialize(mails.Count);
				w.Serialize((byte)page.Count);
				foreach (Mail m in page)
				{
					w.Serialize(m.uid);
					w.Serialize(m.mailType);
					w.Serialize(m.itemTID);
					w.Serialize(m.count);
					w.Serialize(m.cardTID);
					w.Serialize((byte)0);
					w.Serialize(MAIL_REMAIN_SEC);
				}
			});
		}

		/// <summary>
		/// R_MAILITEM_RECV(byte count, that many mail UIDs): claims them; money goes to the
		/// account's totals, items to its inventory. Answer: claimed / unknown UIDs, money gained,
		/// items gained, no cards, emblems or skins, then the new totals.
		/// </summary>
		public static void R_MAILITEM_RECV(Session s, PacketRead r)
		{
			Account a = s.account;
			int count = r.ReadByte();
			List<int> ok = new List<int>();
			List<int> failed = new List<int>();
			long gold = 0, cash = 0, mileage = 0, tp = 0;
			int sp = 0;
			List<Item> gained = new List<Item>();
			for (int i = 0; i < count; i++)
			{
				int uid = r.ReadInt32();
				Mail m = a.mails.FirstOrDefault(x => x.uid == uid);
				if (m == null)
				{
					failed.Add(uid);
					continue;
				}
				a.mails.Remove(m);
				ok.Add(uid);
				switch (m.money)
				{
				case "Gold": gold += m.count; break;
				case "Cash": cash += m.count; break;
				case "Mileage": mileage += m.count; break;
				case "MyClubSP": sp += (int)m.count; break;
				case "MyClubTP": tp += m.count; break;
				default: gained.Add(AddItem(a, m.itemTID, (int)m.count)); break;
				}
			}
			a.gold += gold;
			a.cash += cash;
			a.mileage += mileage;
			a.myClubSP += sp;
			a.myClubTP += tp;

			s.Answer(PROTOCOL_TYPE.A_MAILITEM_RECV, w =>
			{
				WriteIDs(w, ok);
				WriteIDs(w, failed);
				w.Serialize(gold);
				w.Serialize(cash);
				w.Serialize(mileage);
				w.Serialize(sp);
				w.Serialize(tp);
				w.Serialize(0);
				w.Serialize((byte)gained.Count);
				foreach (Item item in gained)
				{
					w.Serialize(item.uid);
					w.Serialize(item.tid);
					w.Serialize(item.count);
					w.Serialize(0);
					w.Serialize(0);
				}
				w.Serialize((byte)0);	// cards
				w.Serialize((byte)0);	// emblems
				w.Serialize((byte)0);	// skins
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize(a.myClubSP);
				w.Serialize(a.myClubTP);
				w.Serialize(0);
			});
		}

		/// <summary>
		/// R_MAILITEM_DELETE(int mail UID): the UIDs removed.
		/// </summary>
		public static void R_MAILITEM_DELETE(Session s, PacketRead r)
		{
			int uid = r.ReadInt32();
			List<int> removed = new List<int>();
			if (s.account.mails.RemoveAll(m => m.uid == uid) > 0)
				removed.Add(uid);
			s.Answer(PROTOCOL_TYPE.A_MAILITEM_DELETE, w => WriteIDs(w, removed));
		}

		/// <summary>
		/// A mail of the kind (CommonMailType: 0 gift, 1 reward) carrying the item, or the money
		/// a money item of the Item table stands for.
		/// </summary>
		static void MailItem(Account a, byte mailType, int tid, long count)
		{
			string money = tid == ITEM_GOLD ? "Gold" : tid == ITEM_CASH ? "Cash" : tid == ITEM_MILEAGE ? "Mileage" : tid == ITEM_MYCLUB_TP ? "MyClubTP" : tid == ITEM_MYCLUB_SP ? "MyClubSP" : "";
			a.mails.Add(new Mail { uid = a.nextUID++, mailType = mailType, itemTID = tid, count = count, money = money });
		}

		static void WriteIDs(PacketWriter w, List<int> ids)
		{
			w.Serialize((byte)ids.Count);
			foreach (int id in ids)
				w.Serialize(id);
		}

		/// <summary>
		/// Money items of the game's Item table go to the account's totals (null returned); any
		/// other item to its inventory.
		/// </summary>
		static Item GiveItem(Account a, int tid, long count)
		{
			switch (tid)
			{
			case ITEM_GOLD: a.gold += count; return null;
			case ITEM_CASH: a.cash += count; return null;
			case ITEM_MILEAGE: a.mileage += count; return null;
			case ITEM_MYCLUB_TP: a.myClubTP += count; return null;
			case ITEM_MYCLUB_SP: a.myClubSP += (int)count; return null;
			}
			return AddItem(a, tid, (int)count);
		}

		const int ITEM_GOLD = 100001;
		const int ITEM_CASH = 100002;
		const int ITEM_MILEAGE = 100003;
		const int ITEM_MYCLUB_TP = 100004;
		const int ITEM_MYCLUB_SP = 100005;

		/// <summary>
		/// Adds to the stack of that TID, or a new stack with a new UID; returns what was added.
		/// </summary>
		static Item AddItem(Account a, int tid, int count)
		{
			Item item = a.items.FirstOrDefault(x => x.tid == tid);
			if (item == null)
			{
				item = new Item { uid = a.nextUID++, tid = tid };
				a.items.Add(item);
			}
			item.count += count;
			return new Item { uid = item.uid, tid = tid, count = count };
		}
		#endregion

		#region Mission
		const int MISSION_RESET_FREE = 2;
		const int MISSION_RESET_MAX = 10;

		// MissionDaily missionType
		const int MISSION_PLAY = 1;
		const int MISSION_WIN = 2;
		const int MISSION_TRAIN = 3;

		/// <summary>
		/// The account's daily missions, one slot (from 1) per row of the game's MissionDaily
		/// table, its target the row's missionTypeValue. A new day starts them and the resets over.
		/// </summary>
		static List<Mission> DailyMissions(Account a)
		{
			int today = (int)DateTime.Today.ToOADate();
			if (a.dailyMissions.Count == 0)
			{
				byte slot = 1;
				foreach (int[] row in Tables.Rows("MissionDaily"))
					a.dailyMissions.Add(new Mission { slot = slot++, tid = row[0], highClearCount = row[4] });
			}
			else if (a.dailyDay != today)
			{
				foreach (Mission m in a.dailyMissions)
				{
					m.clearCount = 0;
					m.status = 0;
				}
			}
			if (a.dailyDay != today)
			{
				a.dailyDay = today;
				a.dailyResets = 0;
			}
			return a.dailyMissions;
		}

		/// <summary>
		/// Counts n toward the missions of a MissionDaily missionType; one reaching its target is
		/// cleared (status 1) and waits for its reward.
		/// </summary>
		static void MissionProgress(Account a, int missionType, int n)
		{
			foreach (Mission m in DailyMissions(a))
			{
				int[] row = Tables.Rows("MissionDaily").FirstOrDefault(x => x[0] == m.tid);
				if (m.status != 0 || row == null || row[3] != missionType)
					continue;
				m.clearCount = Math.Min(m.highClearCount, m.clearCount + n);
				if (m.clearCount >= m.highClearCount)
					m.status = 1;
			}
		}

		/// <summary>
		/// GProtocol.OnRecv_A_MISSION_DAILY_INFO: seconds to reset (the client adds 5), start flag,
		/// then the account's daily missions not rewarded yet (status 0 going on, 1 cleared: the
		/// client counts any other status cleared).
		/// </summary>
		public static void R_MISSION_DAILY_INFO(Session s, PacketRead r)
		{
			List<Mission> missions = DailyMissions(s.account).Where(m => m.status != 2).ToList();
			s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_INFO, w =>
			{
				w.Serialize(SecondsToMidnight() - 5);
				w.Serialize((byte)1);
				w.Serialize((byte)missions.Count);
				foreach (Mission m in missions)
				{
					w.Serialize(m.slot);
					w.Serialize(m.tid);
					w.Serialize(m.clearCount);
					w.Serialize(m.highClearCount);
					w.Serialize(m.status);
				}
			});
		}

		/// <summary>
		/// R_MISSION_DAILY_RECV_RESET: the missions start over. The first resets of a day are free;
		/// the next ones cost what the game's MissionDailyChange row of that order asks (itemType
		/// a MoneyType). Answer: the amounts paid, the new totals, the missions.
		/// </summary>
		public static void R_MISSION_DAILY_RECV_RESET(Session s, PacketRead r)
		{
			Account a = s.account;
			List<Mission> missions = DailyMissions(a);
			if (a.dailyResets >= MISSION_RESET_MAX)
			{
				s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET, (ReturnCode)E_NO_MISSION_RESET);
				return;
			}
			int[] cost = a.dailyResets < MISSION_RESET_FREE ? null
				: Tables.Rows("MissionDailyChange").FirstOrDefault(x => x[1] == a.dailyResets - MISSION_RESET_FREE + 1);
			int[] paid = new int[3];
			if (cost != null)
			{
				MoneyType money = (MoneyType)cost[2];
				if (!Pay(a, money.ToString(), cost[3]))
				{
					s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET, (ReturnCode)E_NOT_ENOUGH_MONEY);
					return;
				}
				paid[(int)money - (int)MoneyType.Gold] = cost[3];
			}
			a.dailyResets++;
			foreach (Mission m in missions)
			{
				m.clearCount = 0;
				m.status = 0;
			}
			s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET, w =>
			{
				w.Serialize(paid[0]);
				w.Serialize(paid[1]);
				w.Serialize(paid[2]);
				w.Serialize((byte)missions.Count);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize((byte)missions.Count);
				foreach (Mission m in missions)
				{
					w.Serialize(m.slot);
					w.Serialize(m.tid);
					w.Serialize(m.clearCount);
					w.Serialize(m.highClearCount);
					w.Serialize(m.status != 0);
				}
			});
		}

		/// <summary>
		/// R_MISSION_DAILY_RECV_REWARD(byte count, slot numbers): each cleared slot gives the items
		/// of its mission in the game's MissionDailyReward table, the rows the client reads for
		/// it; a slot the account lacks, has not cleared or was rewarded already is refused.
		/// Answer: the slots, the step, then each slot's items (TID, Int64 count).
		/// </summary>
		public static void R_MISSION_DAILY_RECV_REWARD(Session s, PacketRead r)
		{
			Account a = s.account;
			int count = r.ReadByte();
			List<Mission> slots = new List<Mission>();
			for (int i = 0; i < count; i++)
			{
				byte slot = r.ReadByte();
				Mission m = DailyMissions(a).FirstOrDefault(x => x.slot == slot);
				if (m == null || m.status != 1)
				{
					s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD, (ReturnCode)E_MISSION_NOT_CLEARED);
					return;
				}
				slots.Add(m);
			}
			List<int[]> items = new List<int[]>();
			foreach (Mission m in slots)
			{
				m.status = 2;
				foreach (int[] row in Tables.Rows("MissionDailyReward").Where(x => x[0] == m.tid))
				{
					GiveItem(a, row[1], row[2]);
					items.Add(row);
				}
			}
			s.Answer(PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD, w =>
			{
				w.Serialize((byte)slots.Count);
				foreach (Mission m in slots)
					w.Serialize(m.slot);
				w.Serialize((byte)1);
				foreach (int[] row in items)
				{
					w.Serialize(row[1]);
					w.Serialize((long)row[2]);
				}
			});
		}

		const ushort E_NO_MISSION_RESET = 10101;
		const ushort E_MISSION_NOT_CLEARED = 10100;

		/// <summary>
		/// GProtocol.OnRecv_A_MISSION_ACHIEVEMENT_INFO: no achievement progressed yet.
		/// </summary>
		public static void R_MISSION_ACHIEVEMENT_INFO(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_INFO, w => w.Serialize((byte)0));
		}

		/// <summary>
		/// R_MISSION_ACHIEVEMENT_REWARD(byte count, group + step each): the steps acknowledged, no
		/// reward items.
		/// </summary>
		public static void R_MISSION_ACHIEVEMENT_REWARD(Session s, PacketRead r)
		{
			int count = r.ReadByte();
			List<KeyValuePair<int, byte>> steps = new List<KeyValuePair<int, byte>>();
			for (int i = 0; i < count; i++)
			{
				int group = r.ReadInt32();
				byte step = r.ReadByte();
				steps.Add(new KeyValuePair<int, byte>(group, step));
			}
			s.Answer(PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_REWARD, w =>
			{
				w.Serialize((byte)steps.Count);
				foreach (var step in steps)
				{
					w.Serialize(step.Key);
					w.Serialize(step.Value);
				}
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// A hall of fame record: the stand-in keeps no play statistics, so every achievement counts
		/// the account's quick matches.
		/// </summary>
		static int HofRecord(Account a)
		{
			return a.quickMatchHistory.Count;
		}

		/// <summary>
		/// R_MISSION_HOF(sub category, 0 for all; record type; season offset): the record type
		/// echoed, then for each MissionHof row of the sub category its best account: ID, exp,
		/// emblem, the row's TID, record, name.
		/// </summary>
		public static void R_MISSION_HOF(Session s, PacketRead r)
		{
			int subCategory = r.ReadInt32();
			int recordType = r.ReadInt32();
			List<int[]> rows = Tables.Rows("MissionHof").Where(x => subCategory == 0 || x[1] == subCategory).ToList();
			Account best = s.owner.accounts.all.OrderByDescending(HofRecord).ThenBy(x => x.accountID).First();
			s.Answer(PROTOCOL_TYPE.A_MISSION_HOF, w =>
			{
				w.Serialize(recordType);
				w.Serialize((byte)rows.Count);
				foreach (int[] row in rows)
				{
					w.Serialize(best.accountID);
					w.Serialize((long)best.exp);
					w.Serialize(best.emblemTID);
					w.Serialize(row[0]);
					w.Serialize(HofRecord(best));
					w.Serialize(best.name);
				}
			});
		}

		/// <summary>
		/// R_MISSION_HOF_MY_INFO(season offset): the account's record of each MissionHof row, for
		/// the season and in total (TID, record each).
		/// </summary>
		public static void R_MISSION_HOF_MY_INFO(Session s, PacketRead r)
		{
			List<int[]> rows = Tables.Rows("MissionHof");
			s.Answer(PROTOCOL_TYPE.A_MISSION_HOF_MY_INFO, w =>
			{
				for (int k = 0; k < 2; k++)
				{
					w.Serialize((byte)rows.Count);
					foreach (int[] row in rows)
					{
						w.Serialize(row[0]);
						w.Serialize(HofRecord(s.account));
					}
				}
			});
		}
		#endregion

		#region Friend
		/// <summary>
		/// GProtocol.OnRead_FRIEND_BASE: id, division, name, level, l_code, Int64 exp, state, club.
		/// </summary>
		static void WriteFriendBase(PacketWriter w, Session s, Account x)
		{
			w.Serialize(x.accountID);
			w.Serialize((byte)0);
			w.Serialize(x.name);
			w.Serialize(x.level);
			w.Serialize(0);
			w.Serialize((long)x.exp);
			w.Serialize((byte)(IsOnline(s, x) ? 1 : 0));
			w.Serialize(x.myClubGroupTID);
		}

		static bool IsOnline(Session s, Account x)
		{
			return s.owner.Sessions().Any(o => o.account == x);
		}

		static void WriteFriendEntry(PacketWriter w, Session s, Account x)
		{
			WriteFriendBase(w, s, x);
			w.Serialize((short)0);	// gifts sent
			w.Serialize((short)0);	// gifts received
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((short)0);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize(0);			// remain time
			w.Serialize(0);			// championship room
		}

		static List<Account> Accounts(Session s, List<int> ids)
		{
			return ids.Select(id => s.owner.accounts.Find(id)).Where(x => x != null).ToList();
		}

		/// <summary>
		/// R_FRIEND_INFO(byte popup type): echo, friends, requests sent, requests received,
		/// recommendations (accounts not yet linked).
		/// </summary>
		public static void R_FRIEND_INFO(Session s, PacketRead r)
		{
			byte popupType = r.ReadByte();
			Account a = s.account;
			List<Account> friends = Accounts(s, a.friends);
			List<Account> sent = Accounts(s, a.friendRequestsSent);
			List<Account> recv = Accounts(s, a.friendRequestsRecv);
			List<Account> recommend = s.owner.accounts.all.Where(x => x != a && !a.friends.Contains(x.accountID)
				&& !a.friendRequestsSent.Contains(x.accountID) && !a.friendRequestsRecv.Contains(x.accountID)).Take(10).ToList();
			s.Answer(PROTOCOL_TYPE.A_FRIEND_INFO, w =>
			{
				w.Serialize(popupType);
				w.Serialize((byte)friends.Count);
				foreach (Account x in friends)
					WriteFriendEntry(w, s, x);
				foreach (List<Account> list in new[] { sent, recv })
				{
					w.Serialize((byte)list.Count);
					foreach (Account x in list)
					{
						WriteFriendBase(w, s, x);
						w.Serialize(0);
					}
				}
				w.Serialize((byte)recommend.Count);
				foreach (Account x in recommend)
					WriteFriendBase(w, s, x);
			});
		}

		public static void R_FRIEND_LIST(Session s, PacketRead r)
		{
			List<Account> friends = Accounts(s, s.account.friends);
			s.Answer(PROTOCOL_TYPE.A_FRIEND_LIST, w =>
			{
				w.Serialize((byte)friends.Count);
				foreach (Account x in friends)
					WriteFriendEntry(w, s, x);
			});
		}

		public static void R_FRIEND_REQUEST_RECV_LIST(Session s, PacketRead r)
		{
			WriteRequestList(s, PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_LIST, s.account.friendRequestsRecv);
		}

		public static void R_FRIEND_REQUEST_SEND_LIST(Session s, PacketRead r)
		{
			WriteRequestList(s, PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_LIST, s.account.friendRequestsSent);
		}

		static void WriteRequestList(Session s, PROTOCOL_TYPE answer, List<int> ids)
		{
			List<Account> list = Accounts(s, ids);
			s.Answer(answer, w =>
			{
				w.Serialize((byte)list.Count);
				foreach (Account x in list)
				{
					WriteFriendBase(w, s, x);
					w.Serialize(0);
				}
			});
		}

		/// <summary>
		/// R_FRIEND_SEARCH(string name, int page, int max count): accounts whose name contains it.
		/// </summary>
		public static void R_FRIEND_SEARCH(Session s, PacketRead r)
		{
			string name = r.ReadString();
			int page = r.ReadInt32();
			int maxCount = r.ReadInt32();
			List<Account> found = s.owner.accounts.all.Where(x => x != s.account && x.name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0).Take(Math.Max(1, maxCount)).ToList();
			s.Answer(PROTOCOL_TYPE.A_FRIEND_SEARCH, w =>
			{
				w.Serialize(name);
				w.Serialize(page);
				w.Serialize(1);
				w.Serialize(found.Count);
				w.Serialize((byte)found.Count);
				foreach (Account x in found)
					WriteFriendBase(w, s, x);
			});
		}

		/// <summary>
		/// R_FRIEND_REQUEST_SEND(int id, byte division): recorded on both accounts.
		/// </summary>
		public static void R_FRIEND_REQUEST_SEND(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			byte division = r.ReadByte();
			Account other = s.owner.accounts.Find(id);
			if (other == null || other == s.account)
			{
				s.Answer(PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND, (ReturnCode)E_NO_SUCH_ACCOUNT);
				return;
			}
			AddOnce(s.account.friendRequestsSent, id);
			AddOnce(other.friendRequestsRecv, s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND, w =>
			{
				w.Serialize(id);
				w.Serialize(division);
			});
		}

		const ushort E_NO_SUCH_ACCOUNT = 10200;

		/// <summary>
		/// R_FRIEND_REQUEST_RECV_CONFIRM(int id, byte division): both become friends.
		/// </summary>
		public static void R_FRIEND_REQUEST_RECV_CONFIRM(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			byte division = r.ReadByte();
			Account other = s.owner.accounts.Find(id);
			if (other == null || !s.account.friendRequestsRecv.Remove(id))
			{
				s.Answer(PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM, (ReturnCode)E_NO_SUCH_ACCOUNT);
				return;
			}
			other.friendRequestsSent.Remove(s.account.accountID);
			AddOnce(s.account.friends, id);
			AddOnce(other.friends, s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM, w =>
			{
				w.Serialize(id);
				w.Serialize(division);
			});
		}

		/// <summary>
		/// The list requests (byte count, then id + division each) that drop links of a kind.
		/// </summary>
		public static void R_FRIEND_REQUEST_RECV_DENY(Session s, PacketRead r)
		{
			Unlink(s, r, PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_DENY, (a, o) => { a.friendRequestsRecv.Remove(o.accountID); o.friendRequestsSent.Remove(a.accountID); });
		}

		public static void R_FRIEND_REQUEST_SEND_CANCEL(Session s, PacketRead r)
		{
			Unlink(s, r, PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_CANCEL, (a, o) => { a.friendRequestsSent.Remove(o.accountID); o.friendRequestsRecv.Remove(a.accountID); });
		}

		public static void R_FRIEND_REMOVE(Session s, PacketRead r)
		{
			Unlink(s, r, PROTOCOL_TYPE.A_FRIEND_REMOVE, (a, o) => { a.friends.Remove(o.accountID); o.friends.Remove(a.accountID); });
		}

		/// <summary>
		/// Gifts: each friend named gets one; the answer repeats them.
		/// </summary>
		public static void R_FRIEND_GIFT_RECV_REWARD(Session s, PacketRead r)
		{
			Unlink(s, r, PROTOCOL_TYPE.A_FRIEND_GIFT_RECV_REWARD, (a, o) => { });
		}

		public static void R_FRIEND_GIFT_SEND(Session s, PacketRead r)
		{
			int count = r.ReadByte();
			for (int i = 0; i < count; i++)
			{
				r.ReadInt32();
				r.ReadByte();
			}
			s.Answer(PROTOCOL_TYPE.A_FRIEND_GIFT_SEND);
		}

		static void Unlink(Session s, PacketRead r, PROTOCOL_TYPE answer, Action<Account, Account> unlink)
		{
			int count = r.ReadByte();
			List<KeyValuePair<int, byte>> done = new List<KeyValuePair<int, byte>>();
			for (int i = 0; i < count; i++)
			{
				int id = r.ReadInt32();
				byte division = r.ReadByte();
				Account other = s.owner.accounts.Find(id);
				if (other == null)
					continue;
				unlink(s.account, other);
				done.Add(new KeyValuePair<int, byte>(id, division));
			}
			s.Answer(answer, w =>
			{
				w.Serialize((byte)done.Count);
				foreach (var d in done)
				{
					w.Serialize(d.Key);
					w.Serialize(d.Value);
				}
			});
		}

		static void AddOnce(List<int> list, int id)
		{
			if (!list.Contains(id))
				list.Add(id);
		}
		#endregion
	}
}
