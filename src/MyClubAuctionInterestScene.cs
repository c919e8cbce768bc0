/// <summary>
/// 영입 - 경매장 - 관심선수: the goods of the cards the player follows.
/// </summary>
public class MyClubAuctionInterestScene : MyClubAuctionGoodsScene<MyClubAuctionInterestSceneUI>
{
	public MyClubAuctionInterestScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	protected override MyClubSceneUI.UIType uiType { get { return MyClubSceneUI.UIType.AuctionInterest; } }

	/// <summary>
	/// The followed cards, of both sale types.
	/// </summary>
	public override void OnDefaultSearch()
	{
		searchInfo.SetDefault(goodsMgr.interest.lstCardTID);
	}

	protected override void SendList(int page)
	{
		sceneProtocol.OnSend_R_AUCTION_FAVORITE_SEARCH(searchInfo.lstRes, page, searchInfo.lstsellType);
	}
}
