/*
 * Fills the account experience page of the match report with the current level, an experience bar,
 * the experience gained in the match and mission counts. Apply stores the match manager and stops
 * when the manager is null or its gameReward is missing or not valid, so the widgets keep what
 * they showed before. Account data is read from the UserInfo singleton on every access. The two
 * detail buttons forward to callbacks assigned by the owning popup and do nothing while those are
 * null.
 */
using System;
using UnityEngine;
using Unit;
using Lorrotix.UI;
using Manage;
using Match;

/// <summary>
/// 계정 경험치 UI - 리포트 팝업에서 사용
/// </summary>
public class MatchResultExpPageUI : UIBase
{
	#region Variables

	// --- 재사용 문자열 UI
	[SerializeField] private UnitStringUI unit_Strings = null;
	// --- 내 레벨
	[SerializeField] private UILabel label_Level = null;
	// --- 경험치 바
	[SerializeField] private UISprite sprite_ExpBar = null;
	// --- 경험치 텍스트
	[SerializeField] private UILabel label_ExpValue = null;
	// --- 획득 경험치
	[SerializeField] private UILabel label_AddExp = null;
	// --- 획득 경험치 정보 있음
	[SerializeField] private GameObject go_AddExpValueGroup = null;
	// --- 획득 경험치 정보 없음
	[SerializeField] private GameObject go_AddExpEmptyGroup = null;
	// --- 미션 수
	[SerializeField] private UILabel label_TotalMission = null;
	// --- 미션 달성 수
	[SerializeField] private UILabel label_PassMission = null;
	// --- 미션 사용함
	[SerializeField] private GameObject go_MissionValueGroup = null;
	// --- 미션 안함
	[SerializeField] private GameObject go_MissionEmptyGroup = null;



	// --- 상세 정보 팝업
	public Action onOpenAccountExpBox = null;
	/// <summary>
	/// Both callbacks are assigned from outside; this class only invokes them from OnClickDetailExp
	/// and OnClickDetailMission.
	/// </summary>
	public Action onOpenGameMissionBox = null;
	


	// --- 경기진행 매니저
	private Match.DataManager mMatchMgr = null;

	#endregion ////////////////////////////////////////////////////////// Variables




	#region property

	// --- 계정 정보 참조
	private User.Account accountInfo
	{
		get { return Singleton<UserInfo>.Inst.account; }
	}

	#endregion ////////////////////////////////////////////////////////// property




	#region Init & Clear

	public override void Init()
	{
		base.Init();

		InitStrings();
	}// Init()

	public override void Clear()
	{
		// Only the manager reference is dropped; the callbacks stay assigned.
		mMatchMgr = null;

		base.Clear();
	}// Clear()

	#endregion ////////////////////////////////////////////////////////// Init & Clear



	#region Apply

	// 매니저로 초기화
	public void Apply( Match.DataManager matchMgr )
	{
		mMatchMgr = matchMgr;
		if( null == mMatchMgr )
		{
			return;
		}

		if( (null == mMatchMgr.gameReward) || (false == mMatchMgr.gameReward.isValid) )
		{
			return;
		}

		// ApplyAddExp and ApplyMission use mMatchMgr directly and rely on the checks above having
		// passed.
		ApplyMyExp();
		ApplyAddExp();
		ApplyMission();
	}// Apply()
    
	#endregion ////////////////////////////////////////////////////////// Apply




	#region Private Method

