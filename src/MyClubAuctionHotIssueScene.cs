/// <summary>
/// 영입 - 경매장 - 실시간 핫이슈: the week's most traded cards, a page at a time.
/// </summary>
public class MyClubAuctionHotIssueScene : MyClubSubScene, IScene
{
	/// <summary>
	/// One hot card: how it ranks (type), which card and its figure.
	/// </summary>
	public class SlotData
	{
		public SlotData(byte type, int cardTID, long value)
		{
			this.type = type;
			this.cardTID = cardTID;
			this.value = value;
		}

		public byte type { get; private set; }
		public int cardTID { get; private set; }
		public long value { get; private set; }
	}

	public MyClubAuctionHotIssueScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubAuctionHotIssueSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930485, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubAuctionHotIssueSceneUI>(MyClubSceneUI.UIType.AuctionHotIssue, true);
		if (null != subSceneUI)
		{
			subSceneUI.onClickTab = OnClickTab;
			subSceneUI.onClickPage = OnClickPage;
		}

		sceneProtocol.OnSend_R_AUCTION_HOT_ISSUE_PLAYER(0);
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubAuctionHotIssueSceneUI>(MyClubSceneUI.UIType.AuctionHotIssue);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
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

	public void RefreshPage(Net.AuctionHotIssueInfo info)
	{
		if (null != subSceneUI)
			subSceneUI.Apply(info);
	}

	public void Adjust_Interest()
	{
		if (null != subSceneUI)
			subSceneUI.Adjust_Interest();
	}

	/// <summary>
	/// pagePivot 0 is this week; 1 the week before.
	/// </summary>
	private void OnClickPage(byte pagePivot)
	{
		sceneProtocol.OnSend_R_AUCTION_HOT_ISSUE_PLAYER(pagePivot);
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
