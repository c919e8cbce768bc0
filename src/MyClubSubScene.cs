/// <summary>
/// Base of the MyClub sub-scenes that MyClubScene switches between. bRootScene: entering it forgets
/// the remembered sub-scenes; bBackScene: leaving it remembers it for the back key.
/// </summary>
public abstract class MyClubSubScene
{
	/// <summary>
	/// The first members run as MyClubSceneUI.UIType does, with Load after Create; QuickMatch.Utility
	/// names tabs 19, 20, 21 and 24 (match start and result, season start, quick match) by value.
	/// </summary>
	public enum Type
	{
		Create,
		Load,
		MainMenu,
		TeamManageLineup,
		TeamManageStorageManage,
		TeamManageOption,
		TeamManageStaff,
		RecruitFAPlayer,
		AuctionRecruit,
		AuctionInterest,
		AuctionBid,
		AuctionHotIssue,
		AuctionRegist,
		RecruitTrade,
		PromoteTraining,
		PromoteTPChange,
		PromoteSkill,
		PromoteSPChange,
		VersusLobby,
		VersusMatchStart,
		VersusMatchResult,
		SeasonStart,
		SeasonLoad,
		SeasonMatchMain,
		SeasonMatchQuick,
		SeasonMatchFinish,
		SeasonMatchResult,
		SeasonSeriesResult,
		SeasonResult,
		SeasonInfo,
		SeasonRecord,
		SeasonLoading,
		TeamManageStorage,
		TeamManageInven,
		RecruitAuctionLobby,
		RecruitAuctionSearch,
		RecruitAuctionFavorite,
		RecruitAuctionRegist,
		RecruitAuctionBid,
		RecruitAuctionStar,
		VersusMain,
		VersusAction,
		VersusHighlight,
		SeasonCreate,
		SeasonLobby,
		SeasonFinish,
		Max,
	}

	public MyClubSubScene(MyClubScene scene, Type type, bool bRootScene, bool bBackScene)
	{
		this.scene = scene;
		this.type = type;
		isRootScene = bRootScene;
		isBackScene = bBackScene;
	}

	public Type type { get; private set; }
	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }

	protected MyClubScene scene { get; private set; }
	protected MyClubSceneUI sceneUI { get { return scene.sceneUI; } }
	protected MyClubSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected MyClubSceneManager sceneMgr { get { return scene.sceneMgr; } }
	protected MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	protected MyClub.RecruitAuction auctionMgr { get { return myClubMgr.auction; } }
	protected MyClub.Season seasonMgr { get { return myClubMgr.season; } }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }
	public virtual void Adjust() { }

	/// <summary>
	/// True when the sub-scene handled the back key itself.
	/// </summary>
	public virtual bool Back() { return false; }
}
