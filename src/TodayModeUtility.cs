/*
 * Shared helpers for the Today mode. One set fills labels and images from table data: result
 * badges, match time, team names, emblems, starting pitcher and status texts. The other set builds
 * a match. CreateDataManager builds both teams, CreateDataLoader sets rules, stadium and per-side
 * team load data, and CreateGameLoader picks a pitch count. OnStartGame then hands everything to
 * GameData and loads the gameplay scene, while OnStartSimulation plays the whole match at once and
 * stores the data manager in the today manager's live info.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Lorrotix.UI;

public class TodayModeUtility
{
	/// <summary>
	/// Identifies one side of a match. The account, name, team and emblem are fixed at
	/// construction; fieldType and starter stay writable so CreateDataManager can set them on its
	/// own copy of the struct.
	/// </summary>
	public struct BaseUserTeamProperty
	{
		public readonly int accountID;
		public readonly string accountName;
		public readonly int teamTID;
		public readonly int emblemTID;
		public FieldType fieldType;
		public int starter;

		/// <summary>
		/// Defaults to the Away side with starter 1. CreateDataManager overwrites both values
		/// anyway.
		/// </summary>
		public BaseUserTeamProperty(int accountID, string accountName, int teamTID, int emblemTID)
			: this(accountID, accountName, teamTID, emblemTID, FieldType.Away, 1)
		{ }

		public BaseUserTeamProperty(int accountID, string accountName, int teamTID, int emblemTID, FieldType fieldType, int starter)
		{
			this.accountID = accountID;
			this.accountName = accountName;
			this.teamTID = teamTID;
			this.emblemTID = emblemTID;
			this.fieldType = fieldType;
			this.starter = starter;
		}
	}

	/// <summary>
	/// Win, Draw and Lose each choose a sprite. Any other value leaves the name empty and hides the
	/// image, as does a failed atlas load.
	/// </summary>
	public static void SetWDLImage(Image img, int WDLType)
	{
		string wdlString = string.Empty;
		switch ((Today.WinDrawLose)WDLType)
		{
			case Today.WinDrawLose.Win: wdlString = "S_IMG_010"; break;
			case Today.WinDrawLose.Draw: wdlString = "S_IMG_011"; break;
			case Today.WinDrawLose.Lose: wdlString = "S_IMG_025"; break;
		}

		SpriteAtlas spriteSet_00 = AssetManager.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "QuickMatch");
		if (spriteSet_00 != null && !string.IsNullOrEmpty(wdlString))
		{
			UIUtil.SetActive(img, true);
			UIUtil.SetImage(img, spriteSet_00, wdlString, false);
		}
		else
		{
			UIUtil.SetActive(img, false);
		}
	}

	/// <summary>
	/// Shows the home team's stadium abbreviation and a zero-padded time; for example, hour 6 and
	/// minute 5 give the abbreviation followed by "06:05". If the team or stadium lookup fails, the
	/// label is left unchanged.
	/// </summary>
	public static void SetMatchTime(UILabel uiLabel, Today.MatchInfo matchInfo)
	{
		if (null == matchInfo) return;

		TeamListData data2 = TeamListTBL.GetData(matchInfo.home.teamID);
		if (null != data2)
		{
			StadiumData stadiumData = StadiumTBL.GetData(data2.teamGround);
			if (null != stadiumData)
			{
				UIUtil.SetText(uiLabel, string.Format("{0} {1}:{2}", Manage.Utility.GetString(stadiumData.abbrStringTID), matchInfo.matchTime_h.ToString("00"), matchInfo.matchTime_m.ToString("00")));
			}
		}
	}

	public static void SetTeamName(UILabel uiLabel, int teamTID)
	{
		UIUtil.SetText(uiLabel, Manage.Utility.GetTeamNameFromTeamTID(teamTID));
	}

	/// <summary>
	/// The image keeps its current sprite when the team has no resource row; the 430 variant below
	/// behaves the same way.
	/// </summary>
	public static void SetTeamEmblem64(Image img, int teamTID)
	{
		TeamResourceData data = TeamResourceTBL.GetData(teamTID);	// emblem 가져옴.
		if (null != data)
		{
			UIUtil.SetImage(img, Manage.Utility.GetAtlasTeamMark64(), data.emblem_64);
		}
	}

	public static void SetTeamEmblem430(Image img, int teamTID)
	{
		TeamResourceData data = TeamResourceTBL.GetData(teamTID);	// emblem 가져옴.
		if (null != data)
		{
			UIUtil.SetImage(img, Manage.Utility.GetAtlasTeamMark430(), data.emblem_430);
		}
	}

	public static void SetStartPitcherText(UILabel uiLabel, int playerTID)
	{
		UIUtil.SetText(uiLabel, Manage.Utility.GetStringFormat(972005, Manage.Utility.GetPlayerNameText(playerTID)));
	}

	/// <summary>
	/// Statuses without a case leave the label text unchanged.
	/// </summary>
	public static void SetTimeStatus(UILabel uiLabel, Today.LiveMatchStatus status)
	{
		switch (status)
		{
			case Today.LiveMatchStatus.Predictable: UIUtil.SetText(uiLabel, 972054); break;
			case Today.LiveMatchStatus.MatchProgress: UIUtil.SetText(uiLabel, 972055); break;
			case Today.LiveMatchStatus.Settlement: UIUtil.SetText(uiLabel, 972056); break;
			case Today.LiveMatchStatus.RestDay: UIUtil.SetText(uiLabel, 971013); break;
		}
	}

	public static void SetReaminTime(UILabel uiLabel, ExpireTimer remainTimer)
	{
		UIUtil.SetText(uiLabel, 950130, Manage.Utility.ToExpireTimerString(remainTimer));
	}

	#region Common
	/// <summary>
	/// The separate field-type and starter arguments override the ones in the team structs. The
	/// data loader takes its Away and Home teams from the data manager after both rosters are
	/// built, so it follows field types, not the my/opponent order.
	/// </summary>
	public static void OnStartGame(Match.GameSubMode gameSubMode, Match.PlayModuleType gameModuleType, PlayRuleType playRuleType, int stadiumTID
		, BaseUserTeamProperty myTeam, List<PlayerBase> myPlayers, FieldType myTeamFieldType, int myTeamStarter
		, BaseUserTeamProperty opponentTeam, List<PlayerBase> opponentPlayers, FieldType opponentFieldType, int opponentTeamStarter)
	{
		Match.DataManager matchDataMgr = CreateDataManager(gameSubMode, gameModuleType, myTeam, myPlayers, myTeamFieldType, myTeamStarter, opponentTeam, opponentPlayers, opponentFieldType, opponentTeamStarter);
		Match.DataLoader dataLoader = CreateDataLoader(playRuleType, stadiumTID, matchDataMgr.teamMgr.GetTeam(FieldType.Away), matchDataMgr.teamMgr.GetTeam(FieldType.Home));
		Match.GameLoader gameLoader = CreateGameLoader(false, playRuleType);

		OnStartGame(matchDataMgr, dataLoader, gameLoader);
	}

	/// <summary>
	/// Applies the game loader to the data manager before the match data is loaded, then registers
	/// the match under the Today game mode, swaps the UI to the loading page and loads the gameplay
	/// scene.
	/// </summary>
	static void OnStartGame(Match.DataManager matchDataMgr, Match.DataLoader xLoader, Match.GameLoader gLoader)
	{
		matchDataMgr.ApplyGameLoader(gLoader);
		if (xLoader.ApplyMatchData(matchDataMgr))
		{
		}

		GameData.OnMatchMode(matchDataMgr, Match.GameMode.Today, matchDataMgr.gameSubMode);

		MainTopUI.Hide();
		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene);
	}

	/// <summary>
	/// Always runs as Quick_AI in single-play with the nine-inning rule and stadium TID 200001. The
	/// whole match is simulated before this call returns.
	/// </summary>
	public static void OnStartSimulation(System.Action onFinish, BaseUserTeamProperty myTeam, List<PlayerBase> myPlayers, FieldType myTeamFieldType, int myTeamStarter
		, BaseUserTeamProperty opponentTeam, List<PlayerBase> opponentPlayers, FieldType opponentFieldType, int opponentTeamStarter)
	{
		Match.DataManager matchDataMgr = CreateDataManager(Match.GameSubMode.Quick_AI, Match.PlayModuleType.SinglePlay, myTeam, myPlayers, myTeamFieldType, myTeamStarter, opponentTeam, opponentPlayers, opponentFieldType, opponentTeamStarter);
		Match.DataLoader dataLoader = CreateDataLoader(PlayRuleType.Inning9, 200001, matchDataMgr.teamMgr.GetTeam(FieldType.Away), matchDataMgr.teamMgr.GetTeam(FieldType.Home));
		Match.GameLoader gameLoader = CreateGameLoader(false, PlayRuleType.Inning9);

		OnStartSimulation(onFinish, matchDataMgr, dataLoader, gameLoader);
    }

	/// <summary>
	/// Steps run in this order: apply loaders, initialize and load the Match instance, apply the
	/// game if there is a game loader, and play the simulator. The data manager is then handed to
	/// the live today info before the Match instance is destroyed, and onFinish runs last, if it
	/// was given.
	/// </summary>
	static void OnStartSimulation(System.Action onFinish, Match.DataManager matchDataMgr, Match.DataLoader xLoader, Match.GameLoader gLoader)
	{
		matchDataMgr.ApplyGameLoader(gLoader);
		if (xLoader.ApplyMatchData(matchDataMgr))
		{
		}

		Match.Instance.Initialize(matchDataMgr, null, true);
		Match.Instance.Loading();
		if (matchDataMgr.gameLoader != null)
		{
			matchDataMgr.gameLoader.ApplyMatchGame(Match.Instance.gameMgr, true);
		}

		Match.Instance.matchSimulator.Play();

		//LiveMatchInfo
		DataCenter.Inst.todayMgr.live.matchDataMgr = matchDataMgr;

		Match.Instance.Destroy();

		if (null != onFinish)
		{
			onFinish();
		}
	}
	#endregion

	#region Save Match Data
	/// <summary>
	/// The manager is created in QuickMatch mode, reset with Destroy, and then switched to the
	/// Today mode with the requested sub-mode. The team structs here are copies, so the caller's
	/// values are not changed.
	/// </summary>
	static Match.DataManager CreateDataManager(Match.GameSubMode gameSubMode, Match.PlayModuleType gameModuleType
		, BaseUserTeamProperty myTeam, List<PlayerBase> myPlayers, FieldType myTeamFieldType, int myTeamStarter
		, BaseUserTeamProperty opponentTeam, List<PlayerBase> opponentPlayers, FieldType opponentFieldType, int opponentTeamStarter)
	{
		Match.DataManager matchDataMgr = new Match.DataManager(Match.GameMode.QuickMatch);
		matchDataMgr.Destroy();
		matchDataMgr.ApplyGameMode(Match.GameMode.Today, gameSubMode);
		matchDataMgr.SetModuleType(gameModuleType);

		myTeam.fieldType = myTeamFieldType;
		// The starter argument is a player TID that gets turned into a pitcher index. For example,
		// TID 1005 matching a player with pitcherIndex 2 gives 2, and no match gives 0.
		myTeam.starter = GetStartPitcherIndex(ref myPlayers, myTeamStarter);
		opponentTeam.fieldType = opponentFieldType;
		opponentTeam.starter = GetStartPitcherIndex(ref opponentPlayers, opponentTeamStarter);

		SetupMatchTeamRoster(ref matchDataMgr, ref myTeam, ref myPlayers, ref opponentTeam, ref opponentPlayers);

		return matchDataMgr;
	}

	/// <summary>
	/// The user team is built with its resolved starter and a final flag of true. The opponent is
	/// always built with starter 0 and a final flag of false.
	/// </summary>
	static void SetupMatchTeamRoster(ref Match.DataManager matchDataMgr, ref BaseUserTeamProperty myTeam, ref List<PlayerBase> myPlayers, ref BaseUserTeamProperty opponentTeam, ref List<PlayerBase> opponentPlayers)
	{
		TeamFactory.BuildChallengeMatchTeam(matchDataMgr, myPlayers, myTeam.accountID, myTeam.fieldType, myTeam.teamTID, myTeam.emblemTID, myTeam.accountName, myTeam.starter, true);
		TeamFactory.BuildChallengeMatchTeam(matchDataMgr, opponentPlayers, opponentTeam.accountID, opponentTeam.fieldType, opponentTeam.teamTID, opponentTeam.emblemTID, opponentTeam.accountName, 0/*cpu*/, false);
	}

	/// <summary>
	/// Fails on a null info, an unknown team TID or an unknown uniform. On success it marks myTeam
	/// when userCode equals the current account ID and copies the three uniform TIDs.
	/// </summary>
	static bool SetupMatchTeamInfo(ref Match.TeamInfo teamInfo)
	{
		if (null == teamInfo)
		{
			return false;
		}

		TeamListData teamData = TeamListTBL.GetData(teamInfo.teamTID);
		if (null == teamData)
		{
			return false;
		}

		UniformListData uniformData = UniformListTBL.GetData(teamData.teamUniform);
		if (null == uniformData)
		{
			return false;
		}

		teamInfo.myTeam = (teamInfo.userCode == Singleton<UserInfo>.Inst.accountID ? true : false);
		teamInfo.teamUniformTID = uniformData.TID;
		teamInfo.awayUniformTID = uniformData.awayTID;
		teamInfo.homeUniformTID = uniformData.homeTID;
		return true;
	}

	/// <summary>
	/// Fixed settings are game 1, normal ball count, attack style, time and weather TID 1, DH on,
	/// and no tie-break. The start and end innings come from the play-type setting.
	/// </summary>
	static Match.DataLoader CreateDataLoader(PlayRuleType playRuleType, int stadiumTID, Match.TeamInfo away, Match.TeamInfo home)
	{
		Match.DataLoader dataLoader = new Match.DataLoader();
		PlayTypeSettingData playTypeData = PlayTypeSettingTBL.GetData(playRuleType);

		dataLoader.gameNo = 1;
		dataLoader.gameRule = Match.BallCountRule.Normal;
		dataLoader.startInning = playTypeData.startInning;
		dataLoader.endInning = playTypeData.endInning;
		dataLoader.playStyle = Match.PlayStyle.Attack;
		dataLoader.stadiumTID = stadiumTID;
		dataLoader.timeTID = 1;
		dataLoader.weatherTID = 1;
		dataLoader.isWithDH = true;
		dataLoader.isTieBreaking = false;

		// A side gets team load data only when its team info resolved; otherwise that side's load
		// data is left untouched.
		if (SetupMatchTeamInfo(ref away))
		{
			dataLoader.MakeTeamLoadData(ref away, ref dataLoader.awayTeamData, FieldType.Away);
		}

		if (SetupMatchTeamInfo(ref home))
		{
			dataLoader.MakeTeamLoadData(ref home, ref dataLoader.homeTeamData, FieldType.Home);
		}

		return dataLoader;
	}

	static Match.GameLoader CreateGameLoader(bool isNetMode, PlayRuleType playRuleType)
	{
		Match.GameLoader gameLoader = new Match.GameLoader();
		PlayTypeSettingData playTypeData = PlayTypeSettingTBL.GetData(playRuleType);
		// The integer Random.Range excludes its maximum, hence the +1; a range of 90 to 100 yields
		// 90 through 100 inclusive. Both teams share the one drawn value.
		int pitchCount = Random.Range(playTypeData.minPitchCount, playTypeData.maxPitchCount + 1);

		gameLoader.awayTeamInfo.pitchCount = pitchCount;
		gameLoader.homeTeamInfo.pitchCount = pitchCount;

		gameLoader.isNetMode = isNetMode;

		gameLoader.playType = Match.PlayType.Play;
		gameLoader.playTypeBegin = Match.PlayType.Play;
		return gameLoader;
	}
	#endregion

	#region Common
	/// <summary>
	/// Returns the pitcherIndex of the first player whose playerTID matches. A null list or no
	/// match returns 0.
	/// </summary>
	static int GetStartPitcherIndex(ref List<PlayerBase> players, int playerTID)
	{
		if (null != players)
		{
			foreach (var player in players)
			{
				if (playerTID == player.playerTID)
				{
					return player.pitcherIndex;
				}
			}
		}

		return 0;
	}
	#endregion
}
