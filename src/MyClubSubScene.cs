/// <summary>
/// Base of the MyClub sub-scenes that MyClubScene switches between.
/// </summary>
public abstract class MyClubSubScene : SubScene<MyClubScene, MyClubSubScene.Type>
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

	public MyClubSubScene(MyClubScene scene, Type type, bool bRootScene, bool bBackScene) : base(scene, type, bRootScene, bBackScene)
	{
	}

	protected MyClubSceneUI sceneUI { get { return scene.sceneUI; } }
	protected MyClubSceneProtocol sceneProtocol { get { return scene.sceneProtocol; } }
	protected MyClubSceneManager sceneMgr { get { return scene.sceneMgr; } }
	protected MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
	protected MyClub.RecruitAuction auctionMgr { get { return myClubMgr.auction; } }
	protected MyClub.Season seasonMgr { get { return myClubMgr.season; } }

	public virtual void Adjust() { }
}
