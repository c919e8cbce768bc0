/*
 * Keeps the quick match setup and the user's favorite teams. MatchInfo holds two Team objects,
 * with the user at Home and the opponent at Away at first, and a Match.DataManager whose setInfo
 * and teamMgr receive the chosen play rule, inning range, stadium, weather and time. Each setter
 * looks its TID up in a table and either falls back to another row or changes nothing when no row
 * is found. BookmarkInfo keeps a fixed-size array of favorite team TIDs, with 0 for an empty slot.
 * QuickMatchManagerX bundles these with the prepare, statistic, record, friend and main menu info,
 * forwards calls to them and derives the home, away, my and opponent views from MatchInfo.
 */
using System;

using UnitEnum;
using DataCenter;
using QuickMatch;
using Manage;
using User;

namespace QuickMatch
{
	public class MatchInfo
	{
		public MatchInfo()
		{
			matchDataMgr = new Match.DataManager( Match.GameMode.QuickMatch );
			myTeam = new Team( FieldType.Home, isMyTeam : true );
			opTeam = new Team( FieldType.Away, isMyTeam : false );
			// Clear sets the defaults: weather and time option TID 1, no creator account, and
			// PlayRuleType.Max until SetPlayType finds a play type row.
			Clear();
		}

		public Match.DataManager matchDataMgr { get; private set; }
		public Mode playMode { get; private set; }
		public Team myTeam { get; private set; }
		public Team opTeam { get; private set; }
		public PlayRuleType playRuleType { get; set; }

		public int playtypeTID { get; set; }

		public int weatherTID { get; set; }

		public int timeTID { get; set; }

		public int prevInning { get; set; }

		public int prevStadiumID { get; set; }

		public bool isRematch { get; set; }

		public bool isAblePlay
		{ get { return IsAblePlay(); }
		}

		// 방장인지 확인용
		public int createAccountID { get; set; }

		public bool isCreater
		{
			// Compares the logged-in account with createAccountID, which SettingMatchingTeam
			// stores from the matching data.
			get { return Singleton<UserInfo>.Inst.accountID == createAccountID; }
		}

		public void Clear()
		{
			weatherTID = 1;
			timeTID = 1;
			prevInning = 0;
			prevStadiumID = 0;
			playtypeTID = 0;
			createAccountID = 0;
			isRematch = false;
			playRuleType = PlayRuleType.Max;
		}

		public void Initialize()
		{
			matchDataMgr.Initialize();
		}

		public Team GetTeam( FieldType field )
		{
			// Returns myTeam when its side matches, otherwise opTeam, so any field value other
			// than my team's side yields opTeam.
			return myTeam.fieldType == field ? myTeam : opTeam;
		}

		public Team GetTeam( bool isMyTeam )
		{
			return isMyTeam ? myTeam : opTeam;
		}

		public void SetPlayMode( Mode mode )
		{
			// The mode is stored even when the table has no default option row, and in that case
			// the play type stays as it was.
			playMode = mode;

			QuickMatchDefaultOptionData optionData = QuickMatchDefaultOptionTBL.GetData( mode );
			if ( null == optionData )
			{
				return;
			}

			SetPlayType( optionData.playTypeOptionTID );
		}

		public void SetPlayType( int playtypeTID )
		{
			// An unknown play type TID changes nothing. When the option row exists but its rule
			// has no setting row, only playtypeTID and playRuleType change.
			QuickMatchPlayTypeOptionData playTypeOptionData = QuickMatchPlayTypeOptionTBL.GetData( playtypeTID );
			if ( null != playTypeOptionData )
			{
				this.playtypeTID = playTypeOptionData.tID;
				this.playRuleType = playTypeOptionData.playRuleType;
				PlayTypeSettingData typeSettingData = PlayTypeSettingTBL.GetData( playTypeOptionData.playRuleType );
				if ( null != typeSettingData )
				{
					// The inning range comes from the rule's setting row. For example, startInning
					// 7 and endInning 9 put 7 and 9 into setInfo, and prevInning becomes 7.
					matchDataMgr.setInfo.startInning = typeSettingData.startInning;
					matchDataMgr.setInfo.endInning = typeSettingData.endInning;
				}

				if ( null != typeSettingData && null != matchDataMgr.gameLoader )
				{
					// This line and prevInning are also updated only when the rule has a setting row.
					matchDataMgr.gameLoader.playInning = typeSettingData.startInning;
				}

				this.prevInning = ( null != typeSettingData ) ? typeSettingData.startInning : this.prevInning;
			}
		}

