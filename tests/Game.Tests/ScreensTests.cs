/*
 * Each test starts a Game, goes to the main menu, acts on screens through Step (one action, then a
 * second of frames), and compares what is shown and the account's money before and after. Nth
 * finds shown objects by component type name or object name, in screen order, for the cards and
 * counts that have no fixed path. PlayOneInning plays a one-inning match against the computer and
 * returns to quick match, so the mission tests can earn progress from a real match.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens reached from the main menu's menus and boxes: mail, shop, inventory, options,
/// lineup and player detail, missions and their guide, friends, user info and the hall of fame.
/// </summary>
public class ScreensTests
{
	// The n-th shown object, in screen order, that has a component of that type or has that name.
	static GameObject Nth(string name, int n)
	{
		// Every component under every root is visited; only objects active in the hierarchy whose
		// type name or object name matches are kept, and Distinct counts an object with several
		// components once. n is zero-based, and the result is null if fewer than n+1 objects
		// match.
		return PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<Component>())
			.Where(c => c.gameObject.activeInHierarchy && (c.GetType().Name == name || c.gameObject.name == name))
			.Select(c => c.gameObject).Distinct().Skip(n).FirstOrDefault();
	}

	static T Nth<T>(string name, int n) where T : Component
	{
		GameObject go = Nth(name, n);
		// A missing object gives null instead of a GetComponent call.
		return null == go ? null : go.GetComponent<T>();
	}

	static long Gold { get { return Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold); } }
	static long Cash { get { return Singleton<UserInfo>.Inst.GetMoney(MoneyType.Cash); } }

	// From the quick match screen: a one-inning match against the computer, which plays both
	// sides, to its result pages and back.
	static void PlayOneInning()
	{
		Game.Call("QuickMatchComCompareUI", "OnClickGameSetting");
		Game.Call("QuickMatchSettingUI", "OnClickPlayType", "1");
		Game.Call("QuickMatchSettingUI", "OnClickOk");
		Game.Call("QuickMatchComCompareUI", "OnClickStart");
		Assert.True(Frames.Until(() => "GamePlayScene" == Game.Scene));
		// Reaching the frame cap does not fail the test here; the page loop below then just tries
		// Next.
		for (int frame = 0; frame < 200000 && null == UnityEngine.Object.FindObjectOfType<MatchResultSceneUI>(); frame++)
			PlayerLoop.Tick(1f / 30f);
		// At most five result pages are stepped through, stopping once the quick match scene is
		// back.
		for (int page = 0; page < 5 && "QuickMatchSceneX" != Game.Scene; page++)
			Step(() => Game.Call("MatchResultSceneUI", "OnClickNext"));
	}

	// One action of the player, then a second of frames for its answer.
	static void Step(Action action)
	{
		action();
		Frames.Run(1f);
	}

	[Fact]
	public void MailGiftClaimedGoesToTheAccount()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Gold;

			Step(() => Game.Tap("btnMail"));
			Assert.Contains("Gold x1,000", ScreenText.Dump());
			Step(() => Game.Call("MailBoxItemUI", "OnReceive"));

			// Claiming the gift adds exactly 1,000 gold.
			Assert.Equal(gold + 1000, Gold);
			string screen = ScreenText.Dump();
			// The expected amount is formatted with the game's own money text and quoted, so only
			// a whole label matches.
			Assert.Contains("\"" + Manage.Utility.GetMoneyText(gold + 1000) + "\"", screen);
			Assert.DoesNotContain("Gold x1,000", screen);
		}
	}

	[Fact]
	public void MailDeletedLeavesTheBox()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Gold;

			Step(() => Game.Tap("btnMail"));
			// Deleting asks for confirmation, so MessageBoxUI.OnOk is needed before the mail is
			// gone; the other mail, Cash x50, stays.
			Step(() => Game.Call("MailBoxItemUI", "OnDelete"));
			Step(() => Game.Call("MessageBoxUI", "OnOk"));

			string screen = ScreenText.Dump();
			Assert.DoesNotContain("Gold x1,000", screen);
			Assert.Contains("Cash x50", screen);
			Assert.Equal(gold, Gold);
		}
	}

	[Fact]
	public void ShopBuyPaysCashForGold()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Gold, cash = Cash;

			Step(() => Game.Call("MainMenuEntryUI", "OnClickShop"));
			Assert.Contains("Gold Pack", ScreenText.Dump());
			Step(() => Game.Call("ShopMainSlotUI", "OnClickBuy"));
			Step(() => Game.Call("MessageBoxUI", "OnOk"));

			// One Gold Pack costs 10 cash and gives 10,000 gold.
			Assert.Equal(cash - 10, Cash);
			Assert.Equal(gold + 10000, Gold);
			Assert.Contains("Gold x10,000", ScreenText.Dump());
		}
	}

	[Fact]
	public void InventoryItemUsedIsCountedDown()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long tp = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP);

			Step(() => Game.Tap("btnMail"));
			Step(() => Game.Call("MailInvenBoxUI", "OnClickInvenTab"));
			Assert.Contains("TP Box", ScreenText.Dump());
			string held = Nth<Text>("text_ItemCount", 1).text;
			Step(() => Game.Call("ui_Items1", "OnClickItem"));
			Step(() => Game.Call("InvenBoxUI", "OnClickUseItem"));

			Assert.Equal(tp + 500, Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP));
			Assert.Equal("x" + (int.Parse(held.Substring(1)) - 1), Nth<Text>("text_ItemCount", 1).text);
		}
	}

	[Fact]
	public void OptionVolumeIsKept()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Tap("btnOption"));
			// A slider value of 0.5 is shown as 50.
			Step(() => ScreenText.Type("uiSound.uiBGM.slider", "0.5"));
			Step(() => Game.Call("OptionBoxUI", "OnClickClose"));
			Step(() => Game.Tap("btnOption"));

			Assert.Contains("uiSound.uiBGM.label_Value \"50\"", ScreenText.Dump());
			Assert.Contains("label_Name \"Music\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void LowerResolutionTurnedOffKeepsTheScreenSizeAtTheNextStart()
	{
		try
		{
			using (Game game = new Game())
			{
				game.ToMainMenu();
				Step(() => Game.Tap("btnOption"));
				Step(() => Game.Call("OptionBoxUI", "OnClickGraphic"));
				// The resolution item is clicked once in the first game, and the second game must
				// still show 1280 x 720.
				Step(() => Game.Call("uiGraphic.uiResolution", "OnClickItem"));
			}
			using (Game game = new Game())
			{
				game.ToMainMenu();
				Step(() => Game.Tap("btnOption"));
				Step(() => Game.Call("OptionBoxUI", "OnClickGraphic"));

				Assert.Contains("uiGraphic.label_Resolution \"1280 x 720\"", ScreenText.Dump());
			}
		}
		finally
		{
			// The setting and the screen size are put back here, so later tests start at 1280 x
			// 720 fullscreen.
			GameSetting.UpdateSetting(SettingType.GameResolution, true);
			Screen.SetResolution(1280, 720, true);
		}
	}

	[Fact]
	public void LineupSwapChangesPositions()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Step(() => Game.Call("QMButtonUI", "OnClickMenu"));
			Frames.Run(1f);

			Step(() => Game.Tap("uiHome/go_RootCommon/QuickMatchCommonTeamUI(Clone)/uiTeam.button_Lineup"));
			PlayerBase first = Nth<PlayerCard_Base>("PlayerCard_Normal", 0).playerBase;
			PlayerBase second = Nth<PlayerCard_Base>("PlayerCard_Normal", 1).playerBase;
			// The positions are copied before the swap; the same PlayerBase objects must then hold
			// each other's positions.
			PlayerPosition firstPosition = first.position, secondPosition = second.position;
			Step(() => Game.Call("LineupManageListItemUI(Clone)[0]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnClickCard"));
			Step(() => Game.Call("LineupManageListItemUI(Clone)[1]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnClickCard"));
			Assert.Contains("LineupChangeUI", ScreenText.Dump());
			Step(() => Game.Call("LineupChangeUI", "OnClickOk"));

			Assert.Equal(secondPosition, first.position);
			Assert.Equal(firstPosition, second.position);
		}
	}

	[Fact]
	public void PlayerDetailShowsTheCard()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Step(() => Game.Call("QMButtonUI", "OnClickMenu"));
			Frames.Run(1f);
			Step(() => Game.Tap("uiHome/go_RootCommon/QuickMatchCommonTeamUI(Clone)/uiTeam.button_Lineup"));
			PlayerBase player = Nth<PlayerCard_Base>("PlayerCard_Normal", 0).playerBase;

			// The box opens on the tab it was last left on, which an earlier test may have left on MyClub; the base tab is chosen.
			Step(() => Game.Call("LineupManageListItemUI(Clone)[0]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnLongPress"));
			Step(() => Game.Call("PlayerDetailRecordUI", "OnClickBaseRecord"));

			string screen = ScreenText.Dump();
			Assert.Contains("PlayerDetailBoxUI", screen);
			Assert.Contains("txtTitle \"" + player.name + "\"", screen);
			Assert.Contains("playerData.txtOverall \"" + player.overall + "\"", screen);
			Assert.Contains("\"Action highlights\"", screen);
			// The base record is formatted with ".000", so 0.3 is expected as ".300".
			Assert.Contains("mRecords1.txtRecord \"" + player.realRecord.baseRecord[1].ToString(".000") + "\"", screen);

			// The MyClub tab names its rows as the base tab does.
			Step(() => Game.Call("PlayerDetailRecordUI", "OnClickMyClubRecord"));
			// The MyClub tab's batter highlight rows must run from G at row 0 to OBP at row 4.
			Assert.Matches("uiMyClub.uiBatter.uiHighlight\n +mRecords0.txtName \"G\"\n( .*\n)*? +mRecords4.txtName \"OBP\"", ScreenText.Dump());

			// Opened for the next player from the MyClub tab, the box shows that player's base line.
			PlayerBase next = Nth<PlayerCard_Base>("PlayerCard_Normal", 1).playerBase;
			Step(() => Game.Call("LineupManageListItemUI(Clone)[1]/cardUI/goCardRoot/PlayerCard_Normal(Clone)", "OnLongPress"));
			Step(() => Game.Call("PlayerDetailRecordUI", "OnClickBaseRecord"));
			Assert.Contains("mRecords1.txtRecord \"" + next.realRecord.baseRecord[1].ToString(".000") + "\"", ScreenText.Dump());
		}
	}

	[Fact]
	public void DailyMissionsChangeTwiceFreeThenForGold()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Gold;

			Step(() => Game.Tap("btnMission"));
			Assert.Contains("Daily match", ScreenText.Dump());
			// Three changes are made, each confirmed; the first two are free and the third costs
			// 1,000 gold, which leaves 7 changes.
			for (int i = 0; i < 3; i++)
			{
				Step(() => Game.Call("DailyMissionUI", "OnClickMissionReset"));
				Step(() => Game.Call("MessageBoxUI", "OnOk"));
			}

			Assert.Contains("text_Reset \"Changes left: 7\"", ScreenText.Dump());
			Assert.Equal(gold - 1000, Gold);
		}
	}

	[Fact]
	public void GrowthMissionsShowTheSeason()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Tap("btnMission"));
			Step(() => Game.Call("MissionBoxUI", "OnClickGrowthTab"));

			string screen = ScreenText.Dump();
			Assert.Contains("Rookie Season", screen);
			Assert.Contains("Play 1 quick match", screen);
			Assert.Contains("label_ButtonDesc \"0/1\"", screen);
		}
	}

	[Fact]
	public void FriendRequestTakenMakesAFriend()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Tap("btnFriend"));
			Step(() => Game.Call("FriendBoxUI", "OnClickRequestTab"));
			Assert.Contains("0. Slugger", ScreenText.Dump());
			Step(() => Game.Call("FriendBoxUI", "OnClickAction", "0"));
			Step(() => Game.Call("FriendBoxUI", "OnClickFriendTab"));

			Assert.Contains("txtList \"0. Slugger", ScreenText.Dump());
			// The new friend must also be in FriendsManager's list, not only on the screen.
			Assert.NotNull(Singleton<FriendsManager>.Inst.friendList.Find(f => "Slugger" == f.accountName));
		}
	}

	[Fact]
	public void FriendFoundByNameIsAsked()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Tap("btnFriend"));
			Step(() => Game.Call("FriendBoxUI", "OnClickSearchTab"));
			Step(() => ScreenText.Type("input_Search", "Ace"));
			Assert.Contains("txtList \"0. Ace", ScreenText.Dump());
			Step(() => Game.Call("FriendBoxUI", "OnClickAction", "0"));
			Step(() => Game.Call("FriendBoxUI", "OnClickRequestTab"));
			Step(() => Game.Call("FriendBoxUI", "OnClickSendTab"));

			Assert.Contains("txtList \"0. Ace", ScreenText.Dump());
		}
	}

	[Fact]
	public void UserInfoShowsTheAccount()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			UserInfo user = Singleton<UserInfo>.Inst;

			Step(() => Game.Call("MainTopUI", "OnClickUserInfo"));

			string screen = ScreenText.Dump();
			Assert.Contains("label_UserName \"" + user.accountName + "\"", screen);
			Assert.Contains("text_Level \"" + user.account.accountLevel + "\"", screen);
			Assert.Contains("txtModeRecords0", screen);
		}
	}

	[Fact]
	public void UserInfoShowsTheMasteryBoards()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Call("MainTopUI", "OnClickUserInfo"));
			Step(() => Game.Call("DashBoardUI", "OnClickMastery"));

			string screen = ScreenText.Dump();
			Assert.Contains("masteryGroupUI", screen);
			// The expected name is looked up from the mastery table row of the MyClub type.
			Assert.Contains("text_Name \"" + Manage.Utility.GetString(UserMasteryListTBL.GetData(a => a.type == (int)Mastery.Type.MyClub).nameStringID) + "\"", screen);
		}
	}

	[Fact]
	public void HallOfFameShowsTheBestOfEachAchievement()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();

			Step(() => Game.Tap("btnMission"));
			Step(() => Game.Call("MissionBoxUI", "OnClickHofTab"));
			string screen = ScreenText.Dump();
			Assert.Contains("text_subTitle \"Most defensive plays\"", screen);
			Assert.Contains("text_subTitle \"Most home runs\"", screen);
			// With the Top Power filter, only the home run entry must stay.
			Step(() => ScreenText.Type("dropdown_Filter", "Top Power"));

			screen = ScreenText.Dump();
			Assert.DoesNotContain("Most defensive plays", screen);
			Assert.Contains("text_subTitle \"Most home runs\"", screen);
		}
	}

	[Fact]
	public void MissionGuideRewardsThePlayedMatch()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			// The guide must show the description of growth mission 1 that is in progress.
			Mission.GrowthBase mission = Singleton<MissionManager>.Inst.GetGrowthDoing(1);
			Assert.Contains("text_MissionDesc \"" + Mission.Utility.GetGrowthDescString(mission.mission) + "\"", ScreenText.Dump());

			Step(() => Game.Call("MissionGuideUI", "OnClickTutorialClose"));
			Step(() => Game.Call("MissionGuideUI", "OnClickMove"));
			Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()));
			Frames.Run(1f);
			PlayOneInning();
			long paid = Gold;
			Step(() => Game.Tap("btnHome"));
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);

			Step(() => Game.Call("MissionGuideUI", "OnClickReward"));

			Assert.Equal(paid + 500, Gold);
			// Once its reward is taken, the guide moves on to the next growth mission.
			Assert.Contains("Play 3 quick matches", ScreenText.Dump());
		}
	}

	[Fact]
	public void DailyMissionClearedByAMatchGivesItsReward()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Step(() => Game.Call("QMButtonUI", "OnClickMenu"));
			Assert.True(Frames.Until(() => null != UnityEngine.Object.FindObjectOfType<QuickMatchComSceneUI>()));
			Frames.Run(1f);
			PlayOneInning();
			Step(() => Game.Tap("btnHome"));
			Assert.True(Frames.Until(() => "MainMenuScene" == Game.Scene));
			Frames.Run(1f);
			long gold = Gold;

			Step(() => Game.Tap("btnMission"));
			Assert.Contains("text_Progress \"1/1\"", ScreenText.Dump());
			Step(() => Game.Call("DailyMissionUI", "OnClickReceiveAllRewards"));

			Assert.Equal(gold + 1000, Gold);
			Assert.DoesNotContain("Daily match", ScreenText.Dump());
		}
	}

	// Rules and error paths the screens rest on.

	[Fact]
	public void MailClaimAllTakesEveryGift()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			long gold = Gold, cash = Cash;

			Step(() => Game.Tap("btnMail"));
			Step(() => Game.Call("MailBoxUI", "OnReceiveAll"));

			Assert.Equal(gold + 1000, Gold);
			Assert.Equal(cash + 50, Cash);
			// After claiming all, no MailBoxItemUI is shown.
			Assert.Null(Nth("MailBoxItemUI", 0));
		}
	}

	[Fact]
	public void ShopRefusesWhatTheAccountCannotPay()
	{
		using (Game game = new Game())
		{
			game.ToMainMenu();
			Step(() => Game.Call("MainMenuEntryUI", "OnClickShop"));
			// Buys are made until less than 10 cash is left; for example, 55 cash gives 5 buys and
			// leaves 5. Each buy is followed by two OK presses.
			long buys = Cash / 10;
			for (long i = 0; i < buys; i++)
			{
				Step(() => Game.Call("ShopMainSlotUI", "OnClickBuy"));
				Step(() => Game.Call("MessageBoxUI", "OnOk"));
				Step(() => Game.Call("MessageBoxUI", "OnOk"));
			}
			long gold = Gold, cash = Cash;

			// A buy the account cannot pay must change neither cash nor gold and must show no gold
			// reward.
			Step(() => Game.Call("ShopMainSlotUI", "OnClickBuy"));
			Step(() => Game.Call("MessageBoxUI", "OnOk"));

			Assert.Equal(cash, Cash);
			Assert.Equal(gold, Gold);
			Assert.DoesNotContain("Gold x10,000", ScreenText.Dump());
		}
	}
}
