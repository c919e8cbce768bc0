/*
 * Drives one auction goods-list sub-scene over a page UI of type T; subclasses choose the UI type
 * and how a page is requested. Enter activates the UI, wires its callbacks to this scene, hides
 * it, resets the search and asks for page 1. Apply later shows and fills the UI, Refresh and
 * Adjust_Interest pass straight through, and Exit tears it down. Clicks become protocol sends
 * (goods info, buy history, favourite add or remove) or sub-scene changes.
 */
using MyClub;

/// <summary>
/// Base of the auction list sub-scenes: shows one goods list page, asks it again on refresh,
/// marks favourites and opens a card's detail.
/// </summary>
public abstract class MyClubAuctionGoodsScene<T> : MyClubSubScene, IScene where T : MyClubAuctionPageUI
{
	public MyClubAuctionGoodsScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
		searchInfo = new AuctionGoodsSearch();
	}

	public T subSceneUI { get; private set; }
	public AuctionGoodsSearch searchInfo { get; private set; }

	protected abstract MyClubSceneUI.UIType uiType { get; }
	protected AuctionManager goodsMgr { get { return myClubMgr.auctionMgr; } }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930485, null, null);

		// When no UI comes back, the callbacks stay unwired, but the default search and the page
		// request still run.
		subSceneUI = sceneUI.ActiveSubSceneUI<T>(uiType, true);
		if (null != subSceneUI)
		{
			subSceneUI.onGoodsAction = OnGoodsAction;
			subSceneUI.onGoodsExpire = OnGoodsExpire;
			subSceneUI.onRefresh = OnRefresh;
			subSceneUI.onClickRecord = OnClickRecord;
			subSceneUI.onClickInterest = OnClickInterest;
			subSceneUI.onCardLongPress = OnCardLongPress;
			subSceneUI.onClickTab = OnClickTab;
			// Hidden until the list arrives.
			subSceneUI.SetActive(false);
		}

		// The search is reset before the request, so every entry starts from the default filter.
		OnDefaultSearch();
		SendList(1);
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			// The UI is cleared and deactivated before the reference is dropped and base.Exit
			// runs.
			subSceneUI.Clear();
			sceneUI.InactiveSubSceneUI<T>(uiType);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		// Back always leaves for the main menu and reports the back as handled; OnMove always
		// returns false.
		scene.ChangeSubScene(Type.MainMenu, false);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	public void Apply()
	{
		if (null != subSceneUI)
		{
			// Apply is the only place that shows again the UI hidden in Enter.
			subSceneUI.SetActive(true);
			subSceneUI.Apply();
		}
	}

	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Refresh();
	}

	public void Adjust_Interest()
	{
		if (null != subSceneUI)
			subSceneUI.Adjist_Interest();
	}

	/// <summary>
	/// The list asks for every card of both sale types.
	/// </summary>
	public virtual void OnDefaultSearch()
	{
		searchInfo.SetDefault(null);
	}

	protected abstract void SendList(int page);

	/// <summary>
	/// Subclasses may override this; by default it asks the server for the goods by its trade
	/// number.
	/// </summary>
	protected virtual void OnGoodsAction(AuctionGoods goods)
	{
		sceneProtocol.OnSend_R_AUCTION_GOODS_INFO(goods.tradeNo);
	}

	/// <summary>
	/// An expiring row reloads from page 1, whatever page is showing.
	/// </summary>
	private void OnGoodsExpire(AuctionGoods goods)
	{
		SendList(1);
	}

	private void OnRefresh()
	{
		// The UI's OnActionTimer runs before page 1 is requested again.
		subSceneUI.OnActionTimer();
		SendList(1);
	}

	private void OnClickRecord()
	{
		sceneProtocol.OnSend_R_AUCTION_HISTORY_BUY();
	}

	private void OnClickInterest(PlayerBase pBase)
	{
		// OnInterestCheck decides for the card which of the two callbacks runs, remove or add.
		MyClub.Utility.OnInterestCheck(pBase,
			(int cardTID) => { sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(cardTID); },
			(int cardTID) => { sceneProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(cardTID); });
	}

	private void OnCardLongPress(PlayerBase pBase)
	{
		if (null == pBase)
			return;

		// The shared setInfo is filled for another club's card, opened on the Stat view; a null
		// card returns above.
		PlayerDetailBoxUI.SetInfo info = PlayerDetailBoxUI.setInfo;
		info.isMyPlayer = false;
		info.pBase = pBase;
		info.currType = PlayerDetailBoxUI.UIType.Stat;
		PlayerDetailBoxUI.Open(info);
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