		public void SetWeather( int weatherTID )
		{
			// An unknown option TID falls back to the row GetDataByWeatherTID returns for 0, and
			// nothing changes if that is missing too. this.weatherTID keeps the option row's tID,
			// while setInfo gets that row's weatherTID, which is a different ID.
			QuickMatchWeatherOptionData optionData = QuickMatchWeatherOptionTBL.GetData( weatherTID );
			if ( null == optionData )
			{
				optionData = QuickMatchWeatherOptionTBL.GetDataByWeatherTID( 0 );
			}

			if ( null != optionData )
			{
				this.weatherTID = optionData.tID;
				matchDataMgr.setInfo.weatherTID = optionData.weatherTID;
			}
		}

		public void SetTime( int timeTID )
		{
			// Works like SetWeather: the option row's tID goes to this.timeTID, the row's timeTID
			// goes to setInfo, and the fallback is the row found for time TID 0.
			QuickMatchTimeOptionData optionData = QuickMatchTimeOptionTBL.GetData( timeTID );
			if ( null == optionData )
			{
				optionData = QuickMatchTimeOptionTBL.GetDataByTimeTID( 0 );
			}

			if ( null != optionData )
			{
				this.timeTID = optionData.tID;
				matchDataMgr.setInfo.timeTID = optionData.timeTID;
			}
		}

		public void SetStadium( int stadiumTID )
		{
			// An unknown stadium TID changes nothing. A known stadium whose isUsed is false is
			// replaced by the first used one before it is stored in setInfo and prevStadiumID.
			StadiumData stadiudmData = StadiumTBL.GetData( stadiumTID );
			if ( null == stadiudmData )
			{
				return;
			}

			if ( false == stadiudmData.isUsed )
			{
				stadiudmData = StadiumTBL.GetFirstUsedData();
			}

			matchDataMgr.setInfo.stadiumTID = stadiudmData.TID;
			prevStadiumID = stadiudmData.TID;
		}

		public bool SetTeam( int teamTID, Team team )
		{
			if ( null == team )
			{
				return false;
			}

			// The DataManager's team entry is written before teamTID is checked, so when this
			// returns false for a missing table row, that entry holds the new TID while the Team
			// keeps its old one.
			Match.TeamInfo teamInfo = matchDataMgr.teamMgr.GetTeam( team.fieldType );
			if ( null != teamInfo )
			{
				teamInfo.teamTID = teamTID;
				if ( Mode.vsCom == playMode )
				{
					// Against the computer, the DataManager's starter for this side goes back to
					// 0.
					teamInfo.starter = 0;
				}
			}

			// A TID of 0 or less clears the team: teamTID becomes 0, the roster is cleaned up, and
			// the call counts as a success.
			if ( teamTID <= 0 )
			{
				team.teamTID = 0;
				if ( null != team.roster )
				{
					team.roster.Cleanup();
				}
				return true;
			}

			TeamListData teamData = TeamListTBL.GetData( teamTID );
			if ( null == teamData )
			{
				return false;
			}

			team.teamTID = teamTID;
			team.uniformTID = teamData.teamUniform;
			team.starter = 0;
			team.MakeRoster();

			return true;
		}

