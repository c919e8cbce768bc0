/*=========================================================================================================
*
* [설명]
* - 챔피언십 리그전 매치 시작 딤
*
=========================================================================================================*/

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;


/// <summary>
/// Fills the shared MatchStartUI with both teams' emblems and lineup totals, and relays its start
/// button to onMatchStart. Init must run before Apply, because Apply does nothing until the start
/// UI has been loaded onto this object. The team data is read from the championship manager's match
/// manager at the time of the call.
/// </summary>
public class ChampionshipOfficialMatchStartSceneUI : UIBase
{
	private MatchStartUI		matchStartUI;

	// private			var
	private				ChampionshipManager	champMgr	{ get { return Singleton<ChampionshipManager>.Inst;	} }
	private				Match.DataManager							matchMgr	{ get{ return champMgr.matchMgr; } }

	// public			func
	public				Action				onMatchStart						{ get; set;		}

	#region		==========	UIBase_Func	==========
	// 시작
	public override void		Init()
	{
		base.Init();

		// Loaded only once, so repeated Init calls reuse the same start UI.
		if( null==matchStartUI )
			matchStartUI							= MatchStartUI.Load( this.gameObject );
	}
	#endregion

	#region		==========	SubScene_Func	==========
	// 매칭 정보 확인
	public void		Apply()
	{
		if( null != matchStartUI )
		{
			MatchStartUI.SetInfo setInfo					= matchStartUI.GetSetInfo();
			Match.TeamInfo awayTeam							= matchMgr.teamMgr.awayTeam;
			Match.TeamInfo homeTeam							= matchMgr.teamMgr.homeTeam;

			setInfo.topDataTitle							= Manage.Utility.GetString(950058 );	// TOP11은 TOP
			setInfo.botDataTitle							= Manage.Utility.GetString(950059 );	// TOP11은 BOTTOM9

			// 원정팀
			int topData										= awayTeam.GetLineupTotalOverall( true );
			// Passing true gives the figure shown under the TOP title and false the one under the
			// bottom title; the home team's pair is worked out the same way below.
			int botData										= awayTeam.GetLineupTotalOverall( false );

			setInfo.awayEmblem								= Manage.Emblem.Utility.GetUserEmblem ( awayTeam.userEmblemTID );
			setInfo.awayTopData								= topData.ToString();
			setInfo.awayBotData								= botData.ToString();

			// 홈팀.
			topData											= homeTeam.GetLineupTotalOverall( true );
			botData											= homeTeam.GetLineupTotalOverall( false );
			setInfo.homeEmblem								= Manage.Emblem.Utility.GetUserEmblem ( homeTeam.userEmblemTID );
			setInfo.homeTopData								= topData.ToString();
			setInfo.homeBotData								= botData.ToString();
			
			// Chained so that a press reaches the scene through onMatchStart; if no handler is
			// set, the press is dropped.
			setInfo.onMatchStart							= OnMatchStart;

			matchStartUI.Apply( matchMgr, setInfo );
		}
	}
	#endregion

	#region		==========	UIAction	==========									
	// 게임 시작
	private void		OnMatchStart()
	{
		if( null != onMatchStart )												onMatchStart();
	}
	#endregion
}
