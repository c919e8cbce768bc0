/*
 * Static helpers for the quick-match screens, which read shared state through
 * DataCenter.Inst.quickMatchMgr. OnGameStart is the main path. It reuses the match info's data
 * manager and fills a DataLoader from the set info, the play-rule table and the match info. It
 * then builds both teams through MakeMatchTeamInfo with one shared random pitch count and copies
 * names and uniforms into each team entry. Last, it applies the game loader and the data loader
 * and loads the game-play scene. The other methods create or rewire shared sub-panels, open lineup
 * and starting-pitcher pickers that write back into the manager's Team objects, and map enums to
 * sub-scene types, labels and text.
 */
using System;
using UnityEngine;
using Lorrotix.UI;

using QuickMatch;

namespace QuickMatch
{

	public static class Utility
	{
		/// <summary>
		/// Reads through to DataCenter.Inst on every access, so callers get whatever manager is
		/// held there at the moment of the call.
		/// </summary>
		public static DataCenter.QuickMatchManagerX				quickMatchMgr
		{
			get
			{
				return DataCenter.Inst.quickMatchMgr;
			}
		}

		//-----------------------------------------------------------------------------------------

		public static void MakeMatchTeamInfo(Match.DataManager dataMgr, Team team, int accountID, int pitchCount, bool isPlay)
		{
			// Only the main roster players are passed, along with the team's field type, table
			// IDs, starter and name; OnGameStart passes isPlay as true for the user's own team and
			// false for the opponent.
			TeamFactory.BuildQuickMatchTeam
			(
				dataMgr
			,	team.roster.GetMainRosterPlayers()
			,	accountID
			,	team.fieldType
			,	team.teamTID
			,	team.emblemTID
			,	team.uniformTID
			,	team.starter
			,	pitchCount
			,	team.name
			,	isPlay
			);
		}

		//-----------------------------------------------------------------------------------------

