/*
 * Fills the auction page with the auction manager's regist list and tags its rows as Regist. Apply
 * sets the page, rows, refresh control and tab; Refresh only redoes the page and rows. Prev and
 * Next page through the same list, and the register button calls out through onClickRegist.
 */
using MyClub;

/// <summary>
/// The regist goods list of the auction.
/// </summary>
public class MyClubAuctionRegistSceneUI : MyClubAuctionPageUI
{
	/// <summary>
	/// Read on every access, so the page always uses the manager's current list.
	/// </summary>
	private AuctionGoodsList goodsList { get { return Singleton<MyClubManager>.Inst.auctionMgr.regist; } }

	/// <summary>
	/// Nothing happens on the register button while this is unset.
	/// </summary>
	public System.Action onClickRegist;

	public override void Apply()
	{
		base.Apply();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Regist);
		SetRefresh();
		SetTab();
	}

	public override void Refresh()
	{
		base.Refresh();

		SetPage(goodsList.lst, goodsList.lst.Count);
		SetGoodsList(setInfo.lstCurrPage, MyClubAuctionGoodsUI.Type.Regist);
	}

	public override void SetTab()
	{
		base.SetTab();

		if (null != uiTab)
			uiTab.Apply(Utility.GetSubSceneTypeList(MyClubSubScene.Type.AuctionRegist), MyClubSubScene.Type.AuctionRegist);
	}

	public void OnClickPrev()
	{
		// true pages back and false pages forward, on the same list and row type.
		Refreh_Page(true, goodsList.lst, MyClubAuctionGoodsUI.Type.Regist);
	}

	public void OnClickNext()
	{
		Refreh_Page(false, goodsList.lst, MyClubAuctionGoodsUI.Type.Regist);
	}

	/// <summary>
	/// Puts another card of the inventory up for sale.
	/// </summary>
	public void OnClickRegist()
	{
		if (null != onClickRegist)
			onClickRegist();
	}
}
