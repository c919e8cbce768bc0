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
		/// R_ACCOUNT_GAMEINFO(int account ID): read by its result alone.
		/// </summary>
		public static void R_ACCOUNT_GAMEINFO(Session s, PacketRead r)
		{
			int id = r.ReadInt32();
			s.Answer(PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO, s.owner.accounts.Find(id) == null ? (ReturnCode)E_NO_SUCH_ACCOUNT : ReturnCode.S_SUCCESS);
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
			a.exp += (int)(effect.exp * count);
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
		/// <summary>
		/// R_MISSION_GROW_REWARD(int season TID): growth missions are not tracked, so the season is
		/// answered complete with nothing more to give: process, season, mission, clears, cash
		/// used, complete, exp before, reward points, then the account's exp and money.
		/// </summary>
		public static void R_MISSION_GROW_REWARD(Session s, PacketRead r)
		{
			int season = r.ReadInt32();
			Account a = s.account;
			s.Answer(PROTOCOL_TYPE.A_MISSION_GROW_REWARD, w =>
			{
				w.Serialize(season);
				w.Serialize(season);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize((byte)1);
				w.Serialize((long)a.exp);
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
		#endregion
	}
}