		public static void OnGameStart(Match.GameSubMode subMode, Match.PlayModuleType moduleType)
		{
			Debug.LogWarning("=========== OnStartMatch ===========");
			
			// The match data manager belongs to the quick-match info and is reused between
			// matches. Destroy runs on it before the game mode, sub mode and module type are set
			// again, so keep this order or the new settings would be followed by Destroy.
			Match.DataManager dataMgr = quickMatchMgr.matchInfo.matchDataMgr;
			dataMgr.Destroy();
			dataMgr.ApplyGameMode(Match.GameMode.QuickMatch, subMode);
			dataMgr.SetModuleType(moduleType);
			
			Match.DataLoader dataLoder	= new Match.DataLoader();
			Match.GameLoader gameLoader	= new Match.GameLoader();
			
			// Play-setting row for the chosen rule. When it is missing, the loader keeps its own
			// start and end innings and the pitch count stays 0.
			PlayTypeSettingData playSetData = PlayTypeSettingTBL.GetData(quickMatchMgr.matchInfo.playRuleType);
			{
				dataLoder.gameNo		= dataMgr.setInfo.gameNo;
				dataLoder.gameRule		= dataMgr.setInfo.gameRule;
				dataLoder.gameLevel		= dataMgr.setInfo.gameLevel;
				if(null != playSetData)
				{
					dataLoder.startInning	= playSetData.startInning;
					dataLoder.endInning		= playSetData.endInning;
				}
				
				dataLoder.playStyle		= dataMgr.setInfo.playStyle;
				dataLoder.passInning	= dataMgr.setInfo.passInning;
				
				// The stadium comes from prevStadiumID in the match info, not from the set info.
				dataLoder.stadiumTID	= quickMatchMgr.matchInfo.prevStadiumID;
				dataLoder.weatherTID	= quickMatchMgr.matchInfo.weatherTID;
				dataLoder.timeTID		= quickMatchMgr.matchInfo.timeTID;
				dataLoder.isWithDH		= dataMgr.setInfo.isWithDH;
				// Tie-breaking is derived from the rule type rather than read from the set info.
				dataLoder.isTieBreaking	= (quickMatchMgr.matchInfo.playRuleType == PlayRuleType.TieBreaking);
			}
			
			int pitchCnt = 0;
			if(null != playSetData)
			{
				// Unity's integer Random.Range excludes the upper bound, hence the +1: with a
				// minimum of 80 and a maximum of 100, the result is any value from 80 to 100
				// inclusive.
				pitchCnt = UnityEngine.Random.Range(playSetData.minPitchCount, playSetData.maxPitchCount + 1);
			}
			
			// Both teams get the same pitch count. The user's team is built with the logged-in
			// account ID and isPlay true, and the opponent with account ID 1 and isPlay false.
			MakeMatchTeamInfo(dataMgr, quickMatchMgr.myTeam, Singleton<UserInfo>.Inst.accountID, pitchCnt, true);
			MakeMatchTeamInfo(dataMgr, quickMatchMgr.opTeam, 1, pitchCnt, false);
			
			// Walks the two FieldType values cast from 0 and 1 and matches each to the user's or
			// the opponent's team by fieldType. A missing uniform row returns from OnGameStart at
			// once, before anything is applied or the scene loads.
			for(int i = 0; i < 2; i++)
			{
				FieldType		fieldType	= (FieldType)i;
				Match.TeamInfo	teamInfo	= dataMgr.teamMgr.GetTeam(fieldType);
				
				UniformListData uniformData;
				if(quickMatchMgr.myTeam.fieldType == fieldType)
				{
					uniformData						= UniformListTBL.GetData(quickMatchMgr.myTeam.uniformTID);
					if(null == uniformData)
					{
						return;
					}
					// The user's entry takes the account name instead of team.name.
					teamInfo.teamName				= Singleton<UserInfo>.Inst.accountName;
					teamInfo.teamUniformTID			= quickMatchMgr.myTeam.uniformTID;
					teamInfo.awayUniformTID			= uniformData.awayTID;
					teamInfo.homeUniformTID			= uniformData.homeTID;
				}
				else
				{
					uniformData						= UniformListTBL.GetData(quickMatchMgr.opTeam.uniformTID);
					if(null == uniformData)
					{
						return;
					}
					teamInfo.teamName				= quickMatchMgr.opTeam.name;
					teamInfo.teamUniformTID			= quickMatchMgr.opTeam.uniformTID;
					teamInfo.awayUniformTID			= uniformData.awayTID;
					teamInfo.homeUniformTID			= uniformData.homeTID;
				}
				
				// Home fills the loader's homeTeamData, and every other field type fills
				// awayTeamData.
				Match.xTeamLoadData teamLoadData	= (fieldType == FieldType.Home) ? dataLoder.homeTeamData : dataLoder.awayTeamData;
				dataLoder.MakeTeamLoadData(ref teamInfo, ref teamLoadData, fieldType);
			}
			
			// Both sides of the game loader get the same pitch count that was passed to the team
			// builder.
			gameLoader.awayTeamInfo.pitchCount		= pitchCnt;
			gameLoader.homeTeamInfo.pitchCount		= pitchCnt;
			
			// The game loader is applied before the data loader writes its match data into the
			// manager.
			dataMgr.ApplyGameLoader (gameLoader);
			dataLoder.ApplyMatchData(dataMgr);
			
			// Every module type clears isRematch and loads the scene, but only network play moves
			// the quick-match status to Play.
			quickMatchMgr.matchInfo.isRematch		= false;
			if(Match.PlayModuleType.NetPlay == moduleType)
			{
				Singleton<QuickMatchManager>.Inst.SetStatus(QuickMatchScene.Status.Play);
			}
			
			GameData.OnMatchMode(Match.GameMode.QuickMatch, subMode);
			MainTopUI.Hide();
			GameLoadingPageUI.Open();
			AppScene.Load(SceneType.GamePlayScene, false);
		}

		//-----------------------------------------------------------------------------------------

		public static void OnCancelFriend()
		{
			// Answers only when an alarm box exists and is showing an invitation; otherwise
			// nothing is sent.
			if(null != AlarmBoxUI.instance && true == AlarmBoxUI.instance.isInviting)
			{
				Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(0, 0);	// 캔슬
			}
		}

