using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Event match from the main menu: the official lobby (the server stand-in seeds "Spring Open",
/// in its tryout, 500 gold to enter) and custom rooms (the stand-in seeds "Sunday Cup", open, free, and "Aces Only",
/// locked with 1234, 1,000 gold; both preset-team rooms of other players).
/// </summary>
public class ChampionshipTests
{
	static void Act(string component, string method, params string[] args)
	{
		Game.Call(component, method, args);
		Frames.Run(1f);
	}

	static void Type(string field, string text)
	{
		Assert.True(ScreenText.Type(field, text), field);
	}

	/// <summary>
	/// The event match button's second page is the custom championship.
	/// </summary>
	static void ToCustomLobby()
	{
		Act("EMButtonUI/rollingPageUI", "ChangePage", "1");
		Act("EMButtonUI", "OnClickMenu");
		Assert.True(Frames.Until(() => ScreenText.Dump().Contains("text_Refresh")), ScreenText.Dump());
	}

	/// <summary>
	/// Taps the item-th choice of the picker-th option picker (player type, innings, entrants,
	/// entry fee), by the names the screen prints.
	/// </summary>
	static void Pick(int picker, int item)
	{
		Act($"fluidScrollUIPrefab(Clone)[{picker}]/go_Contents/itemPrefab(Clone)[{item}]", "OnClick");
	}

	static string Message()
	{
		Text text = Object.FindObjectsOfType<Text>(false).FirstOrDefault(t => t.name == "txtMessage");
		return null == text ? null : text.text;
	}

	static long Gold { get { return Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold); } }

	[Fact]
	public void EventMatchOpensTheOfficialLobbyWithNoChampionshipHeld()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			game.server.accounts.officials.Clear();

			Act("EMButtonUI", "OnClickMenu");

			Assert.Equal("ChampionshipScene", Game.Scene);
			Assert.Contains("Official Championship", ScreenText.Dump());
			ChampionshipOfficialLobbySceneUI lobby = Object.FindObjectOfType<ChampionshipOfficialLobbySceneUI>();
			Assert.False(lobby.transform.Find("ui_LobbyList").gameObject.activeSelf);
			Assert.True(lobby.transform.Find("go_EmptyGroup").gameObject.activeSelf);

			Game.Tap("btnBack");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
		}
	}

	[Fact]
	public void CustomLobbyListsTheOpenRooms()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			ToCustomLobby();

			string screen = ScreenText.Dump();
			Assert.Contains("\"Sunday Cup\"", screen);
			Assert.Contains("\"Aces Only\"", screen);
			Assert.Contains("\"Custom Championship\"", screen);
		}
	}

	[Fact]
	public void CreatingARoomWithItsOptionsPaysTheFeeAndOpensTheRoom()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			Act("ChampionshipCustomLobbySceneUI", "OnClickCreate");
			Pick(0, 1); // Preset team
			Pick(1, 1); // 4 innings
			Pick(2, 1); // Up to 8 players
			Pick(3, 1); // 1000
			Type("inputField_Title", "Friday Cup");
			Type("inputField_Password", "0000");
			Act("ChampionshipCustomRoomCreationBoxUI", "OnClickCreate");
			Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
			Assert.Contains("Entry fee: 1,000", Message());
			Act("MessageBoxUI", "OnOk");

			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("\"Friday Cup ( 1/8 )\"")), ScreenText.Dump());
			string screen = ScreenText.Dump();
			Assert.Contains("\"4 innings\"", screen);
			Assert.Contains("\"Waiting Room\"", screen);
			Assert.Equal(9000, Gold);
			// A PIN of zeros locks the room as any other does.
			Assert.Contains(game.server.accounts.champRooms, r => r.name == "Friday Cup" && r.inningOption == 2 && r.entryOption == 2 && r.costOption == 2 && r.secret && 0 == r.password);
		}
	}

	[Fact]
	public void SearchingRoomsListsOnlyTheMatchingOnes()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			Act("ChampionshipCustomLobbySceneUI", "OnClickSearch");
			Pick(0, 1); // Preset team
			Pick(1, 1); // 4 innings
			Pick(2, 1); // Up to 8 players
			Pick(3, 1); // 1000
			Act("ChampionshipCustomRoomSearchBoxUI", "OnClickSearch");

			string screen = ScreenText.Dump();
			Assert.Contains("\"Aces Only\"", screen);
			Assert.DoesNotContain("\"Sunday Cup\"", screen);
		}
	}

	[Fact]
	public void EnteringALockedRoomByNumberWithItsPasswordJoinsIt()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			Act("ChampionshipCustomLobbySceneUI", "OnClickInputRoomNo");
			Type("inputField_RoomNumber", "2");
			Act("ChampionshipCustomDirectEntranceBoxUI", "OnClickEntry");
			Assert.Contains("\"Room 2: Aces Only\"", ScreenText.Dump());
			Act("ChampionshipCustomEnterBoxUI", "OnClickJoin");
			Type("inputField_Password", "1234");
			Act("ChampionshipCustomRoomPasswordInputBoxUI", "OnClickEntry");
			Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");

			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("\"Aces Only ( 2/8 )\"")), ScreenText.Dump());
			Assert.Null(Object.FindObjectOfType<ChampionshipCustomEnterBoxUI>());
			Assert.Equal(9000, Gold);
		}
	}

	[Fact]
	public void TheRoomShowsItsEntrantsLineupAndRules()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			Act("ui_Rooms0", "OnClicked");
			Act("ChampionshipCustomEnterBoxUI", "OnClickJoin");
			Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("\"Sunday Cup ( 2/4 )\"")), ScreenText.Dump());

			string room = ScreenText.Dump();
			Assert.Contains("\"Slugger\"", room);
			Assert.Contains("\"" + Singleton<UserInfo>.Inst.accountName + "\"", room);
			Assert.Contains("button_Schedule [disabled]", room);
			Assert.Equal(10000, Gold);

			Act("ChampionshipCustomRoomSceneUI", "OnClickLineup");
			Assert.NotNull(Object.FindObjectOfType<ChampionshipLineupBoxUI>());
			Assert.Contains("\"Kim Min\"", ScreenText.Dump());
			Act("ChampionshipLineupBoxUI", "OnClickClose");

			Act("ChampionshipCustomRoomSceneUI", "OnClickRule");
			Assert.Contains("Sunday Cup: ", ScreenText.Dump());

			// A room made after leaving lists its own entrants alone.
			Act("ChampionshipCustomRoomSceneUI", "OnClickRoomExit");
			Act("MessageBoxUI", "OnOk");
			Act("ChampionshipExitBoxUI", "OnClickClose");
			CreateSoloRoom();
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(ScreenText.Dump(), "text_UserName \"" + Singleton<UserInfo>.Inst.accountName + "\""));
		}
	}

	/// <summary>
	/// From the custom lobby: a preset-team room of the player's alone, "Solo Cup", entered.
	/// </summary>
	static void CreateSoloRoom()
	{
		Act("ChampionshipCustomLobbySceneUI", "OnClickCreate");
		Pick(0, 1); // Preset team
		Type("inputField_Title", "Solo Cup");
		Act("ChampionshipCustomRoomCreationBoxUI", "OnClickCreate");
		Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
		Act("MessageBoxUI", "OnOk");
		Assert.True(Frames.Until(() => ScreenText.Dump().Contains("\"Solo Cup ( 1/4 )\"")), ScreenText.Dump());
	}

	[Fact]
	public void CreatingARoomRefusesWhatItsRulesForbidAndAnEarlyStartBeginsIt()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			// A club-team room needs a club; a room needs a name, and a password needs its length.
			Act("ChampionshipCustomLobbySceneUI", "OnClickCreate");
			Type("inputField_Title", "Club Cup");
			Act("ChampionshipCustomRoomCreationBoxUI", "OnClickCreate");
			Assert.Equal("Create your club first to play with your club team.", Message());
			Act("MessageBoxUI", "OnOk");
			Pick(0, 1); // Preset team
			Type("inputField_Title", "");
			Act("ChampionshipCustomRoomCreationBoxUI", "OnClickCreate");
			Assert.Equal("Enter a room name.", Message());
			Act("MessageBoxUI", "OnOk");
			Type("inputField_Title", "Club Cup");
			Type("inputField_Password", "12");
			Act("ChampionshipCustomRoomCreationBoxUI", "OnClickCreate");
			Assert.Equal("A password has 4 digits.", Message());
			Act("MessageBoxUI", "OnOk");
			Act("ChampionshipCustomRoomCreationBoxUI", "OnClickClose");

			// The manager alone cannot start the tournament early.
			CreateSoloRoom();
			Act("ChampionshipCustomRoomSceneUI", "OnClickForceStart");
			Assert.Equal("Not enough players to start.", Message());

			// With a friend invited it begins, and the player waiting in the room reaches his match
			// (the final, after two byes).
			Act("MessageBoxUI", "OnOk");
			game.server.accounts.Find(Singleton<UserInfo>.Inst.accountID).friends.Add(1002);
			Act("ChampionshipCustomRoomSceneUI", "OnClickUserInvite");
			Act("FriendInviteBoxUI", "OnClickInvite", "0");
			Act("ChampionshipCustomRoomSceneUI", "OnClickForceStart");
			Assert.True(Frames.Until(() => 2 == Singleton<ChampionshipManager>.Inst.roomInfo.roundNo), ScreenText.Dump());
			Act("ChampionshipCustomRoomSceneUI", "OnClickMatchStart");
			Assert.True(Frames.Until(() => null != Object.FindObjectOfType<MatchStartUI>()), ScreenText.Dump());
		}
	}

	[Fact]
	public void AWrongRoomNumberOrPasswordKeepsThePlayerOut()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToCustomLobby();

			Act("ChampionshipCustomLobbySceneUI", "OnClickInputRoomNo");
			Type("inputField_RoomNumber", "9");
			Act("ChampionshipCustomDirectEntranceBoxUI", "OnClickEntry");
			Assert.Equal("This championship room cannot be entered.", Message());
			Act("MessageBoxUI", "OnOk");
			Act("ui_Rooms1", "OnClicked");
			Act("ChampionshipCustomEnterBoxUI", "OnClickJoin");
			Type("inputField_Password", "4321");
			Act("ChampionshipCustomRoomPasswordInputBoxUI", "OnClickEntry");
			Assert.Equal("Wrong password.", Message());
			Act("MessageBoxUI", "OnOk");
			Assert.Null(Object.FindObjectOfType<ChampionshipLineupSettingBoxUI>());
			Assert.Single(game.server.accounts.champRooms.First(r => r.roomID == 2).members);
			Assert.Equal(10000, Gold);
		}
	}
	[Fact]
	public void EnteringTheOfficialChampionshipShowsItsTryoutAndLineup()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Act("EMButtonUI", "OnClickMenu");
			Assert.Contains("\"Spring Open\"", ScreenText.Dump());

			Act("ChampionshipOfficialLobbyDetailUI", "OnClickJoinRoom");
			Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
			Act("MessageBoxUI", "OnOk");
			Assert.Equal(9500, Gold);
			Act("ChampionshipOfficialLobbyDetailUI", "OnClickEnterRoom");

			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("label_RoomState \"Tryout in progress\"")), ScreenText.Dump());
			string room = ScreenText.Dump();
			Assert.Contains("label_RoomName \"Spring Open\"", room);
			Assert.Contains("label_MatchStart \"Play a tryout match\"", room);
			Assert.Contains("label_Round \"Round of 4\"", room);
			Assert.Contains("label_RewardName \"Gold\"", room);
			Assert.Contains("mStrings0.txtStrings \"My rank\"", room);

			Act("ChampionshipOfficialRoomSceneUI", "OnClickLineupManage");
			Assert.NotNull(Object.FindObjectOfType<ChampionshipLineupBoxUI>());
			Assert.Contains("\"Kim Min\"", ScreenText.Dump());
		}
	}

	/// <summary>
	/// Starts the match the room entered and plays it by itself to its result screen; the score the
	/// match ended with (away, home) must be the one that screen shows.
	/// </summary>
	static int[] PlayToResult()
	{
		Assert.True(Frames.Until(() => null != Object.FindObjectOfType<MatchStartUI>()), ScreenText.Dump());
		Act("MatchStartUI", "OnMatchStart");
		Match.GameScoreboard score = null;
		for (int frame = 0; frame < 200000 && null == Object.FindObjectOfType<MatchResultSceneUI>(); frame++)
		{
			PlayerLoop.Tick(1f / 30f);
			if (null != Match.Instance.gameMgr)
				score = Match.Instance.gameMgr.gameInfo.gameScore;
		}
		Assert.True(Frames.Until(() => Singleton<ChampionshipManager>.Inst.matchMgr.gameReward.isValid), ScreenText.Dump());
		string screen = ScreenText.Dump();
		Assert.Contains($"text_AwayRuns \"{score.awayScore}\"", screen);
		Assert.Contains($"text_HomeRuns \"{score.homeScore}\"", screen);
		return new[] { score.awayScore, score.homeScore };
	}

	/// <summary>
	/// "Sunday Cup" is due to start: with the player and Slugger in its four places, the first
	/// round gives both a bye and they meet in the final.
	/// </summary>
	static GameServer.ChampRoom ToTheFinal(Game game)
	{
		GameServer.ChampRoom room = game.server.accounts.champRooms.First(r => r.roomID == 1);
		room.startDate = System.DateTime.Now.ToOADate();
		ToCustomLobby();
		Act("ui_Rooms0", "OnClicked");
		Act("ChampionshipCustomEnterBoxUI", "OnClickJoin");
		Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
		Assert.True(Frames.Until(() => Singleton<ChampionshipManager>.Inst.roomInfo.roundNo == 2), ScreenText.Dump());
		return room;
	}

	[Fact]
	public void TheTournamentsFinalIsPlayedToItsResult()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			game.server.accounts.champRooms.First(r => r.roomID == 1).costOption = 2; // 1,000 gold to enter
			GameServer.ChampRoom room = ToTheFinal(game);
			// The bracket names both finalists, and the schedule's round of 4 shows the player's bye.
			string name = Singleton<UserInfo>.Inst.accountName;
			Assert.Contains("text_UserName \"Slugger\"", ScreenText.Dump());
			Assert.Contains("text_UserName \"" + name + "\"", ScreenText.Dump());
			Assert.Contains("text_GameName \"Final\"", ScreenText.Dump());
			Assert.Contains("text_GameNo \"Game 1\"", ScreenText.Dump());
			Act("ChampionshipCustomRoomSceneUI", "OnClickSchedule");
			Assert.Contains("text_TopNames0 \"" + name + "\"", ScreenText.Dump());
			Act("ChampionshipCustomScheduleBoxUI", "OnClickClose");

			Act("ChampionshipCustomRoomSceneUI", "OnClickMatchStart");
			int[] score = PlayToResult();
			// A drawn final opens the championship result popup instead of the round message.
			if (score[0] == score[1])
			{
				Act("MatchResultChampUI", "OnClickOK");
			}
			else
			{
				Assert.True(Frames.Until(() => null != Message()), ScreenText.Dump());
				Assert.Contains("the Final", Message());
				Act("MessageBoxUI", "OnOk");
			}

			// The player, seed 2, played the final at home.
			GameServer.ChampMatch final = room.matches.Single(m => m.round == 2);
			Assert.Equal(new[] { 1, 2 }, new[] { final.topSeed, final.botSeed });
			Assert.Equal(score, new int[] { final.topScore, final.botScore });
			Assert.True(Frames.Until(() => 5 == room.state));
			Act("MatchResultSceneUI", "OnClickNext");
			Act("MatchResultSceneUI", "OnClickNext");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("Your rank: " + (2 == final.winSeed ? "Champion" : "Runner-up"))), ScreenText.Dump());

			// The end box and the mail pay the shares of the prize the room shows: 50 % to the winner, 30 % to the second.
			Act("ChampionshipCustomRoomSceneUI", "OnClickMatchStart");
			string screen = ScreenText.Dump();
			Assert.Contains("label_RewardValue \"2,000\"", screen);
			Assert.Contains("txtName \"x1,000\"", screen);
			Assert.Contains("txtName \"x600\"", screen);
			Assert.Equal(2 == final.winSeed ? 1000 : 600, game.server.accounts.Find(Singleton<UserInfo>.Inst.accountID).mails.Last().count);

			// A room whose tournament is over is no longer listed.
			Act("MainTopUI", "OnClickHome");
			Act("MainTopUI", "OnClickBack");
			ToCustomLobby();
			Assert.DoesNotContain("\"Sunday Cup\"", ScreenText.Dump());

			// A tryout match after it has no round match, and shows no round message of that final.
			Act("MainTopUI", "OnClickHome");
			ToTheTryout();
			Act("ChampionshipOfficialRoomDetailUI", "OnClickMatchStart");
			PlayToResult();
			Frames.Run(1f);
			Assert.Null(Singleton<ChampionshipManager>.Inst.currMatch);
			Assert.Null(Message());
		}
	}

	[Fact]
	public void AMatchLeftBeforeItsEndReturnsToTheRoomAndGoesOnFromThere()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			GameServer.ChampRoom room = ToTheFinal(game);
			long exp = Singleton<UserInfo>.Inst.account.accountExp;
			Act("ChampionshipCustomRoomSceneUI", "OnClickMatchStart");
			Assert.True(Frames.Until(() => null != Object.FindObjectOfType<MatchStartUI>()), ScreenText.Dump());
			Act("MatchStartUI", "OnMatchStart");
			Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));
			Frames.Run(2f);

			Act("ActionMenuUI", "OnClickExit");
			Assert.True(Frames.Until(() => null != Object.FindObjectOfType<ChampionshipCustomRoomSceneUI>()), ScreenText.Dump());
			Assert.Equal(1, room.matches.Single(m => m.round == 2).state);
			Assert.Equal(exp, Singleton<UserInfo>.Inst.account.accountExp);

			// The match still playing is taken up again from its start; its reports are made those of a
			// draw whose only home run the player, at home, hit: the tie-break box names his team, and
			// the final goes to him.
			Act("ChampionshipCustomRoomSceneUI", "OnClickMatchStart");
			Act("MessageBoxUI", "OnOk");
			Assert.True(Frames.Until(() => null != Object.FindObjectOfType<MatchStartUI>()), ScreenText.Dump());
			lock (game.server.stateLock)
				game.server.netMatches.Values.Single().writeResult = (w, m) =>
				{
					m.inningRuns.Keys.ToList().ForEach(k => m.inningRuns[k] = 0);
					m.situations.RemoveAll(x => x[3] == (int)Match.GameSituationType.HR);
					m.situations.Add(new[] { m.teams[1].lineup[0].tid, 9, 1, (int)Match.GameSituationType.HR, 0, 0, 0, 0 });
					GameServer.Handlers.WriteGameResult(w, m);
				};
			Act("MatchStartUI", "OnMatchStart");
			for (int frame = 0; frame < 200000 && null == Object.FindObjectOfType<MatchResultChampUI>(); frame++)
				PlayerLoop.Tick(1f / 30f);
			Assert.Contains("txtTitle \"Tie-break\"", ScreenText.Dump());
			Assert.Contains($"text_Result \"Drawn match, tie-break winner: {Singleton<UserInfo>.Inst.accountName} / Home runs 0 : 1, you lead\"", ScreenText.Dump());
			Act("MatchResultChampUI", "OnClickOK");
			Assert.True(Frames.Until(() => 5 == room.state));
			Act("MatchResultSceneUI", "OnClickNext");
			Act("MatchResultSceneUI", "OnClickNext");
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("Your rank: Champion")), ScreenText.Dump());
		}
	}

	/// <summary>
	/// From the main menu: "Spring Open" entered, its room in its tryout.
	/// </summary>
	static void ToTheTryout()
	{
		Act("EMButtonUI", "OnClickMenu");
		Act("ChampionshipOfficialLobbyDetailUI", "OnClickJoinRoom");
		Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
		Act("MessageBoxUI", "OnOk");
		Act("ChampionshipOfficialLobbyDetailUI", "OnClickEnterRoom");
		Assert.True(Frames.Until(() => ScreenText.Dump().Contains("label_RoomState \"Tryout in progress\"")), ScreenText.Dump());
	}

	[Fact]
	public void TheOfficialTournamentBeginsWithThePlayersMatchOnItsBracket()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			// Slugger and Ace finish the tryout ahead of the player: seeds 1 (a bye) and 2, the player's opponent.
			GameServer.Official official = game.server.accounts.officials[0];
			foreach (GameServer.ChampRoom room in game.server.accounts.champRooms)
			{
				GameServer.ChampMember m = room.members[0];
				official.members.Add(new GameServer.ChampMember { accountID = m.accountID, teamTID = m.teamTID, lineup = m.lineup, joinDate = m.joinDate, points = 8 - 3 * room.roomID });
			}
			Act("EMButtonUI", "OnClickMenu");
			Act("ChampionshipOfficialLobbyDetailUI", "OnClickJoinRoom");
			Act("ChampionshipLineupSettingBoxUI", "OnClickRAction");
			Act("MessageBoxUI", "OnOk");
			// The tryout ends, and the tournament begins, while the player is in its room.
			official.times[1] = official.times[2] = System.DateTime.Now.AddSeconds(3).ToOADate();
			Act("ChampionshipOfficialLobbyDetailUI", "OnClickEnterRoom");
			Assert.Contains("label_MatchStart \"Tryout closing\"", ScreenText.Dump());

			// The player's semi-final is open: no bye is told, and the bracket's two pages show both semi-finals.
			Assert.True(Frames.Until(() => ScreenText.Dump().Contains("label_MatchStart \"Play the Round of 4\""), 600f), ScreenText.Dump());
			Assert.Null(Message());
			string first = ScreenText.Dump();
			Assert.Contains("text_UserName \"Slugger\"", first);
			Assert.Contains("text_Tryout \"Tryout #1\"", first);
			Assert.Contains("text_GameName \"Semi-final\"", first);
			Assert.Contains("labe_Tab1 \"Last rounds (1/2)\"", first);
			Act("ChampionshipOfficialRoomFinalUI", "OnClickPage2", "true");
			string second = ScreenText.Dump();
			Assert.Contains("text_UserName \"" + Singleton<UserInfo>.Inst.accountName + "\"", second);
			Assert.Contains("text_GameNo \"Game 2\"", second);
			Assert.DoesNotContain("Walkover", second);
		}
	}

	[Fact]
	public void AnOfficialFinalDecidedAtItsRoundsEndShowsInTheLobbyAndItsRoomAsksOnce()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			// Slugger, first of the tryout, and the player go through byes to the final.
			GameServer.Official official = game.server.accounts.officials[0];
			GameServer.ChampMember slugger = game.server.accounts.champRooms[0].members[0];
			official.members.Add(new GameServer.ChampMember { accountID = slugger.accountID, teamTID = slugger.teamTID, lineup = slugger.lineup, joinDate = slugger.joinDate, points = 5 });
			ToTheTryout();
			official.times[1] = official.times[2] = System.DateTime.Now.ToOADate();
			Act("MainTopUI", "OnClickBack");
			Assert.Contains("label_RoomState \"Final: open\"", ScreenText.Dump());

			// The final's time runs out unplayed: the room, in its reward stage to the official's end,
			// keeps the time its one answer gave.
			official.room.startDate = System.DateTime.Now.ToOADate();
			official.times[3] = System.DateTime.Now.AddSeconds(1).ToOADate();
			Act("ChampionshipOfficialLobbyDetailUI", "OnClickEnterRoom");
			Assert.Contains("label_RoomState \"Closed: rewards to collect\"", ScreenText.Dump());
			System.DateTime expire = Singleton<ChampionshipManager>.Inst.roomInfo.remainTimer.expireTime;
			Frames.Run(2f);
			Assert.Equal(expire, Singleton<ChampionshipManager>.Inst.roomInfo.remainTimer.expireTime);

			// At the official's end the room says so once and goes back; the lobby lists it no more.
			Assert.True(Frames.Until(() => !string.IsNullOrEmpty(Message()), 600f));
			Assert.Equal("This championship has ended.", Message());
			Act("MessageBoxUI", "OnOk");
			Assert.Null(Message());
			Act("EMButtonUI", "OnClickMenu");
			Assert.Contains("ChampionshipOfficialLobby", ScreenText.Dump());
			Assert.DoesNotContain(official.name, ScreenText.Dump());
		}
	}

	[Fact]
	public void ATryoutMatchIsPlayedToItsResultAndRecord()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			ToTheTryout();

			// No other entrant yet: the tryout pairs the player, away, with Slugger's championship team.
			Act("ChampionshipOfficialRoomDetailUI", "OnClickMatchStart");
			int[] score = PlayToResult();

			Championship.User me = Singleton<ChampionshipManager>.Inst.userInfo;
			Assert.True(Frames.Until(() => 1 == me.winCount + me.drawCount + me.loseCount));
			int outcome = score[0] > score[1] ? 0 : score[0] < score[1] ? 1 : 2;
			Assert.Equal(new[] { 0 == outcome ? 1 : 0, 2 == outcome ? 1 : 0, 1 == outcome ? 1 : 0 }, new[] { me.winCount, me.drawCount, me.loseCount });
			Assert.Equal(0 == outcome ? 3 : 2 == outcome ? 1 : 0, me.tryoutPoint);
			Assert.Equal(me.tryoutPoint, Singleton<ChampionshipManager>.Inst.matchMgr.gameReward.GetReward(Match.GameReward.Type.ChampPreliminaryPoint_Add));

			// Back in the room, the player's rank list holds him, first of the entrants.
			Act("MatchResultSceneUI", "OnClickNext");
			Act("MatchResultSceneUI", "OnClickNext");
			Act("ChampionshipOfficialRoomTryoutUI", "OnValueChangeMy", "true");
			Assert.Contains("label_Ranking \"1\"", ScreenText.Dump());
			Assert.Contains($"label_Point \"{me.tryoutPoint} pts\"", ScreenText.Dump());
			Assert.Equal(1, Singleton<ChampionshipManager>.Inst.userInfo.tryoutRank);
		}
	}

	[Fact]
	public void TheMailBoxClosesAfterTheTeamSetupBox()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			// The official lobby's Team setup box, of preset teams, closed as it opened.
			Act("EMButtonUI", "OnClickMenu");
			Act("ChampionshipOfficialLobbyDetailUI", "OnClickJoinRoom");
			Act("ChampionshipLineupSettingBoxUI", "OnClickClose");
			Game.Tap("btnHome");
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);

			Game.Tap("btnMail");
			Frames.Run(1f);
			Act("MailBoxUI", "OnReceiveAll");
			Act("MailInvenBoxUI", "OnClickClose");
			Assert.Null(Object.FindObjectOfType<MailInvenBoxUI>());
		}
	}
}