		public void MakeTeamInfo( int teamTID, int emblemTID, string name, FieldType type )
		{
			// Chooses the side the same way GetTeam(FieldType) does, then rebuilds the roster for
			// the new team.
			Team team = ( myTeam.fieldType == type ) ? myTeam : opTeam;
			team.teamTID = teamTID;
			team.emblemTID = emblemTID;
			team.name = name;
			team.starter = 0;
			team.MakeRoster();
		}

		// 랜덤 팀 배치
		public void SettingStartTeam( Mode mode )
		{
			System.Collections.Generic.List<QuickMatchTeamData> list = QuickMatchTeamTBL.GetDataList();
			if ( null == list )
			{
				return;
			}

			// Random.Range with int arguments excludes its upper bound, so index runs from 0 to
			// Count - 1.
			int index = UnityEngine.Random.Range( 0, list.Count );
			QuickMatchTeamData optionData = list[ index ];
			if ( null == optionData )
			{
				return;
			}

			TeamListData teamData = TeamListTBL.GetData( optionData.teamTID );
			if ( null == teamData )
			{
				return;
			}

			// The user's random team always goes to Home, with the user's emblem and account name.
			MakeTeamInfo(
				teamData.teamTID,
				Singleton<UserInfo>.Inst.emblemTID,
				Singleton<UserInfo>.Inst.accountName,
				FieldType.Home
			);

			switch ( mode )
			{
				case Mode.vsCom:
				{
					// The opponent is drawn from the same list independently, so both sides can
					// end up with the same team.
					index = UnityEngine.Random.Range( 0, list.Count );
					optionData = list[ index ];
					teamData = TeamListTBL.GetData( optionData.teamTID );
					if ( null == teamData )
					{
						return;
					}

					MakeTeamInfo(
						teamData.teamTID,
						UserEmblemListTBL.GetAITID(),
						Manage.Utility.GetString( QuickMatchCommonDefineTBL.GetData( QuickMatchCommonDefineData.AI_NICKNAME_DEFAULT_ID ) ),
						FieldType.Away
					);
					break;
				}
				// In the user and friend modes the Away team is left as it is.
				case Mode.vsUser:
					break;

				case Mode.vsFriend:
					break;
			}
		}

		// 진행이 가능한 정보인가
		private bool IsAblePlay()
		{
			// Only checks that both rosters exist. Team TIDs and positions are not checked.
			if ( null == myTeam.roster || null == opTeam.roster )
			{
				return false;
			}

			return true;
		}

		public void SettingMatchingTeam( FieldType myFieldType, int playSettingTID, int createAccountID )
		{
			this.createAccountID = createAccountID;

			Match.TeamInfo my = matchDataMgr.teamMgr.GetUserTeam();
			Match.TeamInfo op = matchDataMgr.teamMgr.GetAITeam();

			// Runs the DataManager's stored time, weather and stadium values back through the
			// setters, so MatchInfo's own option fields and fallbacks are applied. The play type
			// comes from playSettingTID.
			SetTime( matchDataMgr.setInfo.timeTID );
			SetWeather( matchDataMgr.setInfo.weatherTID );
			SetStadium( matchDataMgr.setInfo.stadiumTID );
			SetPlayType( playSettingTID );

			// The opponent takes whichever side the user did not get.
			FieldType opFieldType =  ( myFieldType == FieldType.Home ) ? FieldType.Away : FieldType.Home; 
			SettingTeamInfo( myFieldType, my, true );
			SettingTeamInfo( opFieldType, op, false );
		}

		private void SettingTeamInfo( FieldType type, Match.TeamInfo teamInfo, bool isMyTeam )
		{
			Team team = isMyTeam ? myTeam : opTeam;
			// Rebuilds the roster from teamTID first, because the loop below looks players up in
			// it. The roster goes by ref, so the factory can replace the Team's roster object.
			RosterFactory.BuildRoster_QuickMatch( ref team.roster, teamInfo.teamTID );
			team.fieldType			= type;
			team.teamTID			= teamInfo.teamTID;
			team.name				= teamInfo.teamName;
			team.uniformTID			= teamInfo.teamUniformTID;
			team.emblemTID			= teamInfo.userEmblemTID;
			team.starter			= teamInfo.starter;
			team.accountID			= teamInfo.userCode;

			for ( int i = 0; i < teamInfo.players.Length; ++i )
			{
				// A card that is not in the rebuilt roster is skipped, and its position and slot
				// index are not applied.
				PlayerBase player = team.roster.FindCard( teamInfo.players[ i ].cardTID );
				if ( null == player )
				{
					continue;
				}

				player.SetPosition( teamInfo.players[ i ].position );
				player.SetIndex( teamInfo.players[ i ].slotIndex );
			}
			return;
		}
	}

