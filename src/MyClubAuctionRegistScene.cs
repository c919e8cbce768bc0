using MyClub;

/// <summary>
/// 영입 - 경매장 - 선수판매: the player's own goods; a finished one is collected, a running one cancelled.
/// </summary>
public class MyClubAuctionRegistScene : MyClubAuctionGoodsScene<MyClubAuctionRegistSceneUI>
{
	public MyClubAuctionRegistScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	protected override MyClubSceneUI.UIType uiType { get { return MyClubSceneUI.UIType.AuctionRegist; } }

	protected override void SendList(int page)
	{
		sceneProtocol.OnSend_R_AUCTION_REGIST_LIST();
	}

	protected override void OnGoodsAction(AuctionGoods goods)
	{
		switch (goods.sellState)
		{
			case SellState.Fail:
			case SellState.Success:
				sceneProtocol.OnSend_R_AUCTION_RECV_SELLER(goods.tradeNo);
				break;

			case SellState.Ing:
				MessageBoxUI.Open(MsgType.OkCancel, (MsgID id) =>
				{
					if (MsgID.Ok == id)
						sceneProtocol.OnSend_R_AUCTION_REGIST_CANCEL(goods.tradeNo);
				}, Manage.Utility.GetString(930409));
				break;
		}
	}
}
