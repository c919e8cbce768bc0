// Stand-in for the game server: quick match, shop and challenge.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_NOT_ENOUGH_MONEY = 10300;
		const ushort E_NO_SUCH_GOODS = 10301;

		#region QuickMatch
		/// <summary>
		/// GProtocol.OnRecv_A_QUICKMATCH_INFO: roster update time (OLE date), home team, last
		/// result, grade, then the favourite teams.
		/// </summary>
		public static void R_QUICKMATCH_INFO(Session s, PacketRead r)
		{
			List<int> favorites = s.account.favoriteTeams;
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_INFO, w =>
			{
				w.Serialize(DateTime.Today.ToOADate());
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)favorites.Count);
				foreach (int team in favorites)
					w.Serialize(team);
			});
		}

		public static void R_QUICKMATCH_FAVORITTEAM_ADD(Session s, PacketRead r)
		{
			int team = r.ReadInt32();
			AddOnce(s.account.favoriteTeams, team);
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_ADD, w => w.Serialize(team));
		}

		public static void R_QUICKMATCH_FAVORITTEAM_REMOVE(Session s, PacketRead r)
		{
			int team = r.ReadInt32();
			s.account.favoriteTeams.Remove(team);
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_REMOVE, w => w.Serialize(team));
		}
		#endregion

		#region Shop
		/// <summary>
		/// GProtocol.OnRecv_A_SHOP_LIST: the goods of a category (accounts.json "shop").
		/// </summary>
		public static void R_SHOP_LIST(Session s, PacketRead r)
		{
			byte category = r.ReadByte();
			List<Goods> goods = s.owner.accounts.shop.Where(g => g.category == category).ToList();
			s.Answer(PROTOCOL_TYPE.A_SHOP_LIST, w =>
			{
				w.Serialize(category);
				w.Serialize((byte)goods.Count);
				foreach (Goods g in goods)
					WriteGoods(w, g);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_SHOP_ELEMENT: the link id, then one goods entry.
		/// </summary>
		public static void R_SHOP_ELEMENT(Session s, PacketRead r)
		{
			int link = r.ReadInt32();
			Goods g = s.owner.accounts.shop.FirstOrDefault(x => x.shopUID == link);
			if (g == null)
			{
				s.Answer(PROTOCOL_TYPE.A_SHOP_ELEMENT, (ReturnCode)E_NO_SUCH_GOODS);
				return;
			}
			s.Answer(PROTOCOL_TYPE.A_SHOP_ELEMENT, w =>
			{
				w.Serialize(link);
				WriteGoods(w, g);
			});
		}

		/// <summary>
		/// Layout shared by the list and the element answer; three price slots each.
		/// </summary>
		static void WriteGoods(PacketWriter w, Goods g)
		{
			w.Serialize(g.shopUID);
			w.Serialize(g.subCategory);
			w.Serialize(g.title);
			w.Serialize(g.description);
			w.Serialize(g.title);
			w.Serialize((byte)0);
			w.Serialize(0);
			w.Serialize(g.shopUID);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize(0);
			w.Serialize((int)Enum.Parse<MoneyType>(g.moneyType));
			w.Serialize(g.itemTID);
			w.Serialize((byte)1);	// open
			w.Serialize((byte)0);	// sale
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			w.Serialize((byte)0);
			for (int i = 0; i < 3; i++)
			{
				GoodsSlot slot = i < g.slots.Count ? g.slots[i] : new GoodsSlot();
				w.Serialize(slot.itemTID);
				w.Serialize(slot.count);
				w.Serialize(slot.price);
				w.Serialize(slot.price);
				w.Serialize(0);
				w.Serialize(0);
			}
		}

		/// <summary>
		/// R_SHOP_BUY(shop UID, slot, sale tag, bonus tag): pays the slot's price in the goods'
		/// money (gold, cash or mileage of the account) and adds the item.
		/// </summary>
		public static void R_SHOP_BUY(Session s, PacketRead r)
		{
			int shopUID = r.ReadInt32();
			byte slotIndex = r.ReadByte();
			Account a = s.account;
			Goods g = s.owner.accounts.shop.FirstOrDefault(x => x.shopUID == shopUID);
			if (g == null || slotIndex >= g.slots.Count)
			{
				s.Answer(PROTOCOL_TYPE.A_SHOP_BUY, (ReturnCode)E_NO_SUCH_GOODS);
				return;
			}
			GoodsSlot slot = g.slots[slotIndex];
			if (!Pay(a, g.moneyType, slot.price))
			{
				s.Answer(PROTOCOL_TYPE.A_SHOP_BUY, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			Item added = AddItem(a, slot.itemTID, slot.count);
			s.Answer(PROTOCOL_TYPE.A_SHOP_BUY, w =>
			{
				w.Serialize(shopUID);
				w.Serialize((byte)0);
				w.Serialize(slot.itemTID);
				w.Serialize(slot.count);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)1);
				w.Serialize(added.uid);
				w.Serialize(added.tid);
				w.Serialize(a.items.First(x => x.uid == added.uid).count);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)0);	// emblems
				w.Serialize((byte)0);	// skins
				w.Serialize(a.level);
				w.Serialize(a.exp);
				w.Serialize(0);
				w.Serialize(0L);
				w.Serialize(0L);
				w.Serialize(0L);
				w.Serialize(a.items.Count);
				w.Serialize(0L);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize(a.myClubSP);
				w.Serialize(a.myClubTP);
			});
		}

		static bool Pay(Account a, string money, long price)
		{
			switch (money)
			{
			case "Gold": if (a.gold < price) return false; a.gold -= price; return true;
			case "Cash": if (a.cash < price) return false; a.cash -= price; return true;
			case "Mileage": if (a.mileage < price) return false; a.mileage -= price; return true;
			}
			return false;
		}
		#endregion

		#region Challenge
		/// <summary>
		/// GProtocol.OnRecv_A_CHALLENGE_LOBBY_ENTER: weekly content, the account's challenge
		/// points, week end (seconds), achievements, no daily content, rewards, bans or sets.
		/// </summary>
		public static void R_CHALLENGE_LOBBY_ENTER(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_CHALLENGE_LOBBY_ENTER, w =>
			{
				w.Serialize(0);
				w.Serialize(s.account.challengePoint);
				w.Serialize(0);
				w.Serialize(SecondsToMidnight());
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}
		#endregion
	}
}