	public class BookmarkInfo
	{
		public int[] bookmarkTeamTID;
		public int bookmarkTeamCount;

		public BookmarkInfo()
		{
			// bookmarkTeamCount is still 0 here, so the array stays empty until Initialize sizes
			// it.
			bookmarkTeamTID = new int[ bookmarkTeamCount ];
		}

		public void Initialize()
		{
			bookmarkTeamCount = QuickMatchCommonDefineTBL.GetData( QuickMatchCommonDefineData.FAVORITE_TEAM_MAX );
			// Math.Max keeps a negative table value out of Array.Resize, which keeps existing
			// entries up to the new length. The count itself may stay negative, and then the loops
			// below do not run.
			System.Array.Resize( ref bookmarkTeamTID, Math.Max( 0, bookmarkTeamCount ) );
		}

		public int GetMyTeamByBookmark( int index )
		{
			// An index past the array's end returns 0, and a stored TID of 0 or less is also
			// reported as 0.
			if ( bookmarkTeamTID.Length <= index )
			{
				return 0;
			}

			int teamTID = bookmarkTeamTID[ index ];
			return ( 0 < teamTID ) ? teamTID : 0;
		}

		public void ClearBookmarkTeam()
		{
			System.Array.Clear( bookmarkTeamTID, 0, bookmarkTeamTID.Length );
		}

		public void SetBookmarkTeamTID( int index, int teamTID )
		{
			// The bound is bookmarkTeamCount, not the array length. After Initialize the two agree
			// whenever the count is not negative.
			if ( bookmarkTeamCount <= index )
			{
				return;
			}

			bookmarkTeamTID[ index ] = teamTID;
		}

		public int GetBookmarkTeamTID( int index )
		{
			return ( index < bookmarkTeamCount ) ? bookmarkTeamTID[ index ] : 0;
		}

		public bool AddBookmarkID( int teamTID )
		{
			// A team that is already bookmarked is refused, and the TID goes into the first slot
			// holding 0. For example, slots {12, 0, 5} with 7 added become {12, 7, 5}, and a full
			// array returns false.
			if ( true == IsBookmarkID( teamTID ) )
			{
				return false;
			}

			for ( int i = 0; i < bookmarkTeamCount; ++i )
			{
				if ( 0 != bookmarkTeamTID[ i ] )
				{
					continue;
				}

				bookmarkTeamTID[ i ] = teamTID;
				return true;
			}
			return false;
		}

		public void DelBookmarkID( int teamTID )
		{
			// Clears only the first matching slot. This leaves a gap that the next AddBookmarkID
			// fills.
			for ( int i = 0; i < bookmarkTeamCount; ++i )
			{
				if ( teamTID != bookmarkTeamTID[ i ] )
				{
					continue;
				}

				bookmarkTeamTID[ i ] = 0;
				break;
			}
		}

		public bool IsBookmarkID( int teamTID )
		{
			// Nothing at or below 0 counts as bookmarked, so empty slots never match.
			if ( teamTID <= 0 )
			{
				return false;
			}

			foreach ( int value in bookmarkTeamTID )
			{
				if ( value == teamTID )
				{
					return true;
				}
			}
			return false;
		}
	}
}

