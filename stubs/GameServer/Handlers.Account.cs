// Stand-in for the game server: the account's own pages: game info, mastery board, inventory items, growth missions.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NO_MASTERY_POINT = 10340;

		const int MASTERY_RESET_COST = 1000;	// gold

		/// <summary>
		/// R_ACCOUNT_GAMEINFO(int account ID): the account (ID, name, exp, group, emblem, skin), its
		/// club (made, team), then the quick match record of each mode (one: against the
		/// computer): wins, losses, draws.
		/// </summary>
		public static void R_ACCOUNT_GAMEINFO(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			Account a = s.owner.accounts.Find(id);
			if (a == null)
			{
				s.Answer(PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO, (ReturnCode)E_NO_SUCH_ACCOUNT);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO, w =>
			{
				w.Serialize(a.accountID);
				w.Serialize(a.name);
				w.Serialize((long)a.exp);
				w.Serialize(a.groupTID);
				w.Serialize(a.emblemTID);
				w.Serialize(a.skinTID);
				w.Serialize((byte)(a.myClubCreated ? 1 : 0));
				w.Serialize(a.myClubGroupTID);
				w.Serialize((byte)1);
				w.Serialize(a.quickMatchHistory.Count(m => m.result == 0));
				w.Serialize(a.quickMatchHistory.Count(m => m.result == 1));
				w.Serialize(a.quickMatchHistory.Count(m => m.result > 1));
			});
		}

		/// <summary>
		/// The account gains exp; each level it reaches sends that level's gift (TBL/UserLevel:
		/// level, exp, gift item and count) to the mailbox.
		/// </summary>
		static void AddExp(Account a, int exp)
		{
			int before = AccountLevel(a.exp);
			a.exp += exp;
			for (int level = before + 1; level <= AccountLevel(a.exp); level++)
			{
				a.level = level;
				int[] row = Tables.Rows("UserLevel").FirstOrDefault(x => x[0] == level);
				if (row != null && row[2] > 0)
					MailItem(a, MAIL_GIFT, row[2], row[3]);
			}
		}

		/// <summary>
		/// The level of an exp total, as the client's UserLevelTBL.GetLevel counts it: the first
		/// row whose exp, added to the rows before it, is more than the total; else the last level.
		/// </summary>
		static int AccountLevel(long exp)
		{
			List<int[]> rows = Tables.Rows("UserLevel");
			long total = 0;
			foreach (int[] row in rows)
				if (exp < (total += row[1]))
					return row[0];
			return rows.Count == 0 ? 1 : rows.Max(x => x[0]);
		}

		#region Mastery
		/// <summary>
		/// R_ACCOUNT_PLAYBOARD_MASTERY(int game index): the points left on each page, then the
		/// skills learnt (page, skill TID, level).
		/// </summary>
		public static void R_ACCOUNT_PLAYBOARD_MASTERY(Session s, PacketRead r)
		{
			r.ReadInt32();
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_MASTERY, w =>
			{
				WriteMasteryPoints(w, a);
				w.Serialize((byte)a.masterySkills.Count);
				foreach (MasterySkill skill in a.masterySkills)
				{
					w.Serialize(skill.page);
					w.Serialize(skill.tid);
					w.Serialize(skill.level);
				}
			});
		}

		/// <summary>
		/// R_ACCOUNT_MASTERY_LEVELUP(int page, int skill TID, int level): a point of the page buys
		/// the skill level. Answer: page, skill, level, the points left.
		/// </summary>
		public static void R_ACCOUNT_MASTERY_LEVELUP(Session s, PacketRead r)
		{
			int page = r.ReadInt32();
			int tid = r.ReadInt32();
			int level = r.ReadInt32();
			Account a = s.account;
			if (page < 0 || page >= a.masteryPoints.Count || a.masteryPoints[page] <= 0)
			{
				s.Answer(PROTOCOL_TYPE.A_ACCOUNT_MASTERY_LEVELUP, (ReturnCode)E_NO_MASTERY_POINT);
				return;
			}
			MasterySkill skill = a.masterySkills.FirstOrDefault(x => x.page == page && x.tid == tid);
			if (skill == null)
			{
				skill = new MasterySkill { page = page, tid = tid };
				a.masterySkills.Add(skill);
			}
			skill.level = level;
			a.masteryPoints[page]--;
			s.Answer(PROTOCOL_TYPE.A_ACCOUNT_MASTERY_LEVELUP, w =>
			{
				w.Serialize(page);
				w.Serialize(tid);
				w.Serialize(level);
				WriteMasteryPoints(w, a);
			});
		}

		/// <summary>
		/// R_MASTERY_PAGE_RESET(int page): MASTERY_RESET_COST gold gives the page's points back.
		/// Answer: money type, cost, points, page.
		/// </summary>
		public static void R_MASTERY_PAGE_RESET(Session s, PacketRead r)
		{
			int page = r.ReadInt32();
			Account a = s.account;
			if (page < 0 || page >= a.masteryPoints.Count)
			{
				s.Answer(PROTOCOL_TYPE.A_MASTERY_PAGE_RESET, (ReturnCode)E_NO_MASTERY_POINT);
				return;
			}
			if (!Pay(a, "Gold", MASTERY_RESET_COST))
			{
				s.Answer(PROTOCOL_TYPE.A_MASTERY_PAGE_RESET, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			List<MasterySkill> skills = a.masterySkills.Where(x => x.page == page).ToList();
			a.masteryPoints[page] += skills.Sum(x => x.level);
			a.masterySkills.RemoveAll(x => x.page == page);
			s.Answer(PROTOCOL_TYPE.A_MASTERY_PAGE_RESET, w =>
			{
				w.Serialize((int)MoneyType.Gold);
				w.Serialize(MASTERY_RESET_COST);
				w.Serialize(a.masteryPoints[page]);
				w.Serialize(page);
			});
		}

		static void WriteMasteryPoints(PacketWriter w, Account a)
		{
			w.Serialize((byte)a.masteryPoints.Count);
			for (int i = 0; i < a.masteryPoints.Count; i++)
			{
				w.Serialize(i);
				w.Serialize(a.masteryPoints[i]);
			}
		}
		#endregion

		#region Inventory
		/// <summary>
		/// R_INVENTORY_ITEM_USE(int item UID, int count): the items are used up and give what
		/// accounts.json "itemEffects" names for their TID. Answer: item, count, no pack, exp,
		/// gold, cash and mileage gained, slot info, exp limit, items left, then the totals.
		/// </summary>
		public static void R_INVENTORY_ITEM_USE(Session s, PacketRead r)
		{
			int uid = r.ReadInt32();
			int count = r.ReadInt32();
			Account a = s.account;
			Item item = a.items.FirstOrDefault(x => x.uid == uid);
			if (item == null || count <= 0 || item.count < count)
			{
				s.Answer(PROTOCOL_TYPE.A_INVENTORY_ITEM_USE, (ReturnCode)E_NO_SUCH_ITEM);
				return;
			}
			ItemEffect effect = s.owner.accounts.itemEffects.FirstOrDefault(x => x.tid == item.tid) ?? new ItemEffect();
			UseItem(a, item, count);
			AddExp(a, (int)(effect.exp * count));
			a.gold += effect.gold * count;
			a.cash += effect.cash * count;
			a.mileage += effect.mileage * count;
			a.myClubTP += effect.myClubTP * count;
			s.Answer(PROTOCOL_TYPE.A_INVENTORY_ITEM_USE, w =>
			{
				w.Serialize(uid);
				w.Serialize(count);
				w.Serialize((byte)0);
				w.Serialize(effect.exp * count);
				w.Serialize(effect.gold * count);
				w.Serialize(effect.cash * count);
				w.Serialize(effect.mileage * count);
				w.Serialize(a.items.Count);
				w.Serialize(0L);
				w.Serialize(item.count);
				w.Serialize((long)a.exp);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize(a.myClubSP);
				w.Serialize(a.myClubTP);
			});
		}

		/// <summary>
		/// R_INVENTORY_ITEM_DELETE(int item UID): the item is thrown away, and taken off the club
		/// when worn. Answer: item, patch taken off, uniform taken off.
		/// </summary>
		public static void R_INVENTORY_ITEM_DELETE(Session s, PacketRead r)
		{
			int uid = r.ReadInt32();
			Account a = s.account;
			Item item = a.items.FirstOrDefault(x => x.uid == uid);
			if (item == null)
			{
				s.Answer(PROTOCOL_TYPE.A_INVENTORY_ITEM_DELETE, (ReturnCode)E_NO_SUCH_ITEM);
				return;
			}
			a.items.Remove(item);
			bool patch = a.patchUID == uid;
			bool uniform = a.uniformUID == uid;
			if (patch)
				a.patchUID = 0;
			if (uniform)
				a.uniformUID = 0;
			s.Answer(PROTOCOL_TYPE.A_INVENTORY_ITEM_DELETE, w =>
			{
				w.Serialize(uid);
				w.Serialize((byte)(patch ? 1 : 0));
				w.Serialize((byte)(uniform ? 1 : 0));
			});
		}
		#endregion

		#region Growth Mission
		// MissionGrow columns: tID, seasonTID, orderBy, count, titleID, descID, rewardTID, sceneType;
		// MissionReward: tID, itemTID, itemCount.
		const int GROWTH_SEASON = 1;

		/// <summary>
		/// The growth missions of the season, in order; the account works on one at a time.
		/// </summary>
		static List<int[]> GrowthMissions()
		{
			return Tables.Rows("MissionGrow").Where(x => x[1] == GROWTH_SEASON).OrderBy(x => x[2]).ToList();
		}

		static int[] CurrentGrowth(Account a)
		{
			List<int[]> missions = GrowthMissions();
			return missions.FirstOrDefault(x => x[0] == a.growthTID) ?? missions.FirstOrDefault();
		}

		/// <summary>
		/// A finished match counts one toward the growth mission the account works on, played in
		/// the mode the mission's button moves to (sceneType, AppMove.Action's main menu entry).
		/// </summary>
		static void GrowthProgress(Account a, MainMenuEntryUI.Contents contents)
		{
			int[] mission = CurrentGrowth(a);
			if (mission != null && !a.growthDone && mission[7] / 1000 == (int)contents)
				a.growthCount = Math.Min(mission[3], a.growthCount + 1);
		}

		/// <summary>
		/// GProtocol.OnRecv_E_PROGRESS_MISSION_GROW: season, mission, count, cleared, rewarded (the
		/// last mission rewarded ends the season).
		/// </summary>
		static void WriteGrowth(PacketWriter w, Account a)
		{
			w.Serialize(GROWTH_SEASON);
			WriteGrowthTail(w, a);
		}

		/// <summary>
		/// R_MISSION_GROW_REWARD(int season TID): the mission worked on, once its count is reached,
		/// gives its MissionReward item and the next mission starts. Answer: mission rewarded,
		/// season, the mission now worked on with its count, cleared and rewarded flags, exp before,
		/// three points, then the account's exp and money, reward cash and cards.
		/// </summary>
		public static void R_MISSION_GROW_REWARD(Session s, PacketRead r)
		{
			int season = r.ReadInt32();
			Account a = s.account;
			int[] mission = CurrentGrowth(a);
			if (mission == null || a.growthDone || a.growthCount < mission[3])
			{
				s.Answer(PROTOCOL_TYPE.A_MISSION_GROW_REWARD, (ReturnCode)E_MISSION_NOT_CLEARED);
				return;
			}
			long expBefore = a.exp;
			int[] reward = Tables.Rows("MissionReward").FirstOrDefault(x => x[0] == mission[6]);
			if (reward != null)
				GiveItem(a, reward[1], reward[2]);
			List<int[]> missions = GrowthMissions();
			int next = missions.IndexOf(mission) + 1;
			if (next < missions.Count)
			{
				a.growthTID = missions[next][0];
				a.growthCount = 0;
			}
			else
			{
				a.growthTID = mission[0];
				a.growthDone = true;
			}
			s.Answer(PROTOCOL_TYPE.A_MISSION_GROW_REWARD, w =>
			{
				w.Serialize(mission[0]);
				w.Serialize(season);
				WriteGrowthTail(w, a);
				w.Serialize(expBefore);
				w.Serialize(0L);
				w.Serialize(0L);
				w.Serialize(0L);
				w.Serialize((long)a.exp);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize(0);
				w.Serialize(0);
			});
		}

		// The mission worked on, its count, cleared and rewarded flags.
		static void WriteGrowthTail(PacketWriter w, Account a)
		{
			int[] mission = CurrentGrowth(a);
			w.Serialize(mission[0]);
			w.Serialize(a.growthCount);
			w.Serialize((byte)(a.growthCount >= mission[3] ? 1 : 0));
			w.Serialize((byte)(a.growthDone ? 1 : 0));
		}
		#endregion
	}
}
