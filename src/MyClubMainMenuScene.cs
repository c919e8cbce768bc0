/*
 * Runs the club main menu sub-scene. Enter sets a packet-cache flag and sends the scout,
 * auction-registration and season-brief requests. Execute checks that flag; when the check passes,
 * it resets the cache manager and calls Initialize. Initialize activates the main-menu UI,
 * connects its click callbacks back to this class and applies it. Exit deactivates the UI and
 * drops the reference, so Refresh does nothing until Initialize runs again.
 */
using Net;
using UnityEngine;

/**
* @brief 내구단 메인
*/
public class MyClubMainMenuScene : MyClubSubScene, IScene
{
	public MyClubMainMenuScene(MyClubScene _scene, MyClubSubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}


	public MyClubMainMenuSceneUI subSceneUI { get; private set; }
	private PacketCacheManager packetCacheMgr { get { return Singleton<PacketCacheManager>.Inst; } }


	public override void Enter()
	{
		base.Enter();

		// The flag is set before the three requests go out, so the check in Execute can see it on
		// a later frame.
		packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_MYCLUB_MAINMENU);

		sceneProtocol.OnSend_R_MYCLUB_SCOUT_INFO();
		sceneProtocol.OnSend_R_AUCTION_REGIST_LIST();
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_SEASON_BRIEF_INFO();
	}


	public override void Execute()
	{
		base.Execute();

		if (packetCacheMgr.CheckFlag(PacketCacheManager.Flag.ON_ENTER_MYCLUB_MAINMENU))
		{
			// Reset runs before Initialize. Initialize is reached only on a frame where the flag
			// check passes.
			packetCacheMgr.Reset();
			Initialize();
		}
	}


	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubMainMenuSceneUI>(MyClubSceneUI.UIType.MainMenu);
			// Clearing the reference makes Refresh skip Apply while the UI is inactive.
			subSceneUI = null;
		}
		base.Exit();
	}


	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}


	public override void Adjust()
	{
		base.Adjust();
	}


	public void Refresh()
	{
		if (null != subSceneUI)
		{
			subSceneUI.Apply();
		}
	}


	public bool OnBack()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}


	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}


	bool Initialize()
	{
		// The UI can come back null. In that case the callback wiring and Apply are skipped, but
		// the top bar and the create-state step below still run.
		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubMainMenuSceneUI>(MyClubSceneUI.UIType.MainMenu, true);
		if (null != subSceneUI)
		{
			subSceneUI.onClickContents = OnClickContents;
			subSceneUI.onOpenShop = OnOpenShop;
			subSceneUI.Apply();
		}

		MainTopUI.Active(930172, null, null);

		// A club still marked NowCreate is moved to WasCreated when this menu is initialized.
		if (myClubMgr.createState == MyClub.CreateState.NowCreate)
		{
			myClubMgr.SetCreate(MyClub.CreateState.WasCreated);
		}
		return true;
	}


	void OnClickBack()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
	}


	void OnClickContents(MyClubSubScene.Type contents, bool forced)
	{
		scene.ChangeSubScene(contents, false);
	}


	void OnOpenShop()
	{
		ShopBox.SetInfo setInfo = ShopBoxUI.GetSetInfo();
		if (setInfo != null)
		{
			ShopIntroData introData = ShopIntroTBL.GetData(ShopIntro.MyClub_Main);
			// A missing intro entry falls back to kind 0 and category 0.
			int shopKind = introData == null ? 0 : introData.shopKind;
			int shopCategory = introData == null ? 0 : introData.shopCategory;
			setInfo.Set(shopKind, shopCategory);
		}
		// Open is called even when GetSetInfo returned null.
		ShopBoxUI.Open(setInfo);
	}
}