		//-----------------------------------------------------------------------------------------

		public static bool IsFloat_Statistic(int index)
		{
			// Any index that does not cast to one of the four Most_ types below, including
			// out-of-range values, is reported as a float statistic.
			StatisticType type = (StatisticType)index;
            switch (type)
            {
                case StatisticType.Most_Pick:
			    case StatisticType.Most_Hit:
                case StatisticType.Most_Homerun:
				case StatisticType.Most_K:
                {
                    return false;
                }
                default:
                {
					return true;
                }
			}
		}

		/// <summary>
		/// True when the current scene, and for MyClubScene also its current sub scene, appears in
		/// the packed table below.
		/// </summary>
		public static bool IsCurrentSceneUnableInvite()
		{
			MyClubScene myScene		= AppScene.scene as MyClubScene;
			
			// Outside MyClubScene the tab stays 0, so entries for other scenes match on the scene
			// type alone.
			int subScene			= 0;
			switch(AppScene.sceneType)
			{
				case SceneType.MyClubScene:	subScene = (int)myScene.sceneMgr.currentScene;	break;
				default:																	break;
			}
			
			// Each entry packs a scene type in its low byte and a tab in its high byte. For
			// example, 0x0A03 would give scene type 3 and tab 10.
			int[] tabIndex = new int[] {0x0002, 0x000C, 0x1506, 0x1806, 0x1406, 0x1306};
			for(int i = 0; i < tabIndex.Length; i++)
			{
				int sceneType	= tabIndex[i] & 0x00FF;
				int sceneTab	= (tabIndex[i] & 0xFF00) >> 8;
				
				if((int)AppScene.sceneType == sceneType && subScene == sceneTab)
				{
					return true;
				}
			}
			
			return false;
		}

		//-----------------------------------------------------------------------------------------
		
		public static QuickMatchSubSceneX.Type ConvertSubScene(Mode playMode)
		{
			// Mode values without a matching sub-scene type fall through to None.
			switch(playMode)
			{
				case Mode.vsCom:		return QuickMatchSubSceneX.Type.vsCom;
				case Mode.vsUser:	return QuickMatchSubSceneX.Type.vsUser;
				case Mode.vsFriend:	return QuickMatchSubSceneX.Type.vsFriend;
			}
			
			return QuickMatchSubSceneX.Type.None;
		}

		//-----------------------------------------------------------------------------------------
		
		public static void LoadCommonTeamUI(ref QuickMatchCommonTeamUI ui, GameObject goRoot, Action<int> onSelTeam, Action<int, bool> onClickLineup, Action onClickChangePitcher)
		{
			// The ref parameter lets the caller keep the panel. It is created from its resource
			// only on the first call, while the callbacks, Init, position reset and sibling move
			// run on every call.
			if(null == ui)
			{
				// If MakeUI returns null, ui stays null and the setup below is skipped.
				ui = UIBase.MakeUI<QuickMatchCommonTeamUI>(goRoot, new UIResc(12021), true, false);
			}
			if(null != ui)
			{
				ui.onSelectedTeam	= onSelTeam;
				ui.onClickLineup	= onClickLineup;
				ui.onClickChangePitcher = onClickChangePitcher;
				ui.Init();
				ui.rectTransform.localPosition = Vector3.zero;
				ui.transform.SetAsFirstSibling();
			}
		}

		/// <summary>
		/// Same create-once pattern as LoadCommonTeamUI, without callbacks or a position reset.
		/// </summary>
		public static void LoadCommonCompareUI(ref QuickMatchCommonCompareUI ui, GameObject goRoot)
		{
			if(null == ui)
			{
				ui = UIBase.MakeUI<QuickMatchCommonCompareUI>(goRoot, new UIResc(12023), true, false);
			}
			if(null != ui)
			{
				ui.Init();
				ui.transform.SetAsFirstSibling();
			}
		}

