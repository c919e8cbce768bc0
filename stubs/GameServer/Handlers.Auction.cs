// Stand-in for the game server: the club card auction house, shared by all accounts.
using System;
using System.Collections.Generic;
using System.Linq;
using Net;

namespace GameServer
{
	public static partial class Handlers
	{
		const ushort E_AUCTION_CLOSED = 10310;
		const ushort E_AUCTION_LOW_BID = 10311;
		const ushort E_AUCTION_HAS_BIDS = 10312;

		const int AUCTION_PAGE = 10;
		const int AUCTION_MAX_BIDS = 10;
		const long AUCTION_BASE_PRICE = 1000;
		const int AUCTION_FEE_PERCENT = 5;		// kept from the sale price
		// Paid on registering, by listing time TID 1, 2, 3: the client's MyClubAuctionRegisterCommission.
		static readonly int[] AUCTION_REGIST_FEE_PERCENTS = { 3, 5, 8 };

		#region Lists
		/// <summary>
		/// R_AUCTION_DEFAULT_LIST(int page): every open sale of other accounts.
		/// </summary>
		public static void R_AUCTION_DEFAULT_LIST(Session s, PacketRead r)
		{
			int page = r.ReadInt32();
			List<AuctionGoods> goods = OpenGoods(s).Where(g => g.sellerID != s.account.accountID).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_DEFAULT_LIST, w =>
			{
				w.Serialize(SecondsToMidnight());
				WriteGoodsPage(w, s, goods, page);
			});
		}