namespace DataCenter
{
	public class QuickMatchManagerX
	{
		public QuickMatchManagerX() 
		{
			matchInfo = new MatchInfo();
			prepareInfo = new PrepareInfo();
			statisticInfo = new StatisticInfo();
			recordInfo = new RecordInfo();
			bookmarkInfo = new BookmarkInfo();
			friendInfo = new FriendInfo();
			mainMenuInfo = new MainMenuInfo();
		}

		public MatchInfo matchInfo { get; private set; }
		public PrepareInfo prepareInfo { get; private set; }
		public StatisticInfo statisticInfo { get; private set; }
		public RecordInfo recordInfo { get; private set; }
		public BookmarkInfo bookmarkInfo { get; private set; }
		public FriendInfo friendInfo { get; private set; }
		public MainMenuInfo mainMenuInfo { get; private set; }
		public DateTime rosterUpdateTime { get; private set; }

		public void Initialize()
		{
			// Sizes the bookmark array and initializes the prepare info, the match DataManager and
			// the main menu. The statistic, record and friend info get no Initialize call here.
			bookmarkInfo.Initialize();
			prepareInfo.Initialize();
			matchInfo.Initialize();
			mainMenuInfo.Initialize();
		}

		public void Clear()
		{
			// Resets the match settings, both teams, the prepare info and the friend info.
			// Bookmarks, records and statistics are kept.
			matchInfo.Clear();
			matchInfo.myTeam.Clear();
			matchInfo.opTeam.Clear();

			prepareInfo.Clear();
			friendInfo.Clear();
		}

		public void Refresh( int playTypeTID, int stadiumTID, int weatherOptionTID, int timeOptionTID )
		{
			matchInfo.SetPlayType( playTypeTID );
			matchInfo.SetStadium( stadiumTID );
			matchInfo.SetWeather( weatherOptionTID );
			matchInfo.SetTime( timeOptionTID );
		}

		public bool isValid
		{
			// MatchInfo creates matchDataMgr in its constructor and its setter is private, so this
			// is true once the manager is constructed.
			get { return ( null != matchInfo.matchDataMgr ); }
		}

		public Team awayTeam
		{
			// The home and away views depend on myTeam.fieldType, so they swap when the user's
			// side changes.
			get { return matchInfo.GetTeam( FieldType.Away ); }
		}

		public Team homeTeam
		{
			get { return matchInfo.GetTeam( FieldType.Home ); }
		}

		public Team myTeam
		{
			get { return matchInfo.GetTeam( true ); }
		}

		public Team opTeam
		{
			get { return matchInfo.GetTeam( false ); }
		}

		public bool isMyTeamReady
		{
			get { return IsMyTeamReady(); }
		}

		public void SetRosterUpdateTime( DateTime date )
		{
			rosterUpdateTime = date;
		}

		public bool SetMyTeamByBookmark( int index )
		{
			// An empty slot or an index past the array gives 0, which SetTeam treats as clearing
			// my team, and the call then returns true.
			int teamTID = bookmarkInfo.GetMyTeamByBookmark( index );
			return matchInfo.SetTeam( teamTID, myTeam );
		}

		public Team GetTeam( int accountID )
		{
			// Away is checked first, so if both teams carry the same account ID the away team is
			// returned.
			if ( awayTeam.accountID == accountID )
			{
				return awayTeam;
			}

			if ( homeTeam.accountID == accountID )
			{
				return homeTeam;
			}
			return null;
		}

		public void SetFriendDefault( byte matchQType, int playSettingTID )
		{
			friendInfo.SetDefault( matchQType, playSettingTID );
		}

		private bool IsMyTeamReady()
		{
			// Readiness is stored per side, so the user's flag is read from whichever side myTeam
			// is on.
			if ( true == myTeam.isHome )
			{
				return prepareInfo.isHomeReady;
			}

			return prepareInfo.isAwayReady;
		}

		public Statistic.Data GetStatisticData( bool isTotal, int index )
		{
			// statisticInfo's total and my start as null, so they must be assigned before this is
			// called.
			return statisticInfo.GetData( isTotal, index );
		}
	}
}
