/*
 * Drives the game's MyClub screens from end to end and checks the results. Each test opens a Game,
 * goes to the main menu and creates a club with EnterNewClub. It then calls UI handlers by
 * component and method name, or taps buttons by name, and checks the screen's text dump, the club
 * held by the MyClubManager singleton, the user's money and the account records kept under
 * game.server. Do and Press run frames after each action so the screen has answered before the
 * next check, while Wait polls the dump until a text appears. Gold starts at 10000 in these
 * checks, so each expected balance is that figure less what was paid. Some tests write server
 * records directly (a bid, an end date, a win count) to reach states that the UI steps alone do
 * not reach.
 */
using System;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class MyClubTests
{
	/// <summary>
	/// Read afresh on every use, so an assertion sees the MyClubManager instance the singleton
	/// holds at that moment.
	/// </summary>
	static MyClubManager myClub { get { return Singleton<MyClubManager>.Inst; } }
	/// <summary>
	/// The balance as the client's UserInfo holds it, so a check fails if the client never took in
	/// what the server charged or paid.
	/// </summary>
	static long Money(MoneyType type) { return Singleton<UserInfo>.Inst.GetMoney(type); }

	/// <summary>
	/// The main menu's MY CLUB entry; a guest has no club yet, so the first team offered is taken.
	/// </summary>
	static void EnterNewClub()
	{
		Game.Call("MCButtonUI", "OnClickMenu");
		Wait("MyClubCreateSceneUI");
		// Every argument to Game.Call is a string, so the team index is passed as "0".
		Game.Call("MyClubCreateSceneUI", "OnClickTeam", "0");
		Game.Call("MyClubCreateSceneUI", "OnClickCreate");
		Wait("MyClubMainMenuSceneUI");
	}

	/// <summary>
	/// Polls with Frames.Until; on a timeout the exception carries the whole dump, so a failed run
	/// shows what was on screen instead.
	/// </summary>
	static void Wait(string text)
	{
		if (!Frames.Until(() => ScreenText.Dump().Contains(text)))
			throw new InvalidOperationException("no " + text + "\n" + ScreenText.Dump());
	}

	/// <summary>
	/// A tap, then the frames its answer takes.
	/// </summary>
	static void Do(string component, string method, params string[] args)
	{
		Game.Call(component, method, args);
		// Without these frames the next assertion could read the screen before the call's reply or
		// scene change has arrived.
		Frames.Run(1f);
	}

	static void Press(string button)
	{
		// Takes a button name or path, such as "unit_TradeButton/button", rather than a component
		// and method.
		Game.Tap(button);
		Frames.Run(1f);
	}

	[Fact]
	public void GuestCreatesAClubAndReachesItsMainMenu()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();

			Assert.Contains("Harbor Gulls", ScreenText.Dump());
			Assert.True(myClub.isCreate);
			// A new club has 10 players in its main roster and 4 in the inventory; later tests
			// count the inventory down from this 4.
			Assert.Equal(10, myClub.roster.GetMainRosterPlayers().Count);
			Assert.Equal(4, myClub.roster.GetInvenPlayers().Count);
		}
	}

	[Fact]
	public void BidOnAListedPlayerHoldsItsGold()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickAuction");
			Wait("Choi Tae");

			Do("uiGoods0", "OnClickGoods");
			// Asserted, so the test stops here if input_Price can't be typed into.
			Assert.True(ScreenText.Type("input_Price", "2500"));
			Press("button_Bid");

			// 10000 less the 2500 held for the bid leaves 7500, and the page shows the bid as the
			// high price with a thousands separator.
			Assert.Equal(7500, Money(MoneyType.Gold));
			Assert.Contains("text_HighPrice \"2,500\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void FavouritePlayerIsListedUnderInterest()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickAuction");
			Wait("Jung Hyun");

			Do("uiGoods1", "OnClickInterest");
			// Tab 3 opens the interest page, which the next assertions identify by its scene name
			// and title.
			Do("MyClubSubTabUI", "OnClickTab", "3");

			string screen = ScreenText.Dump();
			Assert.Contains("MyClubAuctionInterestSceneUI", screen);
			Assert.Contains("\"Watchlist\"", screen);
			Assert.Contains("Jung Hyun", screen);
			// Choi Tae was never marked, so the watchlist must hold only the player marked here.
			Assert.DoesNotContain("Choi Tae", screen);
		}
	}

	[Fact]
	public void CardPutUpForSaleIsListedAndItsFeePaid()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickAuction");
			Do("MyClubSubTabUI", "OnClickTab", "2");

			Do("MyClubAuctionRegistSceneUI", "OnClickRegist");
			// The name is read before the pick because the test expects the first card offered to
			// be the inventory card with the highest overall.
			string name = myClub.roster.GetInvenPlayers().OrderByDescending(p => p.overall).First().name;
			Do("PlayerCard_Mini", "OnClickCard");
			Press("button_Ok");
			Wait("AuctionRegistBoxUI");
			// The fee is shown before the listing is confirmed.
			Assert.Contains("text_Commission \"30\"", ScreenText.Dump());
			Press("button_Regist");

			// 10000 less the fee of 30 leaves 9970, and the listed card leaves the inventory, so 4
			// becomes 3.
			Assert.Equal(9970, Money(MoneyType.Gold));
			Assert.Equal(3, myClub.roster.GetInvenPlayers().Count);
			Assert.Contains("text_Name \"" + name + "\"", ScreenText.Dump());
			// A refreshed page shows its list when entered again; a sale taken back is in the club at once.
			Do("MessageBoxUI", "OnOk");
			Do("MyClubAuctionRegistSceneUI", "OnClickRefresh");
			Do("MyClubSubTabUI", "OnClickTab", "1");
			Do("MyClubSubTabUI", "OnClickTab", "2");
			Do("uiGoods0", "OnClickGoods");
			Assert.Contains("txtMessage \"Cancel the auction listing?\"", ScreenText.Dump());
			Do("MessageBoxUI", "OnOk");
			Assert.Contains(myClub.roster.GetInvenPlayers(), p => p.name == name);
			// The card is listed again so that auctions.Last() below is the record of this sale.
			Do("MyClubAuctionRegistSceneUI", "OnClickRegist");
			Do("PlayerCard_Mini", "OnClickCard");
			Press("button_Ok");
			Wait("AuctionRegistBoxUI");
			Press("button_Regist");

			// Slugger bids: the sale runs on, and can't be taken back; once over, its price is collected.
			GameServer.AuctionGoods sale = game.server.accounts.auctions.Last();
			sale.bidderID = 1001;
			sale.bidCount = 1;
			sale.highPrice = 1000;
			Do("MessageBoxUI", "OnOk");
			Do("MyClubSubTabUI", "OnClickTab", "1");
			Do("MyClubSubTabUI", "OnClickTab", "2");
			Assert.Contains("text_BidCount \"1\"", ScreenText.Dump());
			Assert.DoesNotContain("text_RemainTime \"00:00:00\"", ScreenText.Dump());
			Do("uiGoods0", "OnClickGoods");
			Do("MessageBoxUI", "OnOk");
			Assert.Contains("txtMessage \"This card already has bids.\"", ScreenText.Dump());
			Do("MessageBoxUI", "OnOk");

			// An end date a minute in the past, in the OLE Automation form the record keeps, so
			// the sale has ended when the page is entered again.
			sale.endDate = DateTime.Now.AddMinutes(-1).ToOADate();
			Do("MyClubSubTabUI", "OnClickTab", "1");
			Do("MyClubSubTabUI", "OnClickTab", "2");
			Do("uiGoods0", "OnClickGoods");
			// The high price of 1000 less the fee of 50 gives the 950 that the message names.
			Assert.Contains("sold for 1,000. Fee 50, you get 950.", ScreenText.Dump());
		}
	}

	[Fact]
	public void TradeOfThreeCardsTriedAgainSignsTheOfferedCard()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTrade");

			Do("MyClubRecruitTradeSceneUI", "OnClickAuto");
			// The automatic choice of cards shows a 50.00% chance and the Same Position option.
			Assert.Contains("text_Prob \"50.00%\"", ScreenText.Dump());
			Assert.Contains("\"Same Position\"", ScreenText.Dump());
			Press("unit_TradeButton/button");
			Do("MessageBoxUI", "OnOk");
			Wait("TradeResultBoxUI");
			Assert.Contains("text_Notice \"Sign the offered player, or trade again.\"", ScreenText.Dump());
			// Trading again costs the 500 gold its button shows.
			Assert.Contains("txtRetryPrice \"500\"", ScreenText.Dump());
			Do("TradeResultBoxUI", "OnClickRetry");
			Do("MessageBoxUI", "OnOk");
			// 10000 less the 500 retry leaves 9500, which also shows that the first trade took no
			// gold.
			Assert.Equal(9500, Money(MoneyType.Gold));
			// The card offered after the retry must be set and must be the one that is signed.
			int offered = myClub.tradeData.tradingCardTID;
			Assert.NotEqual(0, offered);
			Do("TradeResultBoxUI", "OnClickRecruit");

			// Three cards were given up and the offered one signed: 4 - 3 + 1 = 2.
			Assert.Equal(2, myClub.roster.GetInvenPlayers().Count);
			Assert.Contains(myClub.roster.GetInvenPlayers(), p => p.cardTID == offered);
		}
	}

	[Fact]
	public void TradeWithAnOptionPaysItsPriceForACardThatMeetsIt()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTrade");
			Do("MyClubRecruitTradeSceneUI", "OnClickAuto");
			// The best overall among the cards put up, read before the trade so the offered card
			// can be compared with it.
			int overall = myClub.tradeData.sources.Max(p => p.overall);

			// Higher Overall: 10 cash, and a card better than each one given up.
			Do("uiOptions3", "OnClickSelect");
			Press("unit_TradeButton/button");
			// The confirmation names the option's price of 10 before it is paid.
			Assert.Contains("txtName \"10\"", ScreenText.Dump());
			Do("MessageBoxUI", "OnOk");
			Wait("TradeResultBoxUI");

			// Cash must have started at 100: paying 10 leaves 90, both in UserInfo and on the top
			// bar.
			Assert.Equal(90, Money(MoneyType.Cash));
			Assert.Contains("txtCash \"90\"", ScreenText.Dump());
			// Beating the best card given up means the offered card beats each of them.
			Assert.True(overall < PlayerTBL.GetData(myClub.tradeData.tradingCardTID).overall);
		}
	}

	[Fact]
	public void CardTurnedInForTrainingPointsPaysATrainingOfAnother()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTraining");
			Do("MyClubSubTabUI", "OnClickTab", "1");

			Do("uiCards0", "OnClickCard");
			// The range's low and high ends are both 100, so the 100 points credited below are
			// exact.
			Assert.Contains("text_GetPoint \"100 ~ 100\"", ScreenText.Dump());
			Press("button_Get");
			Do("MessageBoxUI", "OnOk");
			Assert.Equal(100, Money(MoneyType.MyClubTP));
			// The card turned in leaves the inventory: 4 becomes 3.
			Assert.Equal(3, myClub.roster.GetInvenPlayers().Count);

			Do("MyClubSubTabUI", "OnClickTab", "0");
			Do("uiCards0", "OnClickCard");
			Do("PlayerDetailTraining_ExpUI", "OnClickExp");
			// The 100 training points fill the exp bar to 100% before the training is paid.
			Assert.Contains("txtExp \"100%\"", ScreenText.Dump());
			Do("PlayerDetailTraining_ExpUI", "OnClickTraining", "0", "0", "0");

			// The training spends all 100 points, and the screen shows level 1 afterwards.
			Assert.Equal(0, Money(MoneyType.MyClubTP));
			Assert.Contains("txtLevel \"1\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void CardsTurnedInForSkillPointsRaiseASkill()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTraining");
			Do("MyClubSubTabUI", "OnClickTab", "3");
			Do("uiCards0", "OnClickCard");
			Do("uiCards1", "OnClickCard");
			Press("button_Get");
			Do("MessageBoxUI", "OnOk");
			// Two cards turned in give 20 skill points.
			Assert.Equal(20, Money(MoneyType.MyClubSP));

			Do("MyClubSubTabUI", "OnClickTab", "2");
			Do("uiCards0", "OnClickCard");
			// The checks follow this card, the first inventory card with an attribute, which the
			// test takes to be the card just picked.
			PlayerBase card = myClub.roster.GetInvenPlayers().First(p => p.myClubInfo.attribute.isAttribute);
			// Read before the level-up so the change of tID can be checked.
			int skill = card.myClubInfo.attribute[0].tID;
			Do("PlayerDetailSkillSelectUI", "OnClickSelect", "true");
			Do("PlayerDetailMentoringUI", "OnClickSkillLevelUp");
			Do("MessageBoxUI", "OnOk");

			Assert.Equal(10, Money(MoneyType.MyClubSP));
			Assert.Equal(2, card.myClubInfo.attribute[0].level);
			// 20 - 10 leaves 10 points; the attribute reaches level 2 and now carries a different
			// tID.
			Assert.NotEqual(skill, card.myClubInfo.attribute[0].tID);
		}
	}

	[Fact]
	public void RaisedSkillAddsTheSkillsStatsOnce()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTraining");
			Do("MyClubSubTabUI", "OnClickTab", "3");
			Do("uiCards0", "OnClickCard");
			Do("uiCards1", "OnClickCard");
			Press("button_Get");
			Do("MessageBoxUI", "OnOk");

			Do("MyClubSubTabUI", "OnClickTab", "2");
			Do("uiCards0", "OnClickCard");
			PlayerBase card = myClub.roster.GetInvenPlayers().First(p => p.myClubInfo.attribute.isAttribute);
			Do("PlayerDetailSkillSelectUI", "OnClickSelect", "true");
			Do("PlayerDetailMentoringUI", "OnClickSkillLevelUp");
			Do("MessageBoxUI", "OnOk");

			Assert.Equal(2, card.myClubInfo.attribute[0].level);
			// The card's attribute status must equal the stats of its attribute exactly; adding
			// them a second time would make the two differ.
			Assert.Equal(card.myClubInfo.attribute.GetStat().detailStats, card.myClubAttributeStatus.detailStats);
		}
	}

	[Fact]
	public void SeasonGameIsPlayedReportedAndShownInTheRecord()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickSeason");
			Wait("MyClubSeasonStartSceneUI");
			Do("MyClubSeasonStartSceneUI", "OnClickStart");
			Wait("MyClubSeasonLoadSceneUI");
			Assert.Contains("Valley Foxes", ScreenText.Dump());
			Assert.Contains("uiList0.label_Field \"Home\"", ScreenText.Dump());
			GameServer.Account account = game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID);
			GameServer.SeasonTeam club = account.season.teams.Single(t => t.teamTID == account.season.teamTID);
			club.win = 1;	// a game won before this one
			account.exp = 50;	// halfway to Lv.2, which the game's exp reaches
			// Taken before the game so only the mails the game adds are compared below.
			int mails = account.mails.Count;

			Do("MyClubSeasonLoadSceneUI", "OnClickPlay");
			Assert.Equal("GamePlayScene", Game.Scene);
			// Ticks at 30 frames a second until the scene leaves GamePlayScene, capped at 200000
			// frames so a game that never ends fails at Wait instead of hanging.
			for (int frame = 0; frame < 200000 && "GamePlayScene" == Game.Scene; frame++)
				UnityEngine.PlayerLoop.Tick(1f / 30f);
			Wait("MyClubSeasonMatchFinishSceneUI");
			Do("MyClubSeasonMatchFinishSceneUI", "OnClickNext");
			Wait("MatchResultUI");
			Assert.Contains("text_UserName_A \"" + Singleton<UserInfo>.Inst.accountName + "\"", ScreenText.Dump());
			// The game's gold and the gift of the level the box shows go to the mailbox; the top bar
			// shows the gold the account holds.
			ItemUnit gift = RewardEffectBoxUI.setInfo.levelUpSetInfo.items.Single();
			long reward = myClub.season.scheduleMgr.matchDataMgr.gameReward.GetReward(Match.GameReward.Type.MyClubReward_Result);
			// Exactly two new mails, in this order: the level's gift, then 100001 with the game's
			// reward as its count.
			Assert.Equal(new[] { gift.itemTID + "x" + gift.itemCount, "100001x" + reward }, account.mails.Skip(mails).Select(m => m.itemTID + "x" + m.count));
			Assert.Equal(account.gold, Money(MoneyType.Gold));
			// At most five pages, stopping as soon as the season load screen is back.
			for (int page = 0; page < 5 && !ScreenText.Dump().Contains("MyClubSeasonLoadSceneUI"); page++)
				Do("MatchResultSceneUI", "OnClickNext");
			// The rate is computed from the server's counts to three decimals: with the preset
			// win, a win here gives 2/(2+0) = 1.000 and a loss gives 1/(1+1) = 0.500.
			Assert.Contains("win rate " + ((float)club.win / (club.win + club.lose)).ToString("0.000"), ScreenText.Dump());
			Do("MyClubSeasonLoadSceneUI", "OnClickRecord");
			Wait("LeagueSeasonTeamRecordUI");
			Assert.DoesNotContain("text_Record \"0-0-0\"", ScreenText.Dump());
			// The preset win plus this game make two results, on the server and in the club's game
			// count alike.
			Assert.Equal(2, club.win + club.draw + club.lose);
			Assert.Equal(2, myClub.season.gameCount);
			// The growth mission worked on asks for a quick match.
			Assert.Equal(0, account.growthCount);
		}
	}

	[Fact]
	public void VersusMatchIsPairedPlayedAndCountedInTheLobby()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickVersusAction");
			Wait("MyClubVersusLobbySceneUI");
			string screen = ScreenText.Dump();
			// Before any match the club has 1000 points, and Ace's club is listed alongside the
			// user's.
			Assert.Contains("text_Point \"1,000 pts\"", screen);
			Assert.Contains("text_UserName \"Ace\"", screen);
			Assert.Contains("text_UserName \"" + Singleton<UserInfo>.Inst.accountName + "\"", screen);

			// The queue pairs the club at once with Ace's; the match is played to its result.
			Game.Call("MyClubVersusModeInfoUI", "OnClickReady");
			// Ace is the home team, so the user's club plays away.
			Wait("text_HomeName \"Ace\"");
			Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));
			Assert.Equal(9, myClub.versus.matchDataMgr.setInfo.startInning);
			Match.GameScoreboard score = null;
			TeamRecord played = null;
			for (int frame = 0; frame < 200000 && "GamePlayScene" == Game.Scene; frame++)
			{
				// The last non-null values are kept because gameMgr may be gone by the time the
				// scene changes.
				score = Match.Instance.gameMgr?.gameInfo.gameScore ?? score;
				played = Match.Instance.gameMgr?.gameRecorder?.awayTeam?.GetTeamRecord() ?? played;
				UnityEngine.PlayerLoop.Tick(1f / 30f);
			}
			Wait("text_AwayRuns");
			Assert.Contains($"text_AwayRuns \"{score.awayScore}\"", ScreenText.Dump());
			Assert.Contains($"text_HomeRuns \"{score.homeScore}\"", ScreenText.Dump());
			GameServer.MatchRecord match = game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).versusHistory.Single();
			// The server keeps the club's own score first, so the away score comes first here.
			Assert.Equal(new[] { score.awayScore, score.homeScore }, new int[] { match.score, match.opScore });

			// The versus page shows the points the match leaves, and the lobby follows.
			Do("MatchResultSceneUI", "OnClickNext");
			Assert.Contains($"label_Point \"{1000 + match.point} pts\"", ScreenText.Dump());
			Do("MatchResultSceneUI", "OnClickNext");
			Wait("MyClubVersusLobbySceneUI");
			// N0 adds the thousands separator, so 1000 plus 20 points shows as "1,020 pts".
			Assert.Contains(string.Format("text_Point \"{0:N0} pts\"", 1000 + match.point), ScreenText.Dump());

			// The record pages: the first opens the ranks by grade, whose overall ranking counts the
			// clubs' wins, the next the club's records on its Team tab.
			Do("MyClubVersusModeInfoUI", "OnClickRecord");
			Wait("MyClubVersusUserRankGradeBoxUI");
			Assert.Contains($"text_Point \"{(0 == match.result ? 1 : 0)} wins\"", ScreenText.Dump());
			// Moves the scroll snap to its second page so the next OnClickRecord opens the record
			// box instead of the ranks.
			Do("recordScrollSnap", "GoToScreen", "1");
			Do("MyClubVersusModeInfoUI", "OnClickRecord");
			Wait("MyClubVersusRecordBoxUI");
			// Each field counts one result code (0, then 2, then 1), so a single match puts 1 in
			// exactly one field; result 2 gives 0-1-0.
			Assert.Matches($"uiTeam\n( .*\n)*? +text_Record \"{(0 == match.result ? 1 : 0)}-{(2 == match.result ? 1 : 0)}-{(1 == match.result ? 1 : 0)}\"", ScreenText.Dump());

			// The box's pitchers and its Top 5 by pitches thrown show what the match gave the club's
			// pitchers, and the starter's MyClub tab his game.
			PitcherRecord starter = played.pitcherRecords[0];
			PitcherRecord most = played.pitcherRecords.OrderByDescending(p => p.GetRecord(PitcherRecord.Type.PitchCount)).First();
			Do("MyClubVersusRecordBoxUI", "OnClickPitcher");
			Assert.Matches($"uiPitcher\n +text_Names0 \"{myClub.roster.FindCard(starter.uniqueID).name}\"\n( .*\n)*? +text_Records0 \"{starter.ERA:0.00}\"", ScreenText.Dump());
			Do("MyClubVersusRecordBoxUI", "OnClickTop5", "true");
			Do("MyClubVersusRecordTopRankUI", "OnClickFilter", "14");
			Assert.Matches($"uiTop5\n( .*\n)*? +text_Players0 \"{Manage.Utility.GetPlayerYearNameText(most.cardTID)}\"\n( .*\n)*? +text_Points0 \"{most.GetRecord(PitcherRecord.Type.PitchCount)}\"", ScreenText.Dump());
			Do("MyClubVersusRecordBoxUI", "Closed");
			Do("FormationListUI", "OnClickPlayer", "0");
			Do("PlayerDetailRecordUI", "OnClickMyClubRecord");
			Assert.Matches("uiMyClub.uiPitcher.uiAction\n +mRecords0.txtName \"G\"\n +mRecords0.txtRecord \"1\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void VersusMatchLeftBeforeItsEndReturnsToTheLobbyUnrecorded()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickVersusAction");
			Wait("MyClubVersusLobbySceneUI");
			Game.Call("MyClubVersusModeInfoUI", "OnClickReady");
			Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));
			// Runs on for a while so the match is under way when it is left.
			Frames.Run(2f);

			Game.Call("ActionMenuUI", "OnClickExit");
			Wait("MyClubVersusLobbySceneUI");
			Assert.Contains("text_Point \"1,000 pts\"", ScreenText.Dump());
			// Leaving keeps the points at 1000, leaves no net match open on the server and writes
			// no versus history.
			Assert.Empty(game.server.netMatches);
			Assert.Empty(game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).versusHistory);
		}
	}

	[Fact]
	public void CardMovesToTheSecondTeamStorage()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTeamManage");
			Do("MyClubSubTabUI", "OnClickTab", "1");

			Do("uiInvenCards0", "OnClickCard");
			Do("TeamManageStorageManageSceneUI", "OnClickToStorage");

			// One card stored out of the storage's 100 places, matching the storage roster count.
			Assert.Contains("text_StorageCount \"1/100\"", ScreenText.Dump());
			Assert.Equal(1, myClub.roster.GetPlayers(RosterType.Storage).Count);
		}
	}

	[Fact]
	public void HeadCoachAndStaffAreHiredForGold()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTeamManage");
			Do("MyClubSubTabUI", "OnClickTab", "2");
			Do("TeamManageOptionSceneUI", "OnClickRecruitHeadCoach");
			Assert.Contains("text_HeadCoach \"Park Sun-woo\"", ScreenText.Dump());
			// The head coach costs 3000, so 10000 becomes 7000; the staff slot below costs 1000
			// more, leaving 6000.
			Assert.Equal(7000, Money(MoneyType.Gold));

			Do("MyClubSubTabUI", "OnClickTab", "3");
			Do("uiSlots0", "OnClickRecruit");
			Do("MessageBoxUI", "OnOk");
			Assert.Equal(6000, Money(MoneyType.Gold));
			// Hiring into the staff slot turns on the club's farm buff.
			Assert.True(myClub.isFarmBuff);
		}
	}

	[Fact]
	public void LineupSwapIsShownOnTheLineupScreen()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickTeamManage");
			Do("FormationListUI", "OnClickPlayer", "1");
			Do("FormationListUI", "OnClickPlayer", "7");
			// Slots 1 and 7 are picked and the change confirmed, so their players swap.
			Do("LineupChangeUI", "OnClickOk");
			Assert.Contains("text_Names1 \"Jang Woo\"", ScreenText.Dump());

			// The club's info, asked again, keeps the order.
			Press("btnHome");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Game.Call("MCButtonUI", "OnClickMenu");
			Wait("MyClubMainMenuSceneUI");
			Do("MyClubMainMenuSceneUI", "OnClickTeamManage");
			string screen = ScreenText.Dump();
			Assert.Contains("text_Names1 \"Jang Woo\"", screen);
			// Lee Jae, moved out of slot 1, is now in slot 7.
			Assert.Contains("text_Names7 \"Lee Jae\"", screen);
		}
	}

	[Fact]
	public void BidUnderTheStartPriceCannotBeSent()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Do("MyClubMainMenuSceneUI", "OnClickAuction");
			Wait("Choi Tae");
			Do("uiGoods0", "OnClickGoods");

			Assert.True(ScreenText.Type("input_Price", "1500"));
			// 1500 is under the start price, so the button is drawn disabled and a tap on it
			// fails.
			Assert.Contains("button_Bid [disabled]", ScreenText.Dump());
			Assert.False(ScreenText.Tap("button_Bid"));
			// No gold is held for the refused bid.
			Assert.Equal(10000, Money(MoneyType.Gold));
		}
	}

	[Fact]
	public void ClubMadeBeforeOpensOnItsMainMenu()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterNewClub();
			Press("btnHome");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);

			Game.Call("MCButtonUI", "OnClickMenu");
			Wait("MyClubMainMenuSceneUI");
			// The club already exists, so MY CLUB opens its main menu and never shows the create
			// screen.
			Assert.DoesNotContain("MyClubCreateSceneUI", ScreenText.Dump());
			Assert.Contains("Harbor Gulls", ScreenText.Dump());
		}
	}
}