	// 계정 경험치 정보
	private void ApplyMyExp()
    {
		UIUtil.SetText( label_Level, 991213, accountInfo.accountLevel );

		UserLevelData levelData = null;
		// GetCurrLevelExp returns the experience within the current level and outputs that level's
		// row; a null row means the level could not be resolved.
		long currExp = Manage.Utility.GetCurrLevelExp( accountInfo.accountExp, out levelData );

		if( null == levelData )
		{
			UIUtil.SetText( label_ExpValue, "레벨을 표시할 수 없습니다." );
			if( null != sprite_ExpBar )
			{
				sprite_ExpBar.fillAmount = 0.0f;
			}

			Debug.LogError( "!!--- ERROR ---!!" );
			Debug.DebugBreak();
		}
		else
		{
			long totalExp = levelData.exp;

			// 경험치 비율
			float currRate = Manage.Utility.GetCurrLevelExpRate( accountInfo.accountExp );

			bool maxLevel = ( Singleton< UserLevelTBL >.Inst.maxLevel == levelData.level );
			// At the table's max level, the text of key 929156 replaces the current/total pair.
			string expValue = ( false == maxLevel ) ? Manage.Utility.GetStringFormat( 991214, currExp, totalExp ) : Manage.Utility.GetString( 929156 );

			// The rate is scaled to a percentage and rounded; for example, a rate of 0.42 gives 42
			// beside the value text, and the same rate drives the bar fill.
			double per = ( currRate * 100.0f );
			UIUtil.SetText( label_ExpValue, 929206, expValue, Manage.Utility.RoundToInt( per ) );

			if( null != sprite_ExpBar )
			{
				sprite_ExpBar.fillAmount = currRate;
			}
		}
    }// ApplyMyExp()

	// 계정 획득 경험치
	private void ApplyAddExp()
	{
		long reward = mMatchMgr.gameReward.GetReward( GameReward.Type.EXP_Add );
		// Only a positive reward shows the value group; the label is still written with the
		// amount, even when it is zero.
		bool isValue = ( 0L < reward );
		UIUtil.SetActive( go_AddExpValueGroup, isValue );
		UIUtil.SetActive( go_AddExpEmptyGroup, !isValue );
		UIUtil.SetText( label_AddExp, 991215, reward );
	}// ApplyAddExp()

	// 계정 미션
	private void ApplyMission()
	{
		// Mission counts are written whether or not missions are in use; isUseMission only chooses
		// which group is visible.
		bool isValue = mMatchMgr.gameMission.isUseMission;
		UIUtil.SetActive( go_MissionValueGroup, isValue );
		UIUtil.SetActive( go_MissionEmptyGroup, !isValue );
		UIUtil.SetText( label_TotalMission, 991216, mMatchMgr.gameMission.missionCount );
		UIUtil.SetText( label_PassMission, 991217, mMatchMgr.gameMission.ClearCount() );
	}// ApplyMission()

	#endregion ////////////////////////////////////////////////////////// Private Method



	
	#region Resource Manage

	// 문자열 초기화
	private void InitStrings()
	{
		// Slots 0 to 8 of the reused string holder each get their own table key, set once from
		// Init.
		UnitStringUI.Set( unit_Strings, 0, 991204 );
		UnitStringUI.Set( unit_Strings, 1, 991205 );
		UnitStringUI.Set( unit_Strings, 2, 991206 );
		UnitStringUI.Set( unit_Strings, 3, 991207 );
		UnitStringUI.Set( unit_Strings, 4, 991208 );
		UnitStringUI.Set( unit_Strings, 5, 991209 );
		UnitStringUI.Set( unit_Strings, 6, 991210 );
		UnitStringUI.Set( unit_Strings, 7, 991211 );
		UnitStringUI.Set( unit_Strings, 8, 991212 );
	}// InitStrings()

	#endregion ////////////////////////////////////////////////////////// Resource Manage



	#region Action

	// 상세 보기
	public void OnClickDetailExp()
	{
		if( null == onOpenAccountExpBox )
		{
			return;
		}

		onOpenAccountExpBox();
	}// OnClickDetailExp()

	// 미션 보기
	public void OnClickDetailMission()
	{
		if( null == onOpenGameMissionBox )
		{
			return;
		}

		onOpenGameMissionBox();
	}// OnClickDetailMission()

	// 기본 사운드 확인
	public void OnOkSound()
	{
		AppSound.PlayUISound( UIEffectSound.Ok );
	}// OnOkSound()

	#endregion ////////////////////////////////////////////////////////// Action
}
