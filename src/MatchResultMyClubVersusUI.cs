/*
 * Shows the MyClub versus report page, switching between a placement view and a rank match view.
 * Load creates the page once and caches it in a static field, and later Load calls return that
 * instance and ignore their arguments until Clear resets the field. Apply stores the match manager
 * and chooses the view from the MyClubManager singleton's placement flag, not from the match data.
 * Each view shows its own groups and hides the other's, so switching views leaves none of the
 * other view's groups visible. Reward figures in the rank view come from the match manager's
 * gameReward.
 */
using System;
using UnityEngine;
using Lorrotix.UI;
using Unit;
using Match;
using Manage;

/// <summary>
/// 마이클럽 승격전 리포트 정보
/// </summary>
public class MatchResultMyClubVersusUI : UIBase, IMatchResultPageUI
{
	#region Singleton & Factory

	// --- 인스턴스
	private static MatchResultMyClubVersusUI mInstance = null;
	// --- 리소스 ID( 테이블 키 )
	private const int RESC_TID = 9009;



	// --- 생성
	public static MatchResultMyClubVersusUI Load( GameObject parents = null )
    {
        // MakeUI runs only when no instance is cached.
        if( null == mInstance )
        {
			mInstance = MakeUI<MatchResultMyClubVersusUI>( parents, new UIResc( RESC_TID ), true );
		}

        return mInstance;
    }// Load()

	// --- 생성( 인덱스, 뷰포트 )
	public static MatchResultMyClubVersusUI Load( UIManager uiMgr, int index, GameObject parents = null )
	{
		if( null == mInstance )
		{
			// A missing uiMgr gives null only when nothing is cached yet; an existing instance is
			// returned regardless.
			if( null == uiMgr )
			{
				return null;
			}

			mInstance = uiMgr.Active<MatchResultMyClubVersusUI>( index, new UIResc( RESC_TID ), parents, true );
		}

		return mInstance;
	}// Load()

	#endregion ////////////////////////////////////////////////////////// Singleton & Factory



	#region Variables

		// --- UI 문자열 모음
		[SerializeField] private UnitStringUI unit_Strings = null;

		// --- 랭크 포인트 그룹
		[SerializeField] private GameObject go_RankMatchPoint = null;
		// --- 보상 정보 있음
		[SerializeField] private GameObject go_RankMatchReward = null;
		// --- 보상 정보 없음
		[SerializeField] private GameObject go_RankEmptyReward = null;
		/// <summary>
		/// The two placement groups are shown only by ActivePlacement and hidden by
		/// ActiveRankMatch.
		/// </summary>
		[SerializeField] private GameObject go_PlacementPoint = null;
		[SerializeField] private GameObject go_PlacementReward = null;
		// --- 잔여 포인트 표시
		[SerializeField] private UILabel label_Point = null;
		// --- 보상 표시
		[SerializeField] private UILabel label_Reward = null;
		// --- 배치고사 회차 표시
		[SerializeField] private UILabel label_Placement = null;
		// --- 보상 아이템 정보
		[SerializeField] private UnitItemUI unit_Reward = null;

	

		// --- 참조 매치 매니저
		private Match.DataManager mMatchMgr = null;

		// --- 상세 팝업
		public Action onOpenVersusDetailBox = null;

	#endregion ////////////////////////////////////////////////////////// Variables




	#region property

	// --- 참조
	private MyClubManager mModeMgr
	{
		get { return Singleton<MyClubManager>.Inst; }
	}

	// --- 배치고사 여부
	private bool isPlacement
	{
		get { return mModeMgr.placementMatch.matchInfo.isPlacemnetMatch; }
	}

	#endregion ////////////////////////////////////////////////////////// property




	#region Init & Clear

	// --- 초기화
	public override void Init()
    {
        base.Init();

		InitStrings();
	}// Init()

	// --- 정리
	public override void Clear()
    {
		mMatchMgr = null;
		// Resetting the static field lets the next Load build a new instance; Reset reaches this
		// step through Clear.
		mInstance = null;

		base.Clear();
	}// Clear()

	#endregion ////////////////////////////////////////////////////////// Init & Clear


	
	#region Data Management

	// --- MatchResultPopupUI 에서 갱신 요청
	public void Apply( Match.DataManager matchMgr )
	{
		mMatchMgr = matchMgr;

		if( null == mMatchMgr )
		{
			return;
		}

		// The branch depends on MyClubManager state, while the null check above guards the rank
		// view's reads of gameReward.
		if( isPlacement )
		{
			ActivePlacement();
		}
		else
		{
			ActiveRankMatch();
		}
	}// Apply()

