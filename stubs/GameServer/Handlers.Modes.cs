// Stand-in for the game server: quick match and shop.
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

		/// <summary>
		/// R_QUICKMATCH_AI_MATCH_END(byte end reason, play type, end inning, side, int team, byte,
		/// int opponent, short home and away score, byte result, int win, lose and save pitcher,
		/// then the user's batters and pitchers (byte count, each int card and 18 short counts)): the
		/// match against the computer is recorded, its counts added to the user's of its mode, and
		/// paid.
		/// Answer: reward, gold, cash, mileage, account exp.
		/// </summary>
		public static void R_QUICKMATCH_AI_MATCH_END(Session s, PacketRead r)
		{
			r.ReadByte();
			r.ReadByte();
			r.ReadByte();
			byte field = r.ReadByte();
			int teamTID = r.ReadInt32();
			r.ReadByte();
			int opTeamTID = r.ReadInt32();
			short home = r.ReadInt16();
			short away = r.ReadInt16();
			byte result = r.ReadByte();
			r.ReadInt32();
			r.ReadInt32();
			r.ReadInt32();
			Account a = s.account;
			AddCounts(r, a.quickMatchBatter[0]);
			AddCounts(r, a.quickMatchPitcher[0]);
			a.quickMatchHistory.Add(new MatchRecord
			{
				field = field,
				teamTID = teamTID,
				opTeamTID = opTeamTID,
				score = field == 1 ? home : away,
				opScore = field == 1 ? away : home,
				result = result,
				date = DateTime.Now.ToOADate(),
			});
			int exp, gold;
			PayMatch(s, a, MainMenuEntryUI.Contents.QuickMatch, result, false, out exp, out gold);
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_AI_MATCH_END, w =>
			{
				WriteMatchReward(w, exp, gold);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
				w.Serialize((long)a.exp);
			});
		}

		static void AddCounts(PacketRead r, int[] counts)
		{
			byte cards = r.ReadByte();
			for (int i = 0; i < cards; i++)
			{
				r.ReadInt32();
				for (int j = 0; j < counts.Length; j++)
					counts[j] += r.ReadInt16();
			}
		}

		/// <summary>
		/// R_QUICKMATCH_RECORD(byte mode, int page): the mode echoed, page, wins, losses, draws,
		/// the user's pitching then batting counts of the mode (byte count, each byte mode and 18
		/// ints, the first the matches played), then the matches of the mode (newest first).
		/// </summary>
		public static void R_QUICKMATCH_RECORD(Session s, PacketRead r)
		{
			byte mode = r.ReadByte();
			int page = r.ReadInt32();
			List<MatchRecord> games = s.account.quickMatchHistory.Where(m => m.type == mode).OrderByDescending(m => m.date).Take(20).ToList();
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_RECORD, w =>
			{
				w.Serialize(mode);
				w.Serialize(page);
				w.Serialize(games.Count(m => m.result == 0));
				w.Serialize(games.Count(m => m.result == 1));
				w.Serialize(games.Count(m => m.result == 2));
				foreach (int[] counts in new[] { s.account.quickMatchPitcher[mode], s.account.quickMatchBatter[mode] })
				{
					w.Serialize((byte)1);
					w.Serialize(mode);
					// Games are the matches played, not the cards' games added up.
					w.Serialize(s.account.quickMatchHistory.Count(m => m.type == mode));
					foreach (int count in counts.Skip(1))
						w.Serialize(count);
				}
				w.Serialize((byte)games.Count);
				foreach (MatchRecord m in games)
				{
					w.Serialize((int)mode);
					w.Serialize(m.field);
					w.Serialize(m.teamTID);
					w.Serialize(0);
					w.Serialize(m.opTeamTID);
					w.Serialize(m.opName);
					w.Serialize(m.score);
					w.Serialize(m.opScore);
					w.Serialize(m.result);
					w.Serialize(0);
					w.Serialize(0);
					w.Serialize(0);
					w.Serialize(m.date);
				}
			});
		}

		/// <summary>
		/// R_QUICKMATCH_RECORD_PLAYER: card records are not kept.
		/// </summary>
		public static void R_QUICKMATCH_RECORD_PLAYER(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_RECORD_PLAYER, w =>
			{
				w.Serialize((byte)0);
				w.Serialize((byte)0);
			});
		}

		/// <summary>
		/// R_QUICKMATCH_STATISTICS: refresh time, the account's results per team, everyone's.
		/// </summary>
		public static void R_QUICKMATCH_STATISTICS(Session s, PacketRead r)
		{
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_STATISTICS, w =>
			{
				w.Serialize(DateTime.Now.ToOADate());
				WriteTeamStatistics(w, s.account.quickMatchHistory);
				WriteTeamStatistics(w, s.owner.accounts.all.SelectMany(x => x.quickMatchHistory).ToList());
			});
		}

		/// <summary>
		/// GProtocol.ReadPacket_Statistic per team played: team, wins, draws, losses, no pitching
		/// or batting totals.
		/// </summary>
		static void WriteTeamStatistics(PacketWriter w, List<MatchRecord> games)
		{
			List<IGrouping<int, MatchRecord>> teams = games.GroupBy(m => m.teamTID).ToList();
			w.Serialize((byte)teams.Count);
			foreach (IGrouping<int, MatchRecord> team in teams)
			{
				w.Serialize(team.Key);
				w.Serialize(team.Count(m => m.result == 0));
				w.Serialize(team.Count(m => m.result == 2));
				w.Serialize(team.Count(m => m.result == 1));
				for (int i = 0; i < 36; i++)
					w.Serialize(0);
			}
		}

		/// <summary>
		/// R_QUICKMATCH_RANDOM_Q_JOIN(int team, int play type, int uniform, byte, byte starter, the
		/// lineup): the account is paired at once with another seeded account.
		/// </summary>
		public static void R_QUICKMATCH_RANDOM_Q_JOIN(Session s, PacketRead r)
		{
			int teamTID = r.ReadInt32();
			int playTypeTID = r.ReadInt32();
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_RANDOM_Q_JOIN);
			BeginQuickMatch(s, MATCHING_MODE.QUICK_PLAY, OtherAccount(s, s.owner.lastGameNo + 1), teamTID, playTypeTID);
		}

		/// <summary>
		/// R_QUICKMATCH_EXERCISE_INVITE(byte queue type, int play type, int friend, byte mode): the
		/// invited friend takes up the friendly match at once.
		/// </summary>
		public static void R_QUICKMATCH_EXERCISE_INVITE(Session s, PacketRead r)
		{
			r.ReadByte();
			int playTypeTID = r.ReadInt32();
			int friendID = r.ReadInt32();
			Account friend = s.account.friends.Contains(friendID) ? s.owner.accounts.all.FirstOrDefault(x => x.accountID == friendID) : null;
			s.Answer(PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE, null == friend ? (ReturnCode)E_NO_SUCH_ACCOUNT : ReturnCode.S_SUCCESS);
			if (null != friend)
				BeginQuickMatch(s, MATCHING_MODE.FRIEND_BATTLE, friend, 0, playTypeTID);
		}

		/// <summary>
		/// A quick match against the opponent account, the player at home: the opponent plays one
		/// of the server's teams (another than the player's where there is one); the player's
		/// lineup comes from his client in the match room.
		/// </summary>
		static void BeginQuickMatch(Session s, byte mode, Account opponent, int teamTID, int playTypeTID)
		{
			int[] option = Tables.Rows("QuickMatchPlayTypeOption").FirstOrDefault(x => x[0] == playTypeTID);
			int rule = null == option ? 2 : option[1];
			Team team = OtherTeam(s, teamTID, opponent.accountID);
			List<int[]> uniforms = Tables.Rows("UniformList");
			NetMatch m = new NetMatch { mode = mode, opponent = opponent, side = 1, rule = (byte)(rule == 0 ? 1 : rule == 1 ? 4 : rule == 2 ? 9 : 0) };
			m.mine.userID = s.account.accountID;
			m.mine.name = s.account.name;
			m.mine.emblemTID = s.account.emblemTID;
			m.theirs.userID = opponent.accountID;
			m.theirs.name = opponent.name;
			m.theirs.emblemTID = opponent.emblemTID;
			m.theirs.teamTID = team.teamTID;
			m.theirs.lineup = TeamLineup(team);
			m.theirs.starter = Starter(m.theirs.lineup);
			m.theirs.uniformTID = uniforms.Count == 0 ? 0 : uniforms[opponent.accountID % uniforms.Count][0];
			m.stadiumTID = team.stadiumTID;
			m.onEnd = EndQuickMatch;
			BeginNetMatch(s, m);
		}

		/// <summary>
		/// E_NETWORKMATCH_MATCH_END_QUICKMATCH: the match goes into the account's quick match
		/// records (mode 1 against a user, 2 a friend), the reported records of the player's side
		/// added to the user's counts of the mode, and is paid; reward, then the account's exp.
		/// </summary>
		static void EndQuickMatch(NetMatch m)
		{
			Account a = m.game.account;
			byte result = m.result;
			byte type = (byte)(m.mode == MATCHING_MODE.FRIEND_BATTLE ? 2 : 1);
			foreach (int[] record in m.records[m.side * 2])
				a.quickMatchPitcher[type][record[1]] += record[2];
			foreach (int[] record in m.records[m.side * 2 + 1])
				a.quickMatchBatter[type][record[1]] += record[2];
			a.quickMatchHistory.Add(new MatchRecord
			{
				type = type,
				field = m.side,
				teamTID = m.mine.teamTID,
				opTeamTID = m.theirs.teamTID,
				opName = m.theirs.name,
				score = (short)m.Runs(m.side),
				opScore = (short)m.Runs(1 - m.side),
				result = result,
				date = DateTime.Now.ToOADate(),
			});
			int exp, gold;
			PayMatch(m.game, a, MainMenuEntryUI.Contents.QuickMatch, result, true, out exp, out gold);
			m.game.Event(PROTOCOL_TYPE.E_NETWORKMATCH_MATCH_END_QUICKMATCH, w =>
			{
				WriteMatchReward(w, exp, gold);
				w.Serialize((long)a.exp);
			});
		}
		#endregion

		#region Shop
		/// <summary>
		/// GProtocol.OnRecv_A_SHOP_LIST(byte shop kind): the goods of that kind (accounts.json
		/// "shop"), each with its category.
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
			w.Serialize((byte)(g.isMainGoods ? 1 : 0));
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
		/// money (gold, cash or mileage of the account) and gives the item: money items as the
		/// amounts added, others in the item block.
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
			Item added = GiveItem(a, slot.itemTID, slot.count);
			s.Answer(PROTOCOL_TYPE.A_SHOP_BUY, w =>
			{
				w.Serialize(shopUID);
				w.Serialize((byte)0);
				w.Serialize(slot.itemTID);
				w.Serialize(slot.count);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize((byte)(added == null ? 0 : 1));
				if (added != null)
				{
					w.Serialize(added.uid);
					w.Serialize(added.tid);
					w.Serialize(a.items.First(x => x.uid == added.uid).count);
					w.Serialize(0);
					w.Serialize(0);
				}
				w.Serialize((byte)0);	// emblems
				w.Serialize((byte)0);	// skins
				w.Serialize(a.level);
				w.Serialize(a.exp);
				w.Serialize(0);
				w.Serialize(slot.itemTID == ITEM_GOLD ? (long)slot.count : 0L);
				w.Serialize(slot.itemTID == ITEM_CASH ? (long)slot.count : 0L);
				w.Serialize(slot.itemTID == ITEM_MILEAGE ? (long)slot.count : 0L);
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
	}
}
