/*
 * Shows the player's own auction listings and lets them list one more card or settle a listing.
 * OnClickRegist opens a one-card picker over the inventory cards that can be listed and asks for
 * that card's regist info. OnGoodsAction collects a finished listing or cancels a running one.
 */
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

	public override void Enter()
	{
		base.Enter();

		if (null != subSceneUI)
			subSceneUI.onClickRegist = OnClickRegist;
	}

	/// <summary>
	/// The page is not used: the regist list is asked for whole.
	/// </summary>
	protected override void SendList(int page)
	{
		sceneProtocol.OnSend_R_AUCTION_REGIST_LIST();
	}

	/// <summary>
	/// One card of the inventory is picked; its price range comes back with the regist box.
	/// </summary>
	private void OnClickRegist()
	{
		SmallCardListBoxUI.SetInfo setInfo = SmallCardListBoxUI.GetSetInfo();
		if (null != setInfo)
		{
			setInfo.Reset();
			setInfo.titleNo = 930405;
			setInfo.okNo = 930406;
			setInfo.errorTitleNo = 930408;
			setInfo.errorMsgNo = 930407;
			setInfo.countMsgNo = 930091;
			setInfo.emptyMsgNo = 930497;
			setInfo.isSortDesc = true;
			setInfo.isSelMove = true;
			setInfo.selectCount = 1;
			setInfo.lstPlayerBase = MyClub.Utility.GetAuctionRegistable(myClubMgr.roster.GetInvenPlayers());
			// Only the first picked card is sent, matching selectCount of one; an empty pick sends
			// nothing.
			setInfo.onOk = (lst) =>
			{
				if (0 < lst.Count)
					sceneProtocol.OnSend_R_AUCTION_REGIST_INFO(lst[0].cardTID, lst[0].cardUID);
			};
		}
		SmallCardListBoxUI.Open(setInfo);
	}

	protected override void OnGoodsAction(AuctionGoods goods)
	{
		switch (goods.sellState)
		{
			// A failed or sold listing is settled the same way, collected by its trade number.
			case SellState.Fail:
			case SellState.Success:
				sceneProtocol.OnSend_R_AUCTION_RECV_SELLER(goods.tradeNo);
				break;

			case SellState.Ing:
				// A running listing is cancelled only when the player answers Ok.
				MessageBoxUI.Open(MsgType.OkCancel, (MsgID id) =>
				{
					if (MsgID.Ok == id)
						sceneProtocol.OnSend_R_AUCTION_REGIST_CANCEL(goods.tradeNo);
				}, Manage.Utility.GetString(930410), Manage.Utility.GetString(930409));
				break;
		}
	}
}
