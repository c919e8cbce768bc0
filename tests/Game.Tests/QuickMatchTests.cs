/*
 * These tests drive the game through its UI by object path with Game.Call and Game.Tap, pump
 * frames with Frames and PlayerLoop.Tick, and read what is shown through ScreenText.Dump. They
 * check the client's quick match manager and UserInfo against the test server's account records.
 * The helpers chain together: EnterQuickMatch goes from the main menu to the match against the
 * computer, then StartOneInningMatch or StartRandomUserMatch starts a one-inning match, and
 * PlayUntil or PlayNetMatch runs frames to its end. Every test wraps its Game in using, so it is
 * disposed even when an assertion fails.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuickMatchTests
{
	const string AwayTeamList = "uiAway/go_RootCommon/QuickMatchCommonTeamUI(Clone)/go_RootTeamList_Away/QuickMatchTeamListUI(Clone)/uiList.scrollSnap";

	/// <summary>
	/// As a getter, this reads DataCenter.Inst on every use, so it always sees the current
	/// quickMatchMgr.
	/// </summary>
	static DataCenter.QuickMatchManagerX quickMatch { get { return DataCenter.Inst.quickMatchMgr; } }

	/// <summary>
	/// The main menu's QUICK MATCH entry on its first page: the match against the computer.
	/// </summary>
	static void EnterQuickMatch()
	{
		Game.Call("QMButtonUI", "OnClickMenu");
		// Both conditions are needed, because the scene name can change before the scene's UI
		// object exists; the screen dump in the exception shows where the game stopped.
		if (!Frames.Until(() => "QuickMatchSceneX" == Game.Scene && null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()))
			throw new InvalidOperationException("no quick match\n" + ScreenText.Dump());
		// One more second of frames passes before callers act on the scene.
		Frames.Run(1f);
	}

	/// <summary>
	/// The texts the player sees on one side (uiAway, uiHome) of the match against the computer.
	/// </summary>
	static string Side(string side)
	{
		// If no child has that name, Find returns null and the next line throws.
		Transform t = UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>().transform.Find(side);
		// By default GetComponentsInChildren skips inactive objects, so only texts that are shown
		// end up in the result.
		return string.Join("\n", t.GetComponentsInChildren<Text>().Select(text => text.text));
	}

	/// <summary>
	/// A started match plays on by itself: frames run without waiting until done.
	/// </summary>
	static bool PlayUntil(Func<bool> done)
	{
		// The cap is 200000 ticks of 1/30 s, about 6667 s of game time; done is checked once more
		// after the loop, so hitting the cap without being done returns false.
		for (int frame = 0; frame < 200000 && !done(); frame++)
			PlayerLoop.Tick(1f / 30f);
		return done();
	}

	static void StartOneInningMatch()
	{
		Game.Call("QuickMatchComCompareUI", "OnClickGameSetting");
		Game.Call("QuickMatchSettingUI", "OnClickPlayType", "1");
		Game.Call("QuickMatchSettingUI", "OnClickOk");
		Game.Call("QuickMatchComCompareUI", "OnClickStart");
		if (!Frames.Until(() => "GamePlayScene" == Game.Scene))
			throw new InvalidOperationException("no match\n" + ScreenText.Dump());
	}

	[Fact]
	public void ComputerMatchIsSetUpFromTheMainMenu()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			EnterQuickMatch();
			string name = Singleton<UserInfo>.Inst.accountName;
			Assert.Contains(name, Side("uiHome"));
			// This takes the first number shown in mRecords3.txtRecord; if the field is absent,
			// the group is empty and float.Parse throws.
			string era = System.Text.RegularExpressions.Regex.Match(ScreenText.Dump(), "mRecords3.txtRecord \"([0-9.]+)\"").Groups[1].Value;
			Assert.NotEqual(0f, float.Parse(era));

			Game.Call(AwayTeamList, "GoToScreen", "1");
			Assert.Contains("Valley Foxes", Side("uiAway"));
			Game.Call("QuickMatchFieldSelectUI", "OnClickSwapField");
			Assert.Contains(name, Side("uiAway"));
			Assert.DoesNotContain(name, Side("uiHome"));

			Game.Call("QuickMatchComCompareUI", "OnClickGameSetting");
			Game.Call("QuickMatchSettingUI", "OnClickPlayType", "1");
			Assert.Contains("text_PlayType \"1 inning\"", ScreenText.Dump());
			Game.Call("QuickMatchSettingUI", "OnClickOk");
			Assert.Contains("label_Inning \"1 inning\"", ScreenText.Dump());
			Assert.Equal(PlayRuleType.Inning1, quickMatch.matchInfo.playRuleType);
			Assert.Equal(FieldType.Away, quickMatch.myTeam.fieldType);
			Assert.Equal(201902, quickMatch.opTeam.teamTID);

			Game.Call("QuickMatchComCompareUI", "OnClickStart");
			Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("GameBoardUI")));
			Assert.Contains("Valley Foxes", ScreenText.Dump());
		}
	}

	[Fact]
	public void FinishedComputerMatchIsPaidAndShownInTheRecords()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold);
			EnterQuickMatch();
			StartOneInningMatch();

			Assert.True(PlayUntil(() => null != UnityEngine.Object.FindObjectOfType<MatchResultSceneUI>()));
			// The payout can arrive after the result screen appears, so frames are pumped until
			// gold rises.
			Assert.True(Frames.Until(() => Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold) > gold));
			// Each side's record page names every column over its cells, the last ones on the second
			// page, and an inning cell reads the play as the page names it.
			string pages = "";
			foreach (string side in new[] { "OnClickOpenHomeRecordUI", "OnClickOpenAwayRecordUI" })
			{
				Game.Call("MatchResultUI", side);
				Game.Call("MatchResult_RecordUI", "OnClickPitcherRecordNextPage");
				Game.Call("MatchResult_RecordUI", "OnClickBatterRecordNextPage");
				pages += ScreenText.Dump();
			}
			// The lazy ( .*\n)*? lets any number of indented lines sit between the page header and
			// the named column cell.
			Assert.Matches("go_PitcherPage2\n( .*\n)*? +mRecords14.txtName \"ERA\"", pages);
			Assert.Matches("go_BatterPage2\n( .*\n)*? +text_BatterRecordName1[4-7] \"AVG\"", pages);
			// The internal play type names must never reach the screen as quoted text.
			Assert.DoesNotMatch("\"(HIT|HIT_2B|HIT_3B|AO|GDP)\"", pages);
			Match.GameResult result = quickMatch.matchInfo.matchDataMgr.gameResult;
			Match.GameSituation plays = result.gameSituation;
			// Steals are summed over the home team's batters, the side the account holds here
			// because no field swap is made in this test.
			int steals = result.homeTeamRecord.batterRecords.Sum(b => b.GetRecord(BatterRecord.Type.StealSuccess));
			int atBats = new[] { Match.GameSituationType.HIT, Match.GameSituationType.HIT_2B, Match.GameSituationType.HIT_3B, Match.GameSituationType.HR, Match.GameSituationType.E,
				Match.GameSituationType.SO, Match.GameSituationType.GO, Match.GameSituationType.AO, Match.GameSituationType.GDP }.Sum(t => plays.GetListByType(t, Match.InningType.HOME).Count);
			Game.Call("MatchResult_RecordUI", "OnClickClose");
			for (int page = 0; page < 5 && "QuickMatchSceneX" != Game.Scene; page++)
			{
				Game.Call("MatchResultSceneUI", "OnClickNext");
				Frames.Run(1f);
			}
			Assert.Equal("QuickMatchSceneX", Game.Scene);
			Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()));

			Game.Call("QuickMatchSubTabUI", "OnClickMatchRecord");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("QuickMatchRecord_UserPlayPatternUI")));
			// All 17 pitcher records, one game, W% and the rates per nine and per strikeout worked out.
			Assert.Contains("txtRecordType16 \"BB/K\"", ScreenText.Dump());
			// The leading space keeps this from matching txtRecordValues11 to txtRecordValues16.
			Assert.Contains(" txtRecordValues1 \"1\"", ScreenText.Dump());
			// W% reads 1.000 after a win and .000 otherwise; the three rates at 14 to 16 must each
			// show two decimals.
			Assert.Matches(" txtRecordValues6 \"1?\\.000\"\n( .*\n)*? +txtRecordValues14 \"\\d+\\.\\d\\d\"\n +txtRecordValues15 \"\\d+\\.\\d\\d\"\n +txtRecordValues16 \"\\d+\\.\\d\\d\"", ScreenText.Dump());
			// Batters: one game, at-bats without the walks, the bases stolen.
			Game.Call("QuickMatchRecord_UserPlayPatternUI", "OnSelectTab", "1");
			// The at-bats value must sit on the line right after the games value of 1.
			Assert.Matches($" txtRecordValues1 \"1\"\n +txtRecordValues2 \"{atBats}\"", ScreenText.Dump());
			Assert.Contains($" txtRecordValues9 \"{steals}\"", ScreenText.Dump());
			Game.Tap("btnBack");
			Assert.DoesNotContain("QuickMatchRecord_UserPlayPatternUI", ScreenText.Dump());
			Assert.Equal("QuickMatchSceneX", Game.Scene);

			// The record counts each outcome in its own place: 0 win, 1 loss, 2 draw.
			byte outcome = game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).quickMatchHistory.Single().result;
			QuickMatch.Record record = quickMatch.recordInfo.record[(int)QuickMatch.Mode.vsCom];
			// The outcome becomes a one-hot triple; for example, outcome 1 expects win 0, lose 1,
			// draw 0.
			Assert.Equal(new[] { 0 == outcome ? 1 : 0, 1 == outcome ? 1 : 0, 2 == outcome ? 1 : 0 }, new[] { record.win, record.lose, record.draw });
		}
	}

	[Fact]
	public void MatchLeftBeforeItsEndReturnsUnrecorded()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold);
			EnterQuickMatch();
			StartOneInningMatch();
			// The match runs for two seconds before it is left, so the exit happens while play is
			// under way.
			Frames.Run(2f);

			Game.Call("ActionMenuUI", "OnClickExit");
			Assert.True(Frames.Until(() => "QuickMatchSceneX" == Game.Scene && null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()));
			Frames.Run(1f);
			// Leaving early must pay nothing and must write no history on the server.
			Assert.Equal(gold, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));
			Assert.Empty(game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).quickMatchHistory);
		}
	}

	/// <summary>
	/// Frames run until the match against another user is over and its result screen is back in the
	/// quick match scene; the match's own score is returned, away and home.
	/// </summary>
	static int[] PlayNetMatch()
	{
		Match.GameScoreboard score = null;
		// The score is read on every frame in which gameMgr is set, so it holds the last value
		// seen before the scene returned to quick match.
		Assert.True(PlayUntil(() => { if (null != Match.Instance.gameMgr) score = Match.Instance.gameMgr.gameInfo.gameScore; return "QuickMatchSceneX" == Game.Scene; }));
		// The screen dump is passed as the failure message.
		Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<MatchResultSceneUI>()), ScreenText.Dump());
		Assert.Contains($"text_AwayRuns \"{score.awayScore}\"", ScreenText.Dump());
		Assert.Contains($"text_HomeRuns \"{score.homeScore}\"", ScreenText.Dump());
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<RewardEffectBoxUI>());
		return new[] { score.awayScore, score.homeScore };
	}

	/// <summary>
	/// The quick match against a random user, one inning, from its queue to the start of the match.
	/// </summary>
	static void StartRandomUserMatch()
	{
		EnterQuickMatch();
		Game.Call("QuickMatchSubTabUI", "OnClickVsUser");
		Assert.True(Frames.Until(() => ScreenText.Dump().Contains("QuickMatchUserSceneUI")));
		Game.Call("QuickMatchFriendCompareUI", "OnClickGameSetting");
		Game.Call("QuickMatchSettingUI", "OnClickPlayType", "1");
		Game.Call("QuickMatchSettingUI", "OnClickOk");
		Game.Call("uiHome/go_RootCommon/QuickMatchCommonTeamUI(Clone)/go_RootTeamList_Home/QuickMatchTeamListUI(Clone)/uiList.scrollSnap", "GoToScreen", "1");
		int team = quickMatch.myTeam.teamTID;
		Frames.Run(1f);
		Game.Tap("uiHome/go_RootCommon/QuickMatchCommonTeamUI(Clone)/uiTeam.button_Lineup");
		Frames.Run(1f);
		string lineup = string.Join(",", quickMatch.myTeam.roster.GetMainRosterPlayers().Select(p => p.position));
		Game.Call("LineupManageListItemUI(Clone)[0]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnClickCard");
		Game.Call("LineupManageListItemUI(Clone)[1]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnClickCard");
		Game.Call("LineupChangeUI", "OnClickOk");
		Assert.NotEqual(lineup, string.Join(",", quickMatch.myTeam.roster.GetMainRosterPlayers().Select(p => p.position)));
		Game.Call("LineupBoxUI", "OnClickClose");
		Game.Call("uiHome", "OnClickMatching");
		// This waits until an opponent account id greater than 0 is set and the match info says it
		// can be played.
		Assert.True(Frames.Until(() => 0 < quickMatch.opTeam.accountID && quickMatch.matchInfo.isAblePlay), ScreenText.Dump());
		Assert.Equal(team, quickMatch.myTeam.teamTID);
		Assert.Contains("Valley Foxes", ScreenText.Dump());
		Assert.Equal(PlayRuleType.Inning1, quickMatch.matchInfo.playRuleType);
		Game.Call("QuickMatchFriendCompareUI", "OnClickReady");
		// Starting a match between two users gets up to 120 seconds.
		Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene, 120f), ScreenText.Dump());
	}

	[Fact]
	public void RandomUserMatchLeftBeforeItsEndHasNoResult()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold);
			StartRandomUserMatch();
			Frames.Run(2f);

			Game.Call("ActionMenuUI", "OnClickExit");
			Assert.True(Frames.Until(() => "QuickMatchSceneX" == Game.Scene && ScreenText.Dump().Contains("QuickMatchUserSceneUI")));
			Frames.Run(2f);
			Assert.Null(UnityEngine.Object.FindObjectOfType<MatchResultSceneUI>());
			// The server must keep no network match once it has been left.
			Assert.Empty(game.server.netMatches);
			Assert.Empty(game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).quickMatchHistory);
			Assert.Equal(gold, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));
		}
	}

	[Fact]
	public void RandomUserMatchIsPlayedFromItsQueueToItsResult()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			StartRandomUserMatch();
			int[] score = PlayNetMatch();
			// The match's gold is mailed: the top bar shows the gold the account holds.
			Assert.Equal(game.server.accounts.all.Single(a => a.accountID == Singleton<UserInfo>.Inst.accountID).gold, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));
			// The record page shows the batters at their positions and the pitchers' pitches.
			Game.Call("MatchResultUI", "OnClickOpenHomeRecordUI");
			Assert.DoesNotContain("text_Values0 \"선발투수\"", ScreenText.Dump());
			// The pitchers' column 7 must start with a nonzero digit.
			Assert.Matches("scroll_PitcherRecord\n( .*\n)*? +text_Values7 \"[1-9]", ScreenText.Dump());
			Game.Call("MatchResult_RecordUI", "OnClickClose");

			Game.Call("MatchResultSceneUI", "OnClickNext");
			Game.Call("MatchResultSceneUI", "OnClickNext");
			Assert.True(Frames.Until(() => null == UnityEngine.Object.FindObjectOfType<MatchResultSceneUI>() && ScreenText.Dump().Contains("QuickMatchUserSceneUI")));
			Game.Call("QuickMatchSubTabUI", "OnClickMatchRecord");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("QuickMatchRecord_UserPlayPatternUI")));
			Game.Call("QuickMatchRecord_UserPlayPatternUI", "OnSelectMode", "1");
			Assert.Contains("txtRecordValues1 \"1\"", ScreenText.Dump());
			QuickMatch.Record record = quickMatch.recordInfo.record[(int)QuickMatch.Mode.vsUser];
			Assert.Equal(1, record.win + record.lose + record.draw);
			// The account plays home here, so a win is counted exactly when home runs exceed away
			// runs.
			Assert.Equal(score[1] > score[0] ? 1 : 0, record.win);
		}
	}

	[Fact]
	public void FriendlyMatchIsPlayedToItsResult()
	{
		// This device holds the account "Slugger", whose friend is "Ace".
		const string device = "__deviceUniqueIdentifier";
		// The device id is saved and then restored in finally, so later tests get their own
		// account back.
		string ownDevice = PlayerPrefs.GetString(device);
		PlayerPrefs.SetString(device, "seed-device-1");
		try
		{
			using (Game game = new Game())
			{
				game.ToMainMenu();
				EnterQuickMatch();
				Game.Call("QuickMatchSubTabUI", "OnClickVsFriend");
				Assert.True(Frames.Until(() => ScreenText.Dump().Contains("QuickMatchFriendSceneUI")));
				// Ready before the friend is in cannot be sent, and leaves Ready free for later.
				Game.Call("QuickMatchFriendCompareUI", "OnClickReady");
				Game.Call("QuickMatchFriendSceneUI", "OnClickInvite");
				Assert.True(Frames.Until(() => ScreenText.Dump().Contains("0. Ace")));
				Game.Call("FriendInviteBoxUI", "OnClickInvite", "0");
				// This waits until the invited friend, account 1002, fills the opponent slot.
				Assert.True(Frames.Until(() => 1002 == quickMatch.opTeam.accountID), ScreenText.Dump());
				// The other of the two teams is picked in the room (screen 0 is 201901, 1 is 201902).
				int team = 201901 == quickMatch.myTeam.teamTID ? 201902 : 201901;
				Game.Call("uiHome/go_RootCommon/QuickMatchCommonTeamUI(Clone)/go_RootTeamList_Home/QuickMatchTeamListUI(Clone)/uiList.scrollSnap", "GoToScreen", 201901 == team ? "0" : "1");
				Frames.Run(1f);

				Game.Call("QuickMatchFriendCompareUI", "OnClickGameSetting");
				Game.Call("QuickMatchSettingUI", "OnClickPlayType", "1");
				Game.Call("QuickMatchSettingUI", "OnClickOk");
				Frames.Run(1f);
				Assert.Equal(PlayRuleType.Inning1, quickMatch.matchInfo.playRuleType);
				Game.Call("QuickMatchFriendCompareUI", "OnClickReady");
				Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene, 120f), ScreenText.Dump());
				PlayNetMatch();
				// The server's single history entry for account 1001 must hold the team picked in
				// the room.
				Assert.Equal(team, game.server.accounts.all.Single(a => a.accountID == 1001).quickMatchHistory.Single().teamTID);
			}
		}
		finally
		{
			PlayerPrefs.SetString(device, ownDevice);
		}
	}
}
