/*
 * Fills the auction page with the auction manager's recruit list and tags its rows as Recruit.
 * Apply sets the page, rows, refresh control and tab; Refresh only redoes the page and rows. Prev
 * and Next page through the same list.
 */
using MyClub;

/// <summary>
/// The recruit goods list of the auction.
/// </summary>
public class MyClubAuctionRecruitSceneUI : MyClubAuctionPageUI
{
	/// <summary>
	/// Read on every access, so the page always uses the manager's current list.
	/// </summary>
	private AuctionGoodsList goodsList { get { return Singleton<MyClubManager>.Inst.auctionMgr.recruit; } }

	public override void Apply()
	{
		base.Apply();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Recruit);
		SetRefresh();
		SetTab();
	}

	public override void Refresh()
	{
		base.Refresh();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Recruit);
	}

	public override void SetTab()
	{
		base.SetTab();

		if (null != uiTab)
			uiTab.Apply(Utility.GetSubSceneTypeList(MyClubSubScene.Type.AuctionRecruit), MyClubSubScene.Type.AuctionRecruit);
	}

	public void OnClickPrev()
	{
		// true pages back and false pages forward, on the same list and row type.
		Refreh_Page(true, goodsList.lst, MyClubAuctionGoodsUI.Type.Recruit);
	}

	public void OnClickNext()
	{
		Refreh_Page(false, goodsList.lst, MyClubAuctionGoodsUI.Type.Recruit);
	}
}
