// Stand-in for the game server: the per-account state it keeps, seeded from accounts.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public class Item
	{
		public int uid;
		public int tid;
		public int count;
	}

	/// <summary>
	/// A mail's gift: an item, or money when "money" names a kind (Gold, Cash, Mileage, MyClubSP,
	/// MyClubTP); itemTID is then the table's TID of that money, shown in the mail box.
	/// </summary>
	public class Mail
	{
		public int uid;
		public byte mailType;
		public int itemTID;
		public long count;
		public int cardTID;
		public string money = "";
	}

	public class Mission
	{
		public byte slot;
		public int tid;
		public int clearCount;
		public int highClearCount;
		public byte status;
	}

	/// <summary>
	/// Shop goods: price per slot in the money named by moneyType (a MoneyType name). category is
	/// the shop kind (ShopKind TID), subCategory its category (ShopCategory TID); main goods are
	/// the featured ones.
	/// </summary>
	public class Goods
	{
		public int shopUID;
		public byte category;
		public byte subCategory;
		public bool isMainGoods;
		public string title = "";
		public string description = "";
		public string moneyType = "Gold";
		public int itemTID;
		public List<GoodsSlot> slots = new List<GoodsSlot>();
	}

	public class GoodsSlot
	{
		public int itemTID;
		public int count;
		public int price;
	}

	/// <summary>
	/// A club card: where it sits ("Lineup", "Inven" or "Storage"; slot and position when in the
	/// lineup), its training (exp toward the next training, trainings done, the 21 trained stat
	/// points), its three skills, lock, condition (its TID and the steps a recovery added).
	/// </summary>
	public class Card
	{
		public int uid;
		public int tid;
		public string place = "Inven";
		public byte lineupIndex;
		public byte position;
		public bool locked;
		public int exp;
		public byte trainingCount;
		public int condition = 1;
		public byte conditionAdd;
		public byte useStamina;
		public byte fatigue;
		public int[] training = new int[21];
		public int[] skills = new int[3];

		public bool inLineup { get { return place == "Lineup"; } }
	}

	/// <summary>
	/// A team the server knows: its lineup rows are card TID, position, slot index. Computer
	/// opponents and the cards a new club starts with come from these; a new club also gets the
	/// bench cards in its inventory.
	/// </summary>
	public class Team
	{
		public int teamTID;
		public int groupTID;
		public int stadiumTID;
		public List<int[]> lineup = new List<int[]>();
		public List<int> bench = new List<int>();
	}

	/// <summary>
	/// Club staff of a MyClubStaffConstData.Type (0 head coach, 1 farm, 2 scouter, 3 trainer).
	/// </summary>
	public class Staff
	{
		public byte type;
		public int tid;
		public byte grade;
		public DateTime expire;
		/// <summary>Seconds left of the contract, as TeamStaffInfo.Set takes them.</summary>
		public int applied { get { return (int)Math.Max(0, (expire - DateTime.Now).TotalSeconds); } }
	}

	/// <summary>
	/// A card up for auction. sellType is MyClub.SellType (0 bid, 1 buy-out); endDate an OLE date.
	/// The seller and the winning bidder each collect once.
	/// </summary>
	public class AuctionGoods
	{
		public long tradeNo;
		public int sellerID;
		public byte sellType;
		public long startPrice;
		public int bidCount;
		public int bidderID;
		public long highPrice;
		public double registDate;
		public double endDate;
		public Card card = new Card();
		public bool sellerDone;
		public bool bidderDone;
	}

	/// <summary>
	/// A custom championship room: its options (the client's championship option table TIDs),
	/// the manager and the members with the lineups they entered; once its tournament began, the
	/// round being played, the bracket's matches and each round's end; an official championship's tournament room names it.
	/// </summary>
	public class ChampRoom
	{
		public int roomID;
		public string name = "";
		public bool secret;
		public int password;
		public int managerID;
		public int inningOption;
		public int entryOption;
		public int costOption;
		public int rosterOption;
		public byte state = 1;
		public double startDate;
		public List<ChampMember> members = new List<ChampMember>();
		public int round;
		public List<ChampMatch> matches = new List<ChampMatch>();
		public List<double> roundEnds = new List<double>();
		public int officialID;
	}

	/// <summary>
	/// A match of a tournament bracket: round, number within it, Championship.MatchState, the two
	/// seeds (0 an empty place), their runs and the winning seed.
	/// </summary>
	public class ChampMatch
	{
		public int round;
		public int matchNo;
		public byte state;
		public int topSeed;
		public int botSeed;
		public short topScore;
		public short botScore;
		public int winSeed;
	}

	/// <summary>
	/// An official championship: its options (as a custom room's), state (Championship.ChampState),
	/// entry fee and winner's reward (item TID, count), tryout and tournament times (OLE dates), the entrants
	/// and, once its tryout is over, its tournament's room.
	/// </summary>
	public class Official
	{
		public int officialID;
		public string name = "";
		public int inningOption;
		public int entryOption;
		public int rosterOption;
		public byte state;
		public int maxMembers;
		public int feeType;
		public int fee;
		public int rewardTID;
		public int rewardValue;
		public double[] times = new double[4];
		public List<ChampMember> members = new List<ChampMember>();
		public ChampRoom room;
	}

	/// <summary>
	/// A room member: team and lineup rows (card UID, card TID, position, slot), ready flag, seed
	/// in the bracket, whether it took the tournament's reward, and the tryout record of an official championship (wins, draws, losses, points).
	/// </summary>
	public class ChampMember
	{
		public int accountID;
		public int teamTID;
		public List<int[]> lineup = new List<int[]>();
		public double joinDate;
		public bool ready;
		public int seed;
		public bool rewarded;
		public int win, draw, lose, points;
	}

	/// <summary>
	/// A finished match of the account: the mode it was played in (a versus or quick match type),
	/// the opponent, scores from the account's side, result 0 win 1 loss 2 draw, OLE date.
	/// </summary>
	public class MatchRecord
	{
		public byte type;
		public byte field;
		public int teamTID;
		public int opTeamTID;
		public string opName = "";
		public short score;
		public short opScore;
		public byte result;
		public int point;
		public double date;
	}

	/// <summary>
	/// A club card's versus records of a type (MyClub.VersusType) as pitcher or batter: the
	/// PitcherRecord or BatterRecord counts summed over the matches it played, the first its games.
	/// </summary>
	public class CardRecord
	{
		public byte type;
		public int uid;
		public bool pitcher;
		public int[] counts = new int[18];
	}

	/// <summary>
	/// A running season (MyClub season or league): the account's team, the teams in it with their
	/// standings, the series (LeagueSeason.SeriesType) and the game number within it.
	/// </summary>
	public class SeasonState
	{
		public byte leagueType;
		public byte level = 1;
		public int teamTID;
		public byte seriesType;
		public byte gameCount = 10;
		public byte nowGame = 1;
		public List<SeasonTeam> teams = new List<SeasonTeam>();
		public List<int[]> rounds = new List<int[]>();		// the club's games played: round, home team, away and home score
	}

	/// <summary>
	/// A team in a season with its standing; in a league also its roster as the client chose it
	/// (lineup rows card TID, slot, position; storage card TIDs).
	/// </summary>
	public class SeasonTeam
	{
		public int teamTID;
		public byte win;
		public byte draw;
		public byte lose;
		public List<int[]> lineup = new List<int[]>();
		public List<int> storage = new List<int>();
	}

	public class MasterySkill
	{
		public int page;
		public int tid;
		public int level;
	}

	/// <summary>
	/// What using an item gives (accounts.json "itemEffects"); items without an entry are used up
	/// for nothing.
	/// </summary>
	public class ItemEffect
	{
		public int tid;
		public long exp;
		public long gold;
		public long cash;
		public long mileage;
		public long myClubTP;
	}

	public class Account
	{
		public string deviceID = "";
		public int accountID;
		public string name = "";
		public int level = 1;
		public int exp;
		public int groupTID = 1;
		public int emblemTID = 1;
		public int skinTID = 1;
		public long gold;
		public long cash;
		public long mileage;
		public long myClubTP;
		public int myClubSP;
		public bool myClubCreated;
		public int myClubGroupTID;
		public List<Item> items = new List<Item>();
		public List<int> emblems = new List<int>();
		public List<int> skins = new List<int>();
		public List<Mail> mails = new List<Mail>();
		public List<Mission> dailyMissions = new List<Mission>();
		public int growthTID;
		public int growthCount;
		public bool growthDone;
		public int dailyResets;
		public int dailyDay;
		public List<int> friends = new List<int>();
		public List<int> friendRequestsSent = new List<int>();
		public List<int> friendRequestsRecv = new List<int>();
		public List<int> favoriteTeams = new List<int>();
		public int challengePoint;
		public int nextUID = 1;

		// MyClub
		public short invenMax = 100;
		public short storageMax = 100;
		public int patchUID;
		public int uniformUID;
		public List<Card> cards = new List<Card>();
		public List<Staff> staff = new List<Staff>();
		public List<int> scoutSlots = new List<int>();
		public List<int> scoutBought = new List<int>();
		public int tradeCardTID;
		public int tradeRetries;
		public int tradeOption;
		public List<int> tradeGiven = new List<int>();
		public List<int> auctionFavorites = new List<int>();
		public List<MatchRecord> versusHistory = new List<MatchRecord>();
		public List<MatchRecord> placements = new List<MatchRecord>();
		public List<CardRecord> versusCards = new List<CardRecord>();
		public SeasonState season;

		// other modes
		public List<MatchRecord> quickMatchHistory = new List<MatchRecord>();
		// summed counts of the user's batters and pitchers, per mode (QuickMatch.Mode)
		public int[][] quickMatchBatter = { new int[18], new int[18], new int[18] };
		public int[][] quickMatchPitcher = { new int[18], new int[18], new int[18] };
		public SeasonState league;
		public List<int> masteryPoints = new List<int> { 10, 10, 10 };
		public List<MasterySkill> masterySkills = new List<MasterySkill>();
		public int challengeWeeklyPlays;
		public int challengeWeeklyMax = 3;
		public int tieBreakDifficulty = 1;
		public List<int> challengeDailyCleared = new List<int>();
		public List<int[]> todayPredictions = new List<int[]>();
		public List<int[]> todayPicks = new List<int[]>();
		public int todayResultDay;

		public Account Copy()
		{
			string json = JsonSerializer.Serialize(this, AccountStore.jsonOptions);
			return JsonSerializer.Deserialize<Account>(json, AccountStore.jsonOptions);
		}
	}

	/// <summary>
	/// accounts.json: "newAccount" is the template a device ID never seen before gets, "accounts"
	/// the seeded ones. State lives in memory for the server's lifetime.
	/// </summary>
	public class AccountStore
	{
		public static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, ReadCommentHandling = JsonCommentHandling.Skip };

		class FileData
		{
			public Account newAccount = new Account();
			public List<Goods> shop = new List<Goods>();
			public List<Team> teams = new List<Team>();
			public List<ItemEffect> itemEffects = new List<ItemEffect>();
			public List<AuctionGoods> auctions = new List<AuctionGoods>();
			public List<ChampRoom> champRooms = new List<ChampRoom>();
			public List<Official> officials = new List<Official>();
			public List<Account> accounts = new List<Account>();
		}

		FileData data;

		public AccountStore(string path)
		{
			data = File.Exists(path)
				? JsonSerializer.Deserialize<FileData>(File.ReadAllText(path), jsonOptions)
				: new FileData();
			// A seeded championship room without a start date starts half an hour after the server.
			foreach (ChampRoom room in data.champRooms)
				if (room.startDate == 0)
					room.startDate = DateTime.Now.AddMinutes(30).ToOADate();
			// A seeded official championship's tryout began an hour before the server and lasts a
			// day; its tournament takes the day after.
			foreach (Official o in data.officials)
				if (o.times[0] == 0)
					for (int i = 0; i < 4; i++)
						o.times[i] = DateTime.Now.AddHours(-1 + 24 * ((i + 1) / 2)).ToOADate();
		}

		public IEnumerable<Account> all { get { return data.accounts; } }
		public List<Goods> shop { get { return data.shop; } }
		public List<Team> teams { get { return data.teams; } }
		public List<ItemEffect> itemEffects { get { return data.itemEffects; } }
		public List<AuctionGoods> auctions { get { return data.auctions; } }
		public List<ChampRoom> champRooms { get { return data.champRooms; } }
		public List<Official> officials { get { return data.officials; } }

		public Account Find(int accountID)
		{
			return data.accounts.FirstOrDefault(a => a.accountID == accountID);
		}

		public Account FindByName(string name)
		{
			return data.accounts.FirstOrDefault(a => a.name == name);
		}

		/// <summary>
		/// The account of a device ID; a new one from the template when the ID is unknown.
		/// </summary>
		public Account Login(string deviceID, out bool created)
		{
			Account account = data.accounts.FirstOrDefault(a => a.deviceID == deviceID);
			created = (account == null);
			if (created)
			{
				account = data.newAccount.Copy();
				account.deviceID = deviceID;
				account.accountID = data.accounts.Count == 0 ? 1001 : data.accounts.Max(a => a.accountID) + 1;
				account.name = "Guest" + account.accountID;
				data.accounts.Add(account);
			}
			return account;
		}
	}
}