	// --- 다시 생성된다
	public void Reset()
	{
		Clear();
	}// Reset()


	
	#endregion ////////////////////////////////////////////////////////// Data Management



	#region Private Method

	// --- 배치고사 정보
	private void ActivePlacement()
	{
		// 랭크 정보 
		UIUtil.SetActive( go_RankMatchPoint, false );
		UIUtil.SetActive( go_RankMatchReward, false );
		UIUtil.SetActive( go_RankEmptyReward, false );

		// 배치 정보
		UIUtil.SetActive( go_PlacementPoint, true );
		UIUtil.SetActive( go_PlacementReward, true );

		// 현재 배치고사 회차
		int curr = mModeMgr.placementMatchRec.GetCurrRound( mModeMgr.versus.curVersus );
		// The current round is looked up for the ongoing versus entry, and the total comes from
		// the MyClub common define table.
		int total = MyClubCommonDefineTBL.GetData( MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT );
		// $1/$2
		UIUtil.SetText( label_Placement, 991229, curr, total );
	}// ActivePlacement()

	// --- 랭크 매치 정보
	public void ActiveRankMatch()
	{
		// 잔여 포인트
		int rankPoint = (int)mMatchMgr.gameReward.GetReward( GameReward.Type.MyClubRankPoint_Remain );

		// 보상
		int itemID = ItemTBL.goldTID;
		int rewardValue = 0;
		int masteryPer = 0;

		// Only reward decides whether the reward group appears; a reward of 0 shows the empty
		// group and leaves label_Reward and unit_Reward untouched.
		int reward = (int)mMatchMgr.gameReward.GetReward( GameReward.Type.MyClubReward_Add );

		// 숙련도 보상
		int totalReward = (int)mMatchMgr.gameReward.GetReward( GameReward.Type.MyClubReward_Mastery, out masteryPer );

		bool isValue = ( 0 < reward );

		// 랭크 그룹
		UIUtil.SetActive( go_RankMatchPoint, true );
		// $1P
		UIUtil.SetText( label_Point, 991230, rankPoint );

		// 보상 그룹
		UIUtil.SetActive( go_RankMatchReward, isValue );
		UIUtil.SetActive( go_RankEmptyReward, !isValue );
		if( isValue == true )
		{
			if( null != unit_Reward )
			{
				unit_Reward.Apply( itemID );
			}

			ItemData itemData = ItemTBL.GetData( itemID );
			// Example: a reward of 1500 gives the GetNumberString text followed by the gold item's
			// name, and with masteryPer 10 that string and 10 fill key 991231.
			string rewardStr = string.Format( "{0} {1}", Manage.Utility.GetNumberString( reward ), itemData.itemName );
			if( 0 < masteryPer )
			{
				// $1보상 ( 숙련도 +$2% )
				UIUtil.SetText( label_Reward, 991231, rewardStr, masteryPer );
			}
			else
			{
				UIUtil.SetText( label_Reward, rewardStr );
			}
		}

		// 배치고사 그룹
		UIUtil.SetActive( go_PlacementPoint, false );
		UIUtil.SetActive( go_PlacementReward, false );
	}// ActiveRankMatch()

	#endregion ////////////////////////////////////////////////////////// Private Method



	#region Resource Manage

	// --- 문자열 초기화
	private void InitStrings()
	{
		// Slots 0 to 7 get consecutive table keys, set once from Init.
		UnitStringUI.Set( unit_Strings, 0, 991221 );
		UnitStringUI.Set( unit_Strings, 1, 991222 );
		UnitStringUI.Set( unit_Strings, 2, 991223 );
		UnitStringUI.Set( unit_Strings, 3, 991224 );
		UnitStringUI.Set( unit_Strings, 4, 991225 );
		UnitStringUI.Set( unit_Strings, 5, 991226 );
		UnitStringUI.Set( unit_Strings, 6, 991227 );
		UnitStringUI.Set( unit_Strings, 7, 991228 );
	}// InitStrings()
	#endregion ////////////////////////////////////////////////////////// Resource Manage



	#region Action

	// --- 상세 보기
	public void OnClickVersusDetail()
	{
		// A null callback makes the button do nothing.
		if( null == onOpenVersusDetailBox )
		{
			return;
		}

		onOpenVersusDetailBox();
	}// OnClickVersusDetail()

	// --- 기본 확인 사운드
	public void OnOkSound()
	{
		AppSound.PlayUISound( UIEffectSound.Ok );
	}// OnOkSound()

	#endregion ////////////////////////////////////////////////////////// Action
}
