/*
 * Tests drive the TODAY mode through its live UI: they call named UI handlers, tap buttons and run
 * frames, then check on-screen text and the game server's account records. A fixed day is chosen
 * on the server's clock, and the hour is set before the calls that should see it. The helpers
 * build on each other: EnterToday opens a page, Shown waits for a view, TodayCell finds the day's
 * cell, and the pick helpers chain those steps. Each test owns one Game in a using block, so
 * server state such as predictions, picks and mails stays within that test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TodayTests
{
	/// <summary>
	/// The server's day is Wednesday 16 December 2026 (its lineups are in the tables): at 10:00
	/// before the first pitch, at 19:00 during the games, at 23:00 after them.
	/// </summary>
	static void SetHour(Game game, int hour)
	{
		// The offset is the target moment minus the real clock when this runs, so SetHour(game,
		// 19) makes the shifted clock read about 19:00 on that day. It is set again whenever a
		// test changes the hour.
		game.server.clockShift = new DateTime(2026, 12, 16, hour, 0, 0) - DateTime.Now;
	}

	/// <summary>
	/// The main menu's TODAY entry: its first page is the live prediction, the second (a swipe
	/// away) the 1-Pick.
	/// </summary>
	static void EnterToday(int page)
	{
		// The rolling page is switched before the menu click, so the menu opens on that page.
		Game.Call("TMButtonUI/rollingPageUI", "ChangePage", page.ToString());
		Game.Call("TMButtonUI", "OnClickMenu");
		// Page 0 counts as entered once a prediction item exists; any other page counts once the
		// pick data reports loaded. Both also need the scene name to match.
		bool entered = Frames.Until(() => "TodayModeScene" == Game.Scene
			&& (0 == page ? null != UnityEngine.Object.FindObjectOfType<TodayMatchPredictItemUI>() : DataCenter.Inst.todayMgr.pick.IsLoaded()));
		// The failure message carries a dump of the screen's texts, so a stuck run shows where it
		// stopped.
		if (!entered)
			throw new InvalidOperationException("no today mode\n" + ScreenText.Dump());
		// One more second of frames lets the page finish building before the test reads it.
		Frames.Run(1f);
	}

	static string Texts(Component ui)
	{
		// Only active Text children are joined, one per line and in hierarchy order. Tests depend
		// on that order when they look for neighbours such as "HR\n13".
		return string.Join("\n", ui.GetComponentsInChildren<Text>().Select(text => text.text));
	}

	static T Shown<T>() where T : Component
	{
		// The wait and the return each look the view up separately; the assertion message includes
		// the screen dump.
		Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<T>()), typeof(T).Name + " not shown\n" + ScreenText.Dump());
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// The week's cell of the server's day.
	/// </summary>
	static Today1PickLobbySceneItemUI TodayCell()
	{
		// The cell is the one active cell whose state lies between today_wait and today_none_over.
		// Single throws if none or several do, so exactly one cell must be in that range.
		return UnityEngine.Object.FindObjectsOfType<Today1PickLobbySceneItemUI>(false).Single(cell => today1pickState.today_wait <= cell.state && cell.state <= today1pickState.today_none_over);
	}

	/// <summary>
	/// Today's cell opens the recommended players; the first is selected.
	/// </summary>
	static void SelectFirstRecommended()
	{
		Game.Call(TodayCell().name, "OnClickSelect");
		Shown<Today1PickRecommndUI>();
		// The toggle is tapped before OnSelect so the first listed player becomes the selection
		// that OnClickChoice sends.
		Game.Tap("toggle");
		Game.Call("Today1PickPlayerSearchItemUI", "OnSelect");
	}

	/// <summary>
	/// The first recommended player is picked.
	/// </summary>
	static void PickFirstRecommended()
	{
		SelectFirstRecommended();
		Game.Call("Today1PickRecommndUI", "OnClickChoice");
		// The pick counts as made only when the cell itself turns to today_select.
		Assert.True(Frames.Until(() => today1pickState.today_select == TodayCell().state));
	}

	/// <summary>
	/// Today's cell, its search tab: the catchers of Valley Foxes (the team list loops from all
	/// teams, so its second page).
	/// </summary>
	static void SearchValleyFoxesCatcher()
	{
		Game.Call(TodayCell().name, "OnClickSelect");
		// Tab 1 is the search tab. The team list page and position item 3 then narrow the search
		// before OnClickSearch runs it.
		Game.Call("Today1PickPlayerSelectUI", "OnChangeTab", "1");
		Game.Call("infiniteLoopScrollUI", "ChangePage", "1");
		Game.Call("positionItemUI3", "OnClick");
		Game.Call("Today1PickPlayerSearchUI", "OnClickSearch");
	}

	static GameServer.Account Account(Game game)
	{
		// The server account is found by the client's account ID, so tests can read what the
		// server stored.
		return game.server.accounts.Find(Singleton<UserInfo>.Inst.accountID);
	}

	[Fact]
	public void LiveMatchShowsItsPitchersDetailAndLineupsAndBackLeavesToTheMainMenu()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(0);

			string match = Texts(Shown<TodayModeMatchPredictActivePageUI>());
			Assert.Contains("SP Kim Min", match);
			Assert.Contains("SP Kim Seok", match);
			Assert.Contains("VDM 18:00", match);

			Game.Call("TodayMatchPredictItemUI", "OnClickDetailInfo");
			string detail = Texts(Shown<TodayMatchPredictDetailUI>());
			Assert.Contains("Harbor Gulls", detail);
			Assert.Contains("Valley Foxes", detail);

			Game.Call("TodayMatchPredictDetailUI", "OnClickRosterList");
			string lineup = Texts(Shown<TodayMatchLineupPopupUI>());
			// Exactly nine active lineup rows must be shown.
			Assert.Equal(9, UnityEngine.Object.FindObjectsOfType<TodayMatchLineupItemUI>(false).Length);
			Assert.Contains("Lee Jae", lineup);
			Assert.Contains("Lee Yong", lineup);

			Game.Call("TodayMatchLineupPopupUI", "OnClose");
			Game.Call("TodayMatchPredictDetailUI", "OnClose");
			Game.Tap("btnBack");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
		}
	}

	[Fact]
	public void PredictedWinnerIsRewardedOnceTheGamesAreSettled()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(0);

			// The away side, Harbor Gulls, wins that day's match.
			Game.Call("TodayMatchPredictItemUI", "OnClickPredict", ((int)FieldType.Away).ToString());
			Game.Call("activePageUI", "OnClickSubmit");
			Assert.True(Frames.Until(() => Texts(Shown<TodayModeMatchPredictActivePageUI>()).Contains("1 predicted")));
			// The one stored prediction must hold this value at index 2.
			Assert.Equal(201901, Account(game).todayPredictions.Single()[2]);

			// After moving to 23:00 the test leaves and re-enters, so the settled result popup
			// appears on entry.
			SetHour(game, 23);
			Game.Tap("btnHome");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);
			EnterToday(0);

			string result = Texts(Shown<TodayMatchPredictResultPopupUI>());
			Assert.Contains("1/1", result);
			Assert.Contains("Prediction rewarded", result);
			// The reward arrives as a mail of 100 Gold on the server account.
			Assert.Contains(Account(game).mails, mail => "Gold" == mail.money && 100 == mail.count);
		}
	}

	[Fact]
	public void PickedRecommendedPlayerShowsOnTodaysCell()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);

			Assert.Equal(today1pickState.today_none, TodayCell().state);
			PickFirstRecommended();

			// Index 1 of a stored pick is the card's table ID, which is used to look up the
			// player's name.
			int cardTID = Account(game).todayPicks.Single()[1];
			Assert.Contains(PlayerTBL.GetData(cardTID).name, Texts(TodayCell()));
			// After picking, the selection view is gone.
			Assert.Null(UnityEngine.Object.FindObjectOfType<Today1PickPlayerSelectUI>());
			// A long press on the day's card opens its player's page.
			Game.Call(TodayCell().name + "/cardRoot/PlayerCard_Normal(Clone)", "OnLongPress");
			Assert.Contains(PlayerTBL.GetData(cardTID).name, Texts(Shown<Today1PickPlayerDetailUI>()));
		}
	}

	[Fact]
	public void PickIsScoredOnceTheGamesAreSettled()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);

			Game.Call(TodayCell().name, "OnClickSelect");
			Today1PickRecommndUI recommended = Shown<Today1PickRecommndUI>();
			// More than one distinct " pts" line shows that recommended players carry different
			// points.
			Assert.True(1 < Texts(recommended).Split('\n').Where(text => text.EndsWith(" pts")).Distinct().Count());
			Game.Tap("toggle");
			Game.Call("Today1PickPlayerSearchItemUI", "OnSelect");
			Game.Call("Today1PickRecommndUI", "OnClickChoice");
			Assert.True(Frames.Until(() => today1pickState.today_select == TodayCell().state));

			// Back on the main menu, its TODAY entry's 1-Pick page shows the picked card.
			Game.Tap("btnBack");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);
			Game.Call("TMButtonUI/rollingPageUI", "ChangePage", "1");
			string name = PlayerTBL.GetData(Account(game).todayPicks.Single()[1]).name;
			// ScreenText.Dump writes each text as its path followed by the quoted text. The
			// assertion passes once the main menu page shows the picked card's name.
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("playerName.txtName \"" + name + "\"")), ScreenText.Dump());

			// The next session, after the last out: the page (with the card), the lobby's week points
			// and the player's rank entry show the pick's points.
			SetHour(game, 23);
			game.ToMainMenu();
			Game.Call("TMButtonUI/rollingPageUI", "ChangePage", "1");
			// The points are read from the client's data after the new session; they must be
			// non-zero for the checks below to mean anything.
			int points = DataCenter.Inst.todayMgr.common.briefInfo.acquirePoint;
			Assert.NotEqual(0, points);
			// The bottom label must show its caption followed by the same points.
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("todayUI.text_bottomDesc \"획득 포인트 " + points + "\"")), ScreenText.Dump());
			Assert.Contains("playerName.txtName \"" + name + "\"", ScreenText.Dump());
			EnterToday(1);
			Assert.Contains(points + " pts", Texts(Shown<Today1PickLobbySceneUI>()).Split('\n'));
			Game.Call("Today1PickLobbySceneUI", "OnClickRank");
			Assert.Contains(points + " pts", Texts(Shown<Today1PickRankInfoUI>()).Split('\n'));
			// A rank row must show the account name and, on the next line, the points.
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<Today1PickRankListItemUI>(false), item => Texts(item).Contains(Singleton<UserInfo>.Inst.accountName + "\n" + points));
		}
	}

	[Fact]
	public void PickRateIsAShareOfAllAccountsPicksOfTheDay()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);
			PickFirstRecommended();

			// Another account picks the same card: the next session's list shows it at 2 picks of 2.
			int[] pick = Account(game).todayPicks.Single();
			// The copy keeps the pick's first two values, day and card, and goes to the first
			// other account, so at least two accounts must exist. Two picks of the same card out
			// of two gives 100.00%.
			game.server.accounts.all.First(a => a != Account(game)).todayPicks.Add(new[] { pick[0], pick[1] });
			game.ToMainMenu();
			EnterToday(1);
			Game.Call(TodayCell().name, "OnClickSelect");
			Today1PickPlayerSearchItemUI item = Shown<Today1PickRecommndUI>().GetComponentsInChildren<Today1PickPlayerSearchItemUI>()
				.Single(x => Texts(x).Contains(PlayerTBL.GetData(pick[1]).name));
			Assert.Contains("100.00%", Texts(item));
		}
	}

	[Fact]
	public void SearchFindsTheCatcherOfATeamToPick()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);

			SearchValleyFoxesCatcher();

			// Single requires the search to return exactly one player.
			Today1PickPlayerSearchItemUI found = UnityEngine.Object.FindObjectsOfType<Today1PickPlayerSearchItemUI>(false).Single();
			Assert.Contains("Lee Yong", Texts(found));
			Game.Tap("toggle");
			Game.Call("Today1PickPlayerSearchItemUI", "OnSelect");
			Game.Call("Today1PickPlayerSearchUI", "OnClickChoice");
			Assert.True(Frames.Until(() => 1 == Account(game).todayPicks.Count));
			// The stored card ID must match this player's table ID.
			Assert.Equal(20190202, Account(game).todayPicks[0][1]);
		}
	}

	[Fact]
	public void PlayerDetailNamesItsLabelsAndRecordsAsTheTableHasThem()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);
			SearchValleyFoxesCatcher();
			// Their starting pitcher, Kim Seok, then Lee Yong, the catcher, who has no tendency.
			Game.Call("positionItemUI0", "OnClick");
			Game.Call("Today1PickPlayerSearchUI", "OnClickSearch");
			Frames.Run(1f);
			// The indexed names pick the first and second result clones.
			Game.Call("Today1PickPlayerSearchItemUI(Clone)[0]", "OnClickDetail");
			Assert.Contains("Clutch", Texts(Shown<Today1PickPlayerDetailUI>()));
			Game.Call("Today1PickPlayerDetailUI", "OnClickClose");
			Game.Call("Today1PickPlayerSearchItemUI(Clone)[1]", "OnClickDetail");

			// Lee Yong: 13 home runs and 1 stolen base in 2019, all nine records, OPS his OBP and SLG.
			string detail = Texts(Shown<Today1PickPlayerDetailUI>());
			// Adjacent texts prove the labels appear in this order.
			Assert.Contains("Points\nPick rate", detail);
			Assert.Contains("HR\n13\nSB\n1", detail);
			Assert.Contains("OBP\n.322\nOPS\n.734", detail);
			Assert.DoesNotContain("Clutch", detail);
			Assert.Contains("2019 season", detail);
		}
	}

	[Fact]
	public void APickSentAfterTheFirstPitchIsRefusedInWords()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);
			SelectFirstRecommended();

			// The hour moves to 19:00 after selecting but before sending, so the server sees the
			// pick after the first pitch.
			SetHour(game, 19);
			Game.Call("Today1PickRecommndUI", "OnClickChoice");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("txtMessage \"No match is open for this now.\"")), ScreenText.Dump());
			// The refused pick leaves no record on the account.
			Assert.Empty(Account(game).todayPicks);
		}
	}

	[Fact]
	public void PointRulesRanksAndRankRewardsAreShown()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(1);

			Game.Call("Today1PickLobbySceneUI", "OnClickRule");
			string rules = Texts(Shown<Today1PickRuleUI>());
			Assert.Contains("Home run", rules);
			Assert.Contains("Strikeout", rules);
			Game.Call("Today1PickRuleUI", "OnClickClose");

			Game.Call("Today1PickLobbySceneUI", "OnClickRank");
			Today1PickRankUI rank = Shown<Today1PickRankUI>();
			Assert.Contains(Singleton<UserInfo>.Inst.accountName, Texts(rank));

			Game.Call("Today1PickRankUI", "OnSelectTab", "1");
			// Tab 1 lists rank rewards by rank range.
			Assert.Contains("Rank 2-3", Texts(rank));
		}
	}

	[Fact]
	public void AfterTheFirstPitchPredictionsAndPicksAreClosed()
	{
		using (Game game = new Game())
		{
			SetHour(game, 19);
			game.ToMainMenu();
			EnterToday(0);

			Assert.Contains("Games in progress", Texts(Shown<TodayModeMatchPredictSceneUI>()));
			// Every predict button on the item must be non-interactive once games have begun.
			Assert.All(Shown<TodayMatchPredictItemUI>().GetComponentsInChildren<Button>().Where(button => "button_Predict" == button.name), button => Assert.False(button.interactable));
			// A match under way shows its score.
			Assert.Contains("label_score \"0 : 0\"", ScreenText.Dump());

			Game.Tap("btnBack");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);
			EnterToday(1);
			// A day with no pick turns to today_none_over after the first pitch.
			Assert.Equal(today1pickState.today_none_over, TodayCell().state);
			Assert.Contains("Did not take part", Texts(TodayCell()));
		}
	}

	[Fact]
	public void LiveMatchPlayedByThePlayerReturnsToTheMatches()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(0);

			Game.Call("TodayMatchPredictItemUI", "OnClickDetailInfo");
			Shown<TodayMatchPredictDetailUI>();
			Game.Call("TodayMatchPredictDetailUI", "OnClickPlay");
			Assert.Contains("Valley Foxes", Texts(Shown<TodayMatchPlayPopupUI>()));
			Game.Call("TodayMatchPlayPopupUI", "OnClickInningCount", ((int)PlayRuleType.Inning1).ToString());
			Game.Call("TodayMatchPlayPopupUI", "OnPlay");
			Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));

			// The computer plays the side left to the player: frames run without waiting until done.
			for (int frame = 0; frame < 200000 && "TodayModeScene" != Game.Scene; frame++)
				PlayerLoop.Tick(1f / 30f);
			// This assertion tells a finished match apart from reaching the cap.
			Assert.Equal("TodayModeScene", Game.Scene);
			Shown<TodayMatchPredictItemUI>();
		}
	}

	[Fact]
	public void SimulatedLiveMatchEndsOnItsResult()
	{
		using (Game game = new Game())
		{
			SetHour(game, 10);
			game.ToMainMenu();
			EnterToday(0);

			Game.Call("TodayMatchPredictItemUI", "OnClickDetailInfo");
			Shown<TodayMatchPredictDetailUI>();
			Game.Call("TodayMatchPredictDetailUI", "OnClickSimulation");
			// OnOk confirms the message box that appears before the simulation runs.
			Game.Call("MessageBoxUI", "OnOk");

			MatchResultUI result = Shown<MatchResultUI>();
			// The TODAY scene's sub-scene must be MatchResult, not only the result view.
			Assert.Equal(TodayModeSubScene.Type.MatchResult, UnityEngine.Object.FindObjectOfType<TodayModeScene>().sceneMgr.currentScene);
			Text awayRuns = result.GetComponentsInChildren<Text>().First(text => "text_AwayRuns" == text.name);
			// The away runs shown must equal the away score held in the live match result.
			Assert.Equal(DataCenter.Inst.todayMgr.live.matchDataMgr.gameResult.awayScore.ToString(), awayRuns.text);
		}
	}
}