		/// <summary>
		/// Same create-once pattern, wiring the three sub-tab callbacks before Init.
		/// </summary>
		public static void LoadSubTabUI(ref QuickMatchSubTabUI ui, GameObject goRoot, Action onClickMatchRecord, Action onClickStatistic, Action onClickUniform)
		{
			if (null == ui)
			{
				ui = UIBase.MakeUI<QuickMatchSubTabUI>(goRoot, new UIResc(12027), true, false);
			}
			if (null != ui)
			{
				ui.onClickMatchRecord	= onClickMatchRecord;
				ui.onClickStatistic		= onClickStatistic;
				ui.onClickUniform		= onClickUniform;
				ui.Init();
				ui.rectTransform.localPosition = Vector3.zero;
				ui.transform.SetAsFirstSibling();
			}
		}

		//-----------------------------------------------------------------------------------------

		public static void OnOpenLineupBox(Team team, LineupUI.OnChangePlayer onSwapPlayer, LineupUI.OnChangePlayer onSwapPosition)
		{
			// LineupBoxUI.setInfo is shared static state, so Reset clears whatever a previous
			// opening left before the fields are set.
			LineupBoxUI.SetInfo info		= LineupBoxUI.setInfo;
			info.Reset();
			info.activePage					= LineupBoxUI.Page.Management;
			info.teamTID					= team.teamTID;
			info.teamRoster					= team.roster;
			// A team that is not the user's opens in manage view, and the user's own team does
			// not.
			info.isManageView				= !team.isMyTeam;
			info.isUserTeam					= team.isMyTeam;
			info.isSecondView				= false;
			info.isManageStorageTab			= false;
			info.isManageInvenTab			= false;
			info.isSeconds					= false;
			info.isDetailBoxTab				= false;
			info.isMyPlayer					= false;
			info.starterPitcher				= team.starter;
			info.onSwapPlayer				= onSwapPlayer;
			info.onSwapPosition				= onSwapPosition;
			
			LineupBoxUI ui = LineupBoxUI.Open(info);
		}

		public static void OnPitcherChange(bool isHome, Action onSelect)
		{
			// Picks the Team object held by the manager by side, so the callback below edits that
			// object in place.
			Team team = (true == isHome) ? quickMatchMgr.homeTeam : quickMatchMgr.awayTeam;
			
			LineupUI.SetInfo setInfo		= new LineupUI.SetInfo();
			setInfo.teamRoster				= team.roster;
			setInfo.isViewMode				= false;
			setInfo.teamTID					= team.teamTID;
			setInfo.isDetailBoxTab			= false;
			setInfo.starterPitcher			= team.starter;
			
			QuickMatchSelectSPUI.Open(setInfo, (pBase) =>
			{
				// The chosen player's slot index becomes the team's starter; onSelect runs
				// afterwards and may be null.
				team.starter				= pBase.slotIndex;
				if(null != onSelect) { onSelect(); }
			});
		}

		public static void SetFieldUIs(UILabel label, UISprite sprite, FieldType type)
		{
			// Field types other than Away and Home leave both widgets untouched.
			if(null == label || null == sprite) { return; }
			
			switch(type)
			{
				case FieldType.Away:
				{
					UIUtil.SetText	(label,					920003);
					ColorUnitUtility.SetColorUnit(label,	ColorUnit.State.Custom0);
					ColorUnitUtility.SetColorUnit(sprite,	ColorUnit.State.Custom0);
					break;
				}
				case FieldType.Home:
				{
					UIUtil.SetText	(label,					920005);
					ColorUnitUtility.SetColorUnit(label,	ColorUnit.State.Custom1);
					ColorUnitUtility.SetColorUnit(sprite,	ColorUnit.State.Custom1);
					break;
				}
			}
		}

		public static string GetInninName(PlayRuleType type)
		{
			switch(type)
			{
				case PlayRuleType.Inning1:		return Manage.Utility.GetString	(920039);
				case PlayRuleType.Inning4:		return Manage.Utility.GetString	(920040);
				case PlayRuleType.Inning9:		return Manage.Utility.GetString	(920041);
				case PlayRuleType.TieBreaking:	return Manage.Utility.GetString	(920042);
			}
			
			// Rule types without a case give an empty string.
			return string.Empty;
		}
	}
}
