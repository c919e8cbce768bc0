/*
 * Fills the auction page with the auction manager's interest list and tags its rows as Interest.
 * Apply sets the page, rows, refresh control and tab; Refresh only redoes the page and rows. Prev
 * and Next page through the same list.
 */
using MyClub;

/// <summary>
/// The interest goods list of the auction.
/// </summary>
public class MyClubAuctionInterestSceneUI : MyClubAuctionPageUI
{
	/// <summary>
	/// Read on every access, so the page always uses the manager's current list.
	/// </summary>
	private AuctionGoodsList goodsList { get { return Singleton<MyClubManager>.Inst.auctionMgr.interest; } }

	public override void Apply()
	{
		base.Apply();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Interest);
		SetRefresh();
		SetTab();
	}

	public override void Refresh()
	{
		base.Refresh();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Interest);
	}

	public override void SetTab()
	{
		base.SetTab();

		if (null != uiTab)
			uiTab.Apply(Utility.GetSubSceneTypeList(MyClubSubScene.Type.AuctionInterest), MyClubSubScene.Type.AuctionInterest);
	}

	public void OnClickPrev()
	{
		// true pages back and false pages forward, on the same list and row type.
		Refreh_Page(true, goodsList.lst, MyClubAuctionGoodsUI.Type.Interest);
	}

	public void OnClickNext()
	{
		Refreh_Page(false, goodsList.lst, MyClubAuctionGoodsUI.Type.Interest);
	}
}