		/// <summary>
		/// R_AUCTION_SEARCH(ushort count, card TIDs, byte count, sell types, int page[, int sort,
		/// long min price, long max price]): open sales of those cards (any when none named) and
		/// sell types.
		/// </summary>
		public static void R_AUCTION_SEARCH(Session s, PacketRead r)
		{
			List<AuctionGoods> goods = Search(s, r, null, out int page);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_SEARCH, w =>
			{
				w.Serialize(goods.Count);
				WriteGoodsPage(w, s, goods, page);
			});
		}

		/// <summary>
		/// R_AUCTION_FAVORITE_SEARCH: the same search within the account's favourite cards.
		/// </summary>
		public static void R_AUCTION_FAVORITE_SEARCH(Session s, PacketRead r)
		{
			List<AuctionGoods> goods = Search(s, r, s.account.auctionFavorites, out int page);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_FAVORITE_SEARCH, w =>
			{
				w.Serialize(goods.Count);
				WriteGoodsPage(w, s, goods, page);
			});
		}

		static List<AuctionGoods> Search(Session s, PacketRead r, List<int> within, out int page)
		{
			List<int> tids = new List<int>();
			int count = r.ReadUInt16();
			for (int i = 0; i < count; i++)
				tids.Add(r.ReadInt32());
			List<byte> sellTypes = new List<byte>();
			count = r.ReadByte();
			for (int i = 0; i < count; i++)
				sellTypes.Add(r.ReadByte());
			page = r.ReadInt32();
			List<AuctionGoods> found = OpenGoods(s).Where(g => g.sellerID != s.account.accountID
				&& (tids.Count == 0 || tids.Contains(g.card.tid))
				&& (within == null || within.Contains(g.card.tid))
				&& (sellTypes.Count == 0 || sellTypes.Contains(g.sellType))).ToList();
			if (r.isRecvEnd())
				return found;

			// The search scene adds MyClub.AuctionSortType and the price bounds (-1: none).
			int sortType = r.ReadInt32();
			long minPrice = r.ReadInt64();
			long maxPrice = r.ReadInt64();
			found = found.Where(g => (minPrice < 0 || Price(g) >= minPrice) && (maxPrice < 0 || Price(g) <= maxPrice)).ToList();
			switch (sortType)
			{
			case AUCTION_SORT_PRICE_ASC: return found.OrderBy(Price).ToList();
			case AUCTION_SORT_PRICE_DESC: return found.OrderByDescending(Price).ToList();
			case AUCTION_SORT_TRADENO_ASC: return found.OrderBy(g => g.tradeNo).ToList();
			case AUCTION_SORT_TRADENO_DESC: return found.OrderByDescending(g => g.tradeNo).ToList();
			}
			// Overall rating is the client's to compute from the card; the list stays as it is.
			return found;
		}

		// MyClub.AuctionSortType
		const int AUCTION_SORT_PRICE_ASC = 2;
		const int AUCTION_SORT_PRICE_DESC = 3;
		const int AUCTION_SORT_TRADENO_ASC = 4;
		const int AUCTION_SORT_TRADENO_DESC = 5;

		/// <summary>
		/// What a card costs now: the highest bid, else the start price.
		/// </summary>
		static long Price(AuctionGoods g)
		{
			return g.bidCount > 0 ? g.highPrice : g.startPrice;
		}

		/// <summary>
		/// Max page, page, bids left, bid limit, the account's bids (trade number, seconds left),
		/// then one page of goods.
		/// </summary>
		static void WriteGoodsPage(PacketWriter w, Session s, List<AuctionGoods> goods, int page)
		{
			int maxPage = Math.Max(1, (goods.Count + AUCTION_PAGE - 1) / AUCTION_PAGE);
			page = Math.Min(Math.Max(1, page), maxPage);
			List<AuctionGoods> bids = MyBids(s);
			List<AuctionGoods> shown = goods.Skip((page - 1) * AUCTION_PAGE).Take(AUCTION_PAGE).ToList();
			w.Serialize(maxPage);
			w.Serialize(page);
			w.Serialize((byte)(AUCTION_MAX_BIDS - bids.Count));
			w.Serialize((byte)AUCTION_MAX_BIDS);
			w.Serialize((byte)bids.Count);
			foreach (AuctionGoods g in bids)
			{
				w.Serialize(g.tradeNo);
				w.Serialize((long)RemainSeconds(g));
			}
			w.Serialize((byte)shown.Count);
			foreach (AuctionGoods g in shown)
				WriteGoods(w, g, null);
		}

		/// <summary>
		/// One goods entry: trade number, sell type, seller, start price, bids, [buyer,] high
		/// price, card TID and UID, special type, name TID, training, skills, seconds left, wait.
		/// </summary>
		static void WriteGoods(PacketWriter w, AuctionGoods g, int? buyer)
		{
			w.Serialize(g.tradeNo);
			w.Serialize(g.sellType);
			w.Serialize(g.sellerID);
			w.Serialize(g.startPrice);
			w.Serialize(g.bidCount);
			if (buyer.HasValue)
				w.Serialize(buyer.Value);
			w.Serialize(g.highPrice);
			WriteGoodsCard(w, g);
			w.Serialize(RemainSeconds(g));
			w.Serialize(0);
		}

		/// <summary>
		/// Card TID, UID, special type, name TID (the card TID), training and skills.
		/// </summary>
		static void WriteGoodsCard(PacketWriter w, AuctionGoods g)
		{
			w.Serialize(g.card.tid);
			w.Serialize(g.card.uid);
			w.Serialize((byte)0);
			w.Serialize(g.card.tid);
			WriteTraining(w, g.card);
			WriteSkills(w, g.card);
		}

		/// <summary>
		/// GProtocol.OnRecv_A_AUCTION_REGIST_LIST: the account's sales not yet collected, the buyer
		/// named once the sale is over (the client reads a buyer as a sale that is over).
		/// </summary>
		public static void R_AUCTION_REGIST_LIST(Session s, PacketRead r)
		{
			List<AuctionGoods> goods = s.owner.accounts.auctions.Where(g => g.sellerID == s.account.accountID && !g.sellerDone).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST_LIST, w =>
			{
				w.Serialize((byte)goods.Count);
				foreach (AuctionGoods g in goods)
					WriteGoods(w, g, RemainSeconds(g) > 0 ? 0 : g.bidderID);
			});
		}

		/// <summary>
		/// GProtocol.OnRecv_A_AUCTION_BID_LIST: bids left, bid limit, the sales the account leads
		/// (open, or won and not yet collected).
		/// </summary>
		public static void R_AUCTION_BID_LIST(Session s, PacketRead r)
		{
			int bidsLeft = AUCTION_MAX_BIDS - MyBids(s).Count;
			List<AuctionGoods> goods = s.owner.accounts.auctions.Where(g => g.bidderID == s.account.accountID && !g.bidderDone).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_BID_LIST, w =>
			{
				w.Serialize((byte)bidsLeft);
				w.Serialize((byte)AUCTION_MAX_BIDS);
				w.Serialize((byte)goods.Count);
				foreach (AuctionGoods g in goods)
					WriteGoods(w, g, g.bidderID);
			});
		}

		public static void R_AUCTION_REGIST_COUNT(Session s, PacketRead r)
		{
			int count = OpenGoods(s).Count(g => g.sellerID == s.account.accountID);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST_COUNT, w => w.Serialize(count));
		}

		public static void R_AUCTION_FAVORITE_PLAYER_ADD(Session s, PacketRead r)
		{
			int tid = r.ReadInt32();
			AddOnce(s.account.auctionFavorites, tid);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_ADD, w => w.Serialize(tid));
		}

		public static void R_AUCTION_FAVORITE_PLAYER_REMOVE(Session s, PacketRead r)
		{
			int tid = r.ReadInt32();
			s.account.auctionFavorites.Remove(tid);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_REMOVE, w => w.Serialize(tid));
		}
		#endregion

		#region Selling
		/// <summary>
		/// R_AUCTION_REGIST_INFO(card TID, card UID): the card's base price and the lowest, highest
		/// and average price it sold for.
		/// </summary>
		public static void R_AUCTION_REGIST_INFO(Session s, PacketRead r)
		{
			int tid = r.ReadInt32();
			int uid = r.ReadInt32();
			long min, max, avg;
			Prices(s, tid, out min, out max, out avg);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST_INFO, w =>
			{
				w.Serialize(tid);
				w.Serialize(uid);
				w.Serialize(AUCTION_BASE_PRICE);
				w.Serialize(min);
				w.Serialize(max);
				w.Serialize(avg);
			});
		}

		/// <summary>
		/// R_AUCTION_REGIST(card UID, long price, byte time TID, byte sell type): an inventory
		/// card goes on sale for time TID x 12 hours; the fee of that time is paid in gold. Answer: trade
		/// number, card, fee, gold left.
		/// </summary>
		public static void R_AUCTION_REGIST(Session s, PacketRead r)
		{
			Account a = s.account;
			Card card = FindCard(a, r.ReadInt32());
			long price = r.ReadInt64();
			byte timeTID = r.ReadByte();
			byte sellType = r.ReadByte();
			if (card == null || card.place != "Inven" || card.locked)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST, (ReturnCode)E_NO_SUCH_CARD);
				return;
			}
			long fee = price * AUCTION_REGIST_FEE_PERCENTS[Math.Min(Math.Max(1, (int)timeTID), AUCTION_REGIST_FEE_PERCENTS.Length) - 1] / 100;
			if (!Pay(a, "Gold", fee))
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			a.cards.Remove(card);
			List<AuctionGoods> auctions = s.owner.accounts.auctions;
			AuctionGoods g = new AuctionGoods
			{
				tradeNo = auctions.Count == 0 ? 1 : auctions.Max(x => x.tradeNo) + 1,
				sellerID = a.accountID,
				sellType = sellType,
				startPrice = price,
				registDate = DateTime.Now.ToOADate(),
				endDate = DateTime.Now.AddHours(12 * Math.Max(1, (int)timeTID)).ToOADate(),
				card = card,
			};
			auctions.Add(g);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST, w =>
			{
				w.Serialize(g.tradeNo);
				w.Serialize(card.uid);
				w.Serialize(fee);
				w.Serialize(a.gold);
			});
		}

		/// <summary>
		/// R_AUCTION_REGIST_CANCEL(long trade number): a sale with no bid is taken back.
		/// </summary>
		public static void R_AUCTION_REGIST_CANCEL(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			Account a = s.account;
			AuctionGoods g = s.owner.accounts.auctions.FirstOrDefault(x => x.tradeNo == tradeNo && x.sellerID == a.accountID && !x.sellerDone);
			if (g == null || g.bidderID != 0)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST_CANCEL, (ReturnCode)(g == null ? E_AUCTION_CLOSED : E_AUCTION_HAS_BIDS));
				return;
			}
			s.owner.accounts.auctions.Remove(g);
			Card card = NewCard(a, g.card.tid);
			CopyGrowth(g.card, card);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_REGIST_CANCEL, w =>
			{
				w.Serialize(tradeNo);
				w.Serialize(card.uid);
			});
		}

		/// <summary>
		/// R_AUCTION_RECV_SELLER(long trade number): a closed sale is collected: the price less
		/// the fee when sold (S_AUCTION_SOLD_SUCCESS_RECV), else the card back
		/// (S_AUCTION_SOLD_FAIL_RECV).
		/// </summary>
		public static void R_AUCTION_RECV_SELLER(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			Account a = s.account;
			AuctionGoods g = s.owner.accounts.auctions.FirstOrDefault(x => x.tradeNo == tradeNo && x.sellerID == a.accountID);
			if (g == null || g.sellerDone || RemainSeconds(g) > 0)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_RECV_SELLER, (ReturnCode)E_AUCTION_CLOSED);
				return;
			}
			g.sellerDone = true;
			bool sold = g.bidderID != 0;
			long commission = sold ? g.highPrice * AUCTION_FEE_PERCENT / 100 : 0;
			long reward = sold ? g.highPrice - commission : 0;
			if (sold)
				a.gold += reward;
			else
				CopyGrowth(g.card, NewCard(a, g.card.tid));
			s.Answer(PROTOCOL_TYPE.A_AUCTION_RECV_SELLER, sold ? ReturnCode.S_AUCTION_SOLD_SUCCESS_RECV : ReturnCode.S_AUCTION_SOLD_FAIL_RECV, w =>
			{
				w.Serialize(tradeNo);
				w.Serialize(g.highPrice);
				w.Serialize(commission);
				w.Serialize(reward);
				w.Serialize(g.card.tid);
				w.Serialize(g.card.uid);
				w.Serialize((byte)0);
				w.Serialize(g.card.tid);
				WriteTraining(w, g.card);
				WriteSkills(w, g.card);
			});
		}
		#endregion

		#region Buying
		/// <summary>
		/// R_AUCTION_GOODS_INFO(long trade number): the price range of the card, then the sale.
		/// </summary>
		public static void R_AUCTION_GOODS_INFO(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			AuctionGoods g = s.owner.accounts.auctions.FirstOrDefault(x => x.tradeNo == tradeNo);
			if (g == null)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_GOODS_INFO, (ReturnCode)E_AUCTION_CLOSED);
				return;
			}
			long min, max, avg;
			Prices(s, g.card.tid, out min, out max, out avg);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_GOODS_INFO, w =>
			{
				w.Serialize(min);
				w.Serialize(max);
				w.Serialize(avg);
				w.Serialize(g.tradeNo);
				w.Serialize(g.sellType);
				w.Serialize(g.sellerID);
				w.Serialize(g.startPrice);
				w.Serialize(g.card.tid);
				w.Serialize(g.card.uid);
				w.Serialize((long)RemainSeconds(g));
				w.Serialize(g.card.tid);
				w.Serialize(g.card.exp);
				w.Serialize(g.card.trainingCount);
				w.Serialize(g.card.condition);
				WriteTraining(w, g.card);
				WriteSkills(w, g.card);
				w.Serialize(RemainSeconds(g));
				w.Serialize((int)(DateTime.Now - DateTime.FromOADate(g.registDate)).TotalSeconds);
				w.Serialize((long)RemainSeconds(g));
			});
		}

		/// <summary>
		/// R_AUCTION_BID(long trade number, long price): the bid must top the high price (and the
		/// start price); its gold is held and the bidder it tops gets theirs back. Answer: trade
		/// number, seconds left, bids left, bid limit, card TID, gold left.
		/// </summary>
		public static void R_AUCTION_BID(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			long price = r.ReadInt64();
			Account a = s.account;
			AuctionGoods g = OpenGoods(s).FirstOrDefault(x => x.tradeNo == tradeNo && x.sellerID != a.accountID);
			if (g == null)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_BID, (ReturnCode)E_AUCTION_CLOSED);
				return;
			}
			if (price < g.startPrice || price <= g.highPrice)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_BID, (ReturnCode)E_AUCTION_LOW_BID);
				return;
			}
			if (!Pay(a, "Gold", price))
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_BID, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			Account topped = s.owner.accounts.Find(g.bidderID);
			if (topped != null)
				topped.gold += g.highPrice;
			g.bidderID = a.accountID;
			g.highPrice = price;
			g.bidCount++;
			int bidsLeft = AUCTION_MAX_BIDS - MyBids(s).Count;
			s.Answer(PROTOCOL_TYPE.A_AUCTION_BID, w =>
			{
				w.Serialize(tradeNo);
				w.Serialize((long)RemainSeconds(g));
				w.Serialize((byte)bidsLeft);
				w.Serialize((byte)AUCTION_MAX_BIDS);
				w.Serialize(g.card.tid);
				w.Serialize(a.gold);
			});
		}

		/// <summary>
		/// R_AUCTION_BUYOUT(long trade number, long price): a buy-out sale closes at once; the card
		/// joins the buyer's inventory. Answer: trade number, card TID and UID, gold, cash and
		/// mileage spent, then held.
		/// </summary>
		public static void R_AUCTION_BUYOUT(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			long price = r.ReadInt64();
			Account a = s.account;
			AuctionGoods g = OpenGoods(s).FirstOrDefault(x => x.tradeNo == tradeNo && x.sellerID != a.accountID);
			if (g == null)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_BUYOUT, (ReturnCode)E_AUCTION_CLOSED);
				return;
			}
			price = Math.Max(price, g.startPrice);
			if (!Pay(a, "Gold", price))
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_BUYOUT, (ReturnCode)E_NOT_ENOUGH_MONEY);
				return;
			}
			Account topped = s.owner.accounts.Find(g.bidderID);
			if (topped != null)
				topped.gold += g.highPrice;
			g.bidderID = a.accountID;
			g.highPrice = price;
			g.bidCount++;
			g.endDate = DateTime.Now.ToOADate();
			g.bidderDone = true;
			Card card = NewCard(a, g.card.tid);
			CopyGrowth(g.card, card);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_BUYOUT, w =>
			{
				w.Serialize(tradeNo);
				w.Serialize(card.tid);
				w.Serialize((long)card.uid);
				w.Serialize((int)price);
				w.Serialize(0);
				w.Serialize(0);
				w.Serialize(a.gold);
				w.Serialize(a.cash);
				w.Serialize(a.mileage);
			});
		}

		/// <summary>
		/// R_AUCTION_RECV_BIDDER(long trade number): the winner of a closed sale collects the card
		/// (S_AUCTION_BUY_SUCCESS_RECV).
		/// </summary>
		public static void R_AUCTION_RECV_BIDDER(Session s, PacketRead r)
		{
			long tradeNo = r.ReadInt64();
			Account a = s.account;
			AuctionGoods g = s.owner.accounts.auctions.FirstOrDefault(x => x.tradeNo == tradeNo && x.bidderID == a.accountID);
			if (g == null || g.bidderDone || RemainSeconds(g) > 0)
			{
				s.Answer(PROTOCOL_TYPE.A_AUCTION_RECV_BIDDER, (ReturnCode)E_AUCTION_CLOSED);
				return;
			}
			g.bidderDone = true;
			Card card = NewCard(a, g.card.tid);
			CopyGrowth(g.card, card);
			s.Answer(PROTOCOL_TYPE.A_AUCTION_RECV_BIDDER, ReturnCode.S_AUCTION_BUY_SUCCESS_RECV, w =>
			{
				w.Serialize(tradeNo);
				w.Serialize((byte)1);
				w.Serialize(g.highPrice);
				w.Serialize(card.tid);
				w.Serialize(card.uid);
				w.Serialize((byte)0);
				w.Serialize(card.tid);
				WriteTraining(w, card);
				WriteSkills(w, card);
			});
		}

		/// <summary>
		/// R_AUCTION_RECV_HOT_ISSUE_PLAYER(byte weeks ago): the cards of that week's sales, most
		/// bids first (type 0 bids, value the count) and dearest (type 1, value the price).
		/// </summary>
		public static void R_AUCTION_RECV_HOT_ISSUE_PLAYER(Session s, PacketRead r)
		{
			byte weekAgo = r.ReadByte();
			DateTime start = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 7 * weekAgo);
			List<AuctionGoods> week = s.owner.accounts.auctions.Where(g => DateTime.FromOADate(g.registDate) >= start && DateTime.FromOADate(g.registDate) < start.AddDays(7)).ToList();
			List<AuctionGoods> byBids = week.OrderByDescending(g => g.bidCount).Take(5).ToList();
			List<AuctionGoods> byPrice = week.OrderByDescending(g => g.highPrice).Take(5).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_RECV_HOT_ISSUE_PLAYER, w =>
			{
				w.Serialize(UnixTime(start));
				w.Serialize(UnixTime(DateTime.Now));
				w.Serialize(weekAgo);
				w.Serialize((byte)(byBids.Count + byPrice.Count));
				foreach (AuctionGoods g in byBids)
				{
					w.Serialize((byte)0);
					w.Serialize(g.card.tid);
					w.Serialize((long)g.bidCount);
				}
				foreach (AuctionGoods g in byPrice)
				{
					w.Serialize((byte)1);
					w.Serialize(g.card.tid);
					w.Serialize(g.highPrice);
				}
			});
		}

		/// <summary>
		/// The account's closed purchases / sales: sell type, card TID, price, state
		/// (MyClub.AuctionHistory.State: 1 success, 2 fail), OLE date.
		/// </summary>
		public static void R_AUCTION_HISTORY_BUY(Session s, PacketRead r)
		{
			int id = s.account.accountID;
			List<AuctionGoods> goods = s.owner.accounts.auctions.Where(g => g.bidderID == id && RemainSeconds(g) <= 0).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_HISTORY_BUY, w => WriteHistory(w, goods, g => (byte)1));
		}

		public static void R_AUCTION_HISTORY_REGIST(Session s, PacketRead r)
		{
			int id = s.account.accountID;
			List<AuctionGoods> goods = s.owner.accounts.auctions.Where(g => g.sellerID == id && RemainSeconds(g) <= 0).ToList();
			s.Answer(PROTOCOL_TYPE.A_AUCTION_HISTORY_REGIST, w => WriteHistory(w, goods, g => (byte)(g.bidderID != 0 ? 1 : 2)));
		}

		static void WriteHistory(PacketWriter w, List<AuctionGoods> goods, Func<AuctionGoods, byte> state)
		{
			w.Serialize((byte)goods.Count);
			foreach (AuctionGoods g in goods)
			{
				w.Serialize(g.sellType);
				w.Serialize(g.card.tid);
				w.Serialize(g.highPrice);
				w.Serialize(state(g));
				w.Serialize(g.endDate);
			}
		}
		#endregion

		#region Helpers
		static List<AuctionGoods> OpenGoods(Session s)
		{
			return s.owner.accounts.auctions.Where(g => RemainSeconds(g) > 0).ToList();
		}

		/// <summary>
		/// Open sales the account leads.
		/// </summary>
		static List<AuctionGoods> MyBids(Session s)
		{
			return OpenGoods(s).Where(g => g.bidderID == s.account.accountID).ToList();
		}

		static int RemainSeconds(AuctionGoods g)
		{
			return Math.Max(0, (int)(DateTime.FromOADate(g.endDate) - DateTime.Now).TotalSeconds);
		}

		/// <summary>
		/// Lowest, highest and average price the card sold for; the base price when never sold.
		/// </summary>
		static void Prices(Session s, int tid, out long min, out long max, out long avg)
		{
			List<long> sold = s.owner.accounts.auctions.Where(g => g.card.tid == tid && g.bidderID != 0 && RemainSeconds(g) <= 0).Select(g => g.highPrice).ToList();
			if (sold.Count == 0)
				sold.Add(AUCTION_BASE_PRICE);
			min = sold.Min();
			max = sold.Max();
			avg = (long)sold.Average();
		}

		static void CopyGrowth(Card from, Card to)
		{
			to.exp = from.exp;
			to.trainingCount = from.trainingCount;
			to.training = (int[])from.training.Clone();
			to.skills = (int[])from.skills.Clone();
			to.condition = from.condition;
		}

		static int UnixTime(DateTime time)
		{
			return (int)new DateTimeOffset(time).ToUnixTimeSeconds();
		}
		#endregion
	}
}
