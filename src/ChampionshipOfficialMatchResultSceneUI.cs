/*=========================================================================================================
*
* [설명]
* - 챔피언십 자유전 매치 결과 정보 딤
*
=========================================================================================================*/

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;


/// <summary>
/// Hosts a MatchResultUI under go_RootResult and fills it from the global match data. Init builds
/// the child from go_Prefab only when none exists and re-initializes it on every call; Clear
/// releases it, so a later Init builds a new one. Apply shows the result and, only while the room
/// is in the Tournament state, follows with either the champ result popup or a win or lose message
/// box. The OK button plays a sound and hands control to onClickOk.
/// </summary>
public class ChampionshipOfficialMatchResultSceneUI : UIBase
{
	[SerializeField] private GameObject			go_RootResult;
	[SerializeField] private MatchResultUI		go_Prefab;

	MatchResultUI		uiMatchResult;
	public Action		onClickOk;

	private bool		isVaild				{ get { return (null != uiMatchResult) ? true : false;	} }
	private ChampionshipManager		champMgr						{ get { return Singleton<ChampionshipManager>.Inst;	} }

	public override void Init()
	{
		base.Init();

		if( null != go_RootResult && false == isVaild)
		{
			uiMatchResult = UIBase.MakeUI<MatchResultUI>(go_RootResult, new UIResc("Match", "MatchResultUI", go_Prefab));
		}

		if( null != uiMatchResult )
		{
			uiMatchResult.Init();
		}
	}

	public override void Clear()
	{
		if( null != uiMatchResult )
		{
			uiMatchResult.Clear();
			uiMatchResult = null;
		}

		base.Clear();
	}

	/// <summary>
	/// Reports false when no child UI exists; otherwise the child decides.
	/// </summary>
	public override bool Shuts()																		
	{ 
		return null != uiMatchResult && uiMatchResult.Shuts();																
	}

	public void	Apply()
	{
		if( null != uiMatchResult )
		{
			uiMatchResult.SetResultChamp( GameData.matchDataMgr );
		}
	
		// Outside the Tournament state, only the result view is updated and no popup or message
		// appears.
		if( champMgr.roomInfo.champState==Championship.ChampState.Tournament )
		{
			if( GameData.matchDataMgr.gameResult.awayDeltaScore == 0)
			{
				MatchResultChampUI.Open(GameData.matchDataMgr);
			}
			else
			{
				ApplyResultMessage( GameData.matchDataMgr.gameResult );
			}
		}
	}

	private void ApplyResultMessage( Match.GameResult gameResult )
	{
		Championship.RoundMatch currMatch = champMgr.currMatch;
		if( currMatch==null )
			return;

		int currRoundOf		= currMatch.roundNo;
		int currRoundOfType = Championship.Utility.GetRoundof( currRoundOf, champMgr.roomInfo.totalRoundNo );
		int nextRoundOfType = Championship.Utility.GetRoundof( currRoundOf+1, champMgr.roomInfo.totalRoundNo );

		// Uses the same outcome rule as the result scene: a zero delta is Draw, a matching loser
		// ID is Lose, and anything else is Win.
		Match.MatchResult matchRet = Match.MatchResult.Win;
		if( gameResult.awayDeltaScore == 0 )						matchRet = Match.MatchResult.Draw;	// 무승부
		else if( gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID )		matchRet = Match.MatchResult.Lose;	// 패배


		switch( matchRet )
		{
		case Match.MatchResult.Win:
			if( currMatch.roundNo == champMgr.roomInfo.totalRoundNo )
			{
				// 마지막 라운드라면 마지막 라운드라고 출력.
				MessageBoxUI.Open( MsgType.Ok, 950108);	// 챔피언이 되었다.
			}
			else
			{
				// Unlike the scene's version, a win before the last round always uses 950104, with
				// no interval-skip check, formatted with both round names and the hour and minute
				// at which the room timer expires.
				DateTime startTime = champMgr.roomInfo.remainTimer.expireTime;
				MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( 950104, Championship.Utility.GetChampionshipRoundOfName(currRoundOfType), Championship.Utility.GetChampionshipRoundOfName(nextRoundOfType), startTime.Hour, startTime.Minute ) );	
			}
			break;

		case Match.MatchResult.Lose:
			if( currMatch.roundNo == champMgr.roomInfo.totalRoundNo )			// 마지막 라운드일 경우 다른 메시지 출력.
				MessageBoxUI.Open( MsgType.Ok, 950109);	// 결승까지 올라간 것에 축하한다 메시지
			else
				MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( 950103, Championship.Utility.GetChampionshipRoundOfName(nextRoundOfType)));	// 다음 시간에 보자는 메시지
			break;
		}
	}

	public void OnClickOk()
	{
		AppSound.PlayUISound( UIEffectSound.Ok );

		if (null != onClickOk)							onClickOk();
	}
}
