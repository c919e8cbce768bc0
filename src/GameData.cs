/*
 * Records in static properties which game mode and sub-mode the next match runs in and which match
 * DataManager serves it. The caller either passes the manager directly, or lets the second
 * overload fetch it from the manager that owns that mode.
 */
using Match;
using UnityEngine;

/** @summary
 * 게임의 데이터 저장하는 곳
 * 게임에서 쓰이는 modeinfo 의 차이를 얘가 가지고 있다.
 */
public static class GameData
{
	public static GameMode matchMode			{ get; private set; }
	public static GameSubMode matchSubMode		{ get; private set; }
	public static DataManager matchDataMgr		{ get; private set; }

	public static void OnMatchMode(DataManager dataMgr, GameMode gMode, GameSubMode sMode = GameSubMode.None)
	{
		matchMode	= gMode;
		matchSubMode = sMode;
		matchDataMgr	= dataMgr;
	}

	public static void OnMatchMode(GameMode gMode, GameSubMode sMode = GameSubMode.None)
	{
		Debug.LogFormat("[GAME MODE] Match.GameMode change! ({0} > {1}-{2})", matchMode, gMode, sMode);

		matchMode	= gMode;
		matchSubMode = sMode;

		// Modes and sub-modes without a case here leave matchDataMgr as it was before the call, so
		// it can still hold the previous mode's manager. The null check below catches only an
		// empty value.
		switch (matchMode)
		{
			case GameMode.QuickMatch:	{ matchDataMgr = DataCenter.Inst.quickMatchMgr.matchInfo.matchDataMgr; } break;
		case GameMode.MyClub:
			{
				switch (sMode)
				{
					case GameSubMode.MyClub_Versus:	{ matchDataMgr = Singleton<MyClubManager>.Inst.versus.matchDataMgr; } break;
					case GameSubMode.MyClub_Season:	{ matchDataMgr = Singleton<MyClubManager>.Inst.season.scheduleMgr.matchDataMgr; } break;
				}
			}
			break;
		case GameMode.League:			{ matchDataMgr = Singleton<LeagueManager>.Inst.scheduleMgr.matchDataMgr; } break;
		case GameMode.Championship:		{ matchDataMgr = Singleton<ChampionshipManager>.Inst.matchMgr; } break;
		case GameMode.Challenge:
			{
				switch (sMode)
				{
					case GameSubMode.Challenge_Daily_HomerunRace:	
					case GameSubMode.Challenge_Daily_ExInning:
					case GameSubMode.Challenge_Weekly_ExInning:
					{ 
						matchDataMgr = Singleton<ChallengeManager>.Inst.matchDataMgr; 
					} break;
				}
			}
			break;
		case GameMode.Editor:			{ matchDataMgr = null; } break;
		}

		if (matchDataMgr == null)
			Debug.LogErrorFormat("[GAME MODE] Match.DataManager({0}) is null pointer.", matchMode);
	}
}
