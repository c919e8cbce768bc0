/// <summary>
/// 영입 - 경매장 - 선수구입: the goods on sale, by the default list.
/// </summary>
public class MyClubAuctionRecruitScene : MyClubAuctionGoodsScene<MyClubAuctionRecruitSceneUI>
{
	public MyClubAuctionRecruitScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	protected override MyClubSceneUI.UIType uiType { get { return MyClubSceneUI.UIType.AuctionRecruit; } }

	protected override void SendList(int page)
	{
		sceneProtocol.OnSend_R_AUCTION_DEFAULT_LIST(page);
	}
}
