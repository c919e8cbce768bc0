/*=========================================================================================================
*
* [설명]
* - 챔피언십 자유전 매치 결과 정보 페이지
*
=========================================================================================================*/

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Champ = Championship;

/// <summary>
/// Shows the outcome of a finished championship match and then sends the player back to the
/// official room. Entering sends an exit match status, opens the MatchResultSceneUI sub-UI and
/// points its page-end callback at the room change. Refresh waits for the game reward, then fills
/// the UI and picks either the champ result popup or a round message built from the current match
/// and room info. Exit releases the sub-UI and shows the mission guide again, which entering had
/// hidden.
/// </summary>
public class ChampionshipOfficialMatchResultScene : ChampionshipSubScene, IScene
{

	public							ChampionshipOfficialMatchResultScene( ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene ) : base( _scene, _type, bRootScene, bBackScene ) {}
	public MatchResultSceneUI		subSceneUI { get; private set; }
	private Match.DataManager		matchMgr { get { return champMgr.matchMgr; } }
	private Match.GameReward		gameReward { get { return matchMgr.gameReward; } }

	public override void	Enter( )					{ base.Enter( ); Initialize( ); }
	public override void	Exit( )						{ if( subSceneUI != null ) { sceneUI.InactiveSubSceneUI<MatchResultSceneUI>( ChampionshipSceneUI.UIType.OfficialMatchResult ); subSceneUI = null; } MissionGuideUI.Active(); base.Exit( ); }
	public override bool	Back( )						{ AppScene.Load( SceneType.MainMenuScene, true ); return true; }
	public override void	Adjust( )					{ base.Adjust( ); }
	/// <summary>
	/// Defers to the scene manager first; if the manager does not take the press, false is returned
	/// and the press is left unhandled.
	/// </summary>
	public virtual  bool	OnBack( )					{ if( sceneMgr.OnBack( ) ) { return true; }
														  // 백 버튼은 가만히 두도록 하자.
														  return false; }
	public virtual  bool	OnMove( int subScene, int subTab )				{ return false; }

	private				bool	Initialize()
	{
		sceneProtocol.OnSend_N_MATCH_STATUS( Match.MatchStatus.Exit );

		subSceneUI = sceneUI.ActiveSubSceneUI<MatchResultSceneUI>( ChampionshipSceneUI.UIType.OfficialMatchResult, false);
		if( null != subSceneUI )
		{
			subSceneUI.Init							( );
			subSceneUI.onPageEnd					= OnResultOK;
			Refresh();
		}

		MainTopUI.Active( 951059 );
		MainTopUI.HideBackButton();
		MainTopUI.DisableUserInfo();

		MissionGuideUI.Inactive();

		return true;
	}

	/// <summary>
	/// Public so it can be called again once the reward arrives: while gameReward is not valid,
	/// only the waiting indicator is shown and nothing is applied.
	/// </summary>
	public void Refresh()
	{
		if( !gameReward.isValid )
		{
			WaitingUI.Active( true );
			return;
		}

		WaitingUI.Active( false );

		if( null != subSceneUI )
		{
			subSceneUI.SetActive( true );
			subSceneUI.Apply( matchMgr );	
		
			// A zero awayDeltaScore counts as a draw and is shown through MatchResultChampUI; any
			// other value goes to the win or lose message.
			if( matchMgr.gameResult.awayDeltaScore == 0 )
			{
				MatchResultChampUI.Open(matchMgr);
			}
			else
			{
				ApplyResultMessage( matchMgr.gameResult );
			}
		}
	}

	private void OnResultOK()
	{
		scene.ChangeSubScene( ChampionshipSubScene.Type.OfficialRoom, true);
	}

	private void ApplyResultMessage( Match.GameResult gameResult )
	{
		Champ.RoundMatch currMatch = champMgr.currMatch;
		if( currMatch == null )
			return;

		int currRoundOf = currMatch.roundNo;
		int currRoundOfType = Champ.Utility.GetRoundof( currRoundOf, champMgr.roomInfo.totalRoundNo );
		int nextRoundOfType = Champ.Utility.GetRoundof( currRoundOf+1, champMgr.roomInfo.totalRoundNo );

		// Win is the default; a zero delta makes it Draw, and otherwise it becomes Lose only when
		// loseUserID equals the local account ID.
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
				bool skipRoundTime = false;
				// A table value above zero keeps the interval, so skipRoundTime is false; zero or
				// below sets it to true. For example, a custom join with
				// ChampionshipIntervalTimeSkip at 0 skips the interval and picks 950104. When
				// neither join flag is set, it stays false.
				if( champMgr.isCustomJoin )			skipRoundTime = ChampionshipDefineTBL.GetData( ChampionshipDefineData.ChampionshipIntervalTimeSkip )>0?false:true;
				else if( champMgr.isOfficialJoin )	skipRoundTime = ChampionshipDefineTBL.GetData( ChampionshipDefineData.IntervalTimeSkipOfficial )>0?false:true;

				int msgId = skipRoundTime ? 950104 : 950614;

				// The message names the finished round and the next one, and shows the hour and
				// minute at which the room's remaining timer expires.
				DateTime startTime = champMgr.roomInfo.remainTimer.expireTime;
				MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( msgId, Champ.Utility.GetChampionshipRoundOfName(currRoundOfType), Champ.Utility.GetChampionshipRoundOfName(nextRoundOfType), startTime.Hour, startTime.Minute ) );	
			}
			break;

		case Match.MatchResult.Lose:
			if( currMatch.roundNo == champMgr.roomInfo.totalRoundNo )			// 마지막 라운드일 경우 다른 메시지 출력.
				MessageBoxUI.Open( MsgType.Ok, 950109);	// 결승까지 올라간 것에 축하한다 메시지
			else
				MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( 950103, Champ.Utility.GetChampionshipRoundOfName(nextRoundOfType)));	// 다음 시간에 보자는 메시지
			break;
		}
	}
}
