/*
 * Shows the championship result popup and names a winner through a tiebreak chain over the
 * finished game's situation records. Open activates the popup through MainUI and then calls Apply.
 * Apply compares home runs per side, falls back to hits when those tie, and falls back to
 * strikeouts when hits also tie, nesting each comparison's text inside the previous one. Away
 * counts come from top-inning records and home counts from bottom-inning records. Close, Shuts and
 * both buttons only deactivate the object through ClosePopup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Match;

/// <summary>
/// 챔피언쉽 우승 팝업
/// </summary>
public class MatchResultChampUI : UIBase
{
	#region Variables

	// --- 프레임 UI
	[SerializeField] private PopupFrameUI frameUI = null;

	// --- 매치 승패 결과
	[SerializeField] private Text text_Result = null;
	// --- 확인 버튼 텍스트
	[SerializeField] private Text text_Ok = null;

	#endregion ////////////////////////////////////////////////////////// Variables




	#region Init & Clear

	public static MatchResultChampUI Open( Match.DataManager dataMgr )
	{
		MatchResultChampUI ret = MainUI.ActiveUI<MatchResultChampUI>( UI.MatchResultChampUI
			, new UIResc( "Match", string.Empty, "MatchResultChampUI" )
			, 920, toTop: true, isClose: false );
		// Apply runs only when ActiveUI hands back an instance; a null result is returned to the
		// caller unchanged.
		if( null != ret )
		{
			ret.Apply( dataMgr );
		}

		return ret;
	}// Open()

	public static void Close()
	{
		MatchResultChampUI ret = MainUI.GetUI<MatchResultChampUI>( UI.MatchResultChampUI );
		if( null != ret )
		{
			ret.ClosePopup();
		}
	}// Close()

	public override void Init()
	{
		base.Init();

		if( null != frameUI )
		{
			frameUI.Init();
		}

		UIUtil.SetText( text_Ok, 900501 );

	}// Init()

	public override void Clear()
	{
		base.Clear();
	}// Clear()

	// UI 종료
	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}// Shuts()

	#endregion ////////////////////////////////////////////////////////// Init & Clear




	#region Apply

	public void Apply( Match.DataManager dataMgr )
	{
		// 팝업 타이틀 테이블 키
		if( null != frameUI )
		{
			frameUI.Apply( 950092 );
		}

		// awayCount and homeCount start as the home run pair and are overwritten by each later
		// pair that gets compared, so the deepest tiebreak reached decides the winner.
		int awayR = GetHRCount( FieldType.Away, dataMgr.gameResult.gameSituation );
		int homeR = GetHRCount( FieldType.Home, dataMgr.gameResult.gameSituation );
		bool isAway = dataMgr.teamMgr.awayTeam.isUserTeam;
		string winStr = null;
		int awayCount = awayR;
		int homeCount = homeR;

		// 홈런 수
		string tStr = Manage.Utility.GetStringFormat( 950085, GetResString( awayR, homeR, isAway ), awayR, homeR );
		// Example: home runs 1 to 1 and hits 5 to 7 stop at the hits stage, so awayCount is 5,
		// homeCount is 7 and the home team is named.
		if( awayR == homeR )
		{
			// 근소한 차이
			int awayHIT = GetHITCount( FieldType.Away, dataMgr.gameResult.gameSituation );
			int homeHIT = GetHITCount( FieldType.Home, dataMgr.gameResult.gameSituation );
			tStr = Manage.Utility.GetStringFormat( 950086, tStr, GetResString( awayHIT, homeHIT, isAway ), awayHIT, homeHIT );
			awayCount = awayHIT;
			homeCount = homeHIT;
			
			// Strikeouts are reached only when home runs and hits are both equal; there is no
			// tiebreak after them.
			if( awayHIT == homeHIT )
			{
				int awaySO = GetSOCount( FieldType.Away, dataMgr.gameResult.gameSituation );
				int homeSO = GetSOCount( FieldType.Home, dataMgr.gameResult.gameSituation );
				tStr = Manage.Utility.GetStringFormat( 950087, tStr, GetResString( awaySO, homeSO, isAway ), awaySO, homeSO );
				awayCount = awaySO;
				homeCount = homeSO;
			}
		}

		// Any tie in the final pair, including all three stages being equal, falls to the else
		// branch and names the away team.
		if( awayCount < homeCount )
		{
			winStr = dataMgr.teamMgr.homeTeam.teamName;
		}
		else 
		{
			winStr = dataMgr.teamMgr.awayTeam.teamName;
		}

		// The nested comparison string built above is passed in whole, so text_Result shows every
		// stage that was compared.
		tStr = Manage.Utility.GetStringFormat( 950088, winStr, tStr );
		UIUtil.SetText( text_Result, tStr );
	}// Apply()
    
	#endregion ////////////////////////////////////////////////////////// Apply




	#region Action

	// 팝업 닫기
	private void ClosePopup()
	{
		SetActive( false );
	}// ClosePopup()

	// 비교 결과 문자열
	private string GetResString( int awayCount, int homeCount, bool isAway )
	{
		// Picks one of three table keys: 950089 for equal counts, 950090 when the user's side has
		// the larger count, and 950091 when the other side does. isAway says which side is the
		// user's, so the two branches mirror each other.
		int tid = 0;

		if( awayCount == homeCount )
		{
			tid = 950089;
			return Manage.Utility.GetString( tid );
		}
		
		if( isAway )
		{
			if( awayCount > homeCount )
			{
				tid = 950090;    
			}
			else
			{
				tid = 950091;
			}
		}
		else
		{
			if( awayCount > homeCount )
			{
				tid = 950091;    
			}
			else
			{
				tid = 950090;
			}
		}

		return Manage.Utility.GetString( tid );
	}// GetResString()

	// 홈런 수
	private int GetHRCount( FieldType field, GameSituation situation )
	{
		// Away batting is read from top innings and home batting from bottom innings; GetHITCount
		// and GetSOCount use the same mapping.
		Match.InningType inning = ( FieldType.Away == field ) ? Match.InningType.Top : Match.InningType.Bottom;

		List<GameSituationInfo> infos = situation.GetListByType( GameSituationType.HR, inning );
		return ( null == infos ) ? 0 : infos.Count;
	}// GetHRCount()

	// HIT 수
	private int GetHITCount( FieldType field, GameSituation situation )
	{
		Match.InningType inning = ( FieldType.Away == field ) ? Match.InningType.Top : Match.InningType.Bottom;

		int ret = 0;
		// Singles, doubles, triples and home runs are summed, so home runs also count as hits; for
		// example, 3 HIT, 1 HIT_2B, 0 HIT_3B and 2 HR give 6.
		List<GameSituationInfo> infos = situation.GetListByType( GameSituationType.HIT, inning );
		ret += infos.Count;

		infos = situation.GetListByType( GameSituationType.HIT_2B, inning );
		ret += infos.Count;

		infos = situation.GetListByType( GameSituationType.HIT_3B, inning );
		ret += infos.Count;

		infos = situation.GetListByType( GameSituationType.HR, inning );
		ret += infos.Count;

		return ret;
	}// GetHITCount()

	// 삼진 수
	private int GetSOCount( FieldType field, GameSituation situation )
	{
		Match.InningType inning = ( FieldType.Away == field ) ? Match.InningType.Top : Match.InningType.Bottom;

		List<GameSituationInfo> infos = situation.GetListByType( GameSituationType.SO, inning );
		return ( null == infos ) ? 0 : infos.Count;
	}// GetSOCount()


	// 클릭 - X
	public void OnClickClose()
	{
		// Both buttons only hide the popup; sounds come from the separate OnOKSound and
		// OnCancelSound handlers.
		ClosePopup();
	}// OnClickClose()

	// 클릭 - 확인
	public void OnClickOK()
	{
		ClosePopup();
	}// OnClickOK()

	// 사운드 - 확인
	public void OnOKSound()
	{
		AppSound.PlayUISound( UIEffectSound.Ok );
	}// OnOKSound()

	// 사운드 - 취소
	public void OnCancelSound()
	{
		AppSound.PlayUISound( UIEffectSound.Cancel );
	}// OnCancelSound()

	#endregion ////////////////////////////////////////////////////////// Action
}
