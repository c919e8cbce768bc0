/*
 * Runs the main menu scene. Start registers the scene, plays music, initializes app data on first
 * entry, keeps the screen awake, builds the scene UI and protocol handler, then opens banners
 * after a delay. The scene UI reports content picks and back-key locking through callbacks wired
 * in Initialize. OnBack either ignores the key while locked or shows the exit prompt. Update
 * watches a packet cache flag set during Initialize and then re-initializes the entry UI.
 */
using System.Collections;
using UnityEngine;
using Manage;
using Unit;

public class MainMenuScene : MonoBehaviour, IScene
{
    /// <summary>
    /// Static, so it is shared by every MainMenuScene instance and keeps its value when the scene
    /// is loaded again; the banner is shown only while it is still false.
    /// </summary>
    private static bool isShowMainBanner;

    #region API & override IScene.
    public MainMenuSceneUI sceneUI { get; private set; }
	public MainMenuSceneProtocol sceneProtocol { get; private set; }

    private void Start()
    {
        AppScene.Push(this);
        AppSound.PlayRandomBGM();

        // App data and main UI settings are initialized only when AppData is not yet valid.
        if (!AppData.isValid)
        {
            AppData.Initialize();
            MainUI.SettingUI();
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Initialize();
        StartCoroutine(OpenBanners());
    }

    private IEnumerator OpenBanners()
    {
        Lorrotix.Platform.GPSDK.PushLog("[MainMenuScene] OpenBanners start");

        // Banners open one second after Start, not in the same frame.
        yield return new WaitForSeconds(1);
        
        // 사전 등록 배너는 메인 메뉴에서만 한번 띄우면 됨.
        if (!isShowMainBanner)
        {
            string[] pages = { "main" };
            BannerSystem.Set(pages);
            BannerSystem.ShowBanner();
        }
        
        isShowMainBanner = true;

        Lorrotix.Platform.GPSDK.PushLog("[MainMenuScene] OpenBanners end");
    }

    /// <summary>
    /// 초기화.
    /// </summary>
    /// <returns></returns>
    bool Initialize()
	{
		// 메인 UI 생성.
        sceneUI = MainUI.ActiveUI<MainMenuSceneUI>(UI.MainMenuScene,
            new UIResc("MainMenu", "MainMenuSceneUI"), 1, true, false);
        // Callbacks are assigned before Init and Apply so the UI can use them during setup.
        if (sceneUI != null)
		{
            sceneUI.onEnterContents = OnEnterContents;
            sceneUI.onLockBackKey = SetLockBackKey;
            sceneUI.Init();
            sceneUI.Apply();

            MainTopUI.Active(929003); // 홈.
            MainTopUI.HideBackButton();
            MainTopUI.DisableHome();

            BroadcastUI.Active();
            MissionGuideUI.Active();
        }

		// 프로토콜 핸들러 생성.
		sceneProtocol = new MainMenuSceneProtocol();
		if (!sceneProtocol.Initialize(this))
		{
		}

        GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, false);

        // 사전치기.
        if (Singleton<UserInfo>.Inst.isCreate)
        {
            Singleton<UserInfo>.Inst.isCreate = false;
            MissionGuideUI.Tutorial();
            DataCenter.Inst.dashboardMgr.isEnterOpen = true;
        }
        else
        {
            DashBoardUI.AutoOpen();
        }

        MissionGuideUI.Action();

        // The flag is set before the two brief-info requests, and Update acts on it by resetting
        // the cache and re-initializing the entry UI.
        packetCacheMgr.SetFlag(PacketCacheManager.Flag.ON_ENTER_MAINMENU);
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_BRIEF_TODAY_INFO();
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_SEASON_BRIEF_INFO();

        return true;
	}

    private void OnDestroy()
    {
        if (sceneUI != null)
        {
            sceneUI = null;
            MainUI.CleanUIs();
        }

        if (sceneProtocol != null)
        {
            sceneProtocol.Destroy();
            sceneProtocol = null;
        }
    }

    private void Update()
    {
        if (packetCacheMgr.CheckFlag(PacketCacheManager.Flag.ON_ENTER_MAINMENU))
        {
            packetCacheMgr.Reset();
            if (null != sceneUI && null != sceneUI.entryUI)
                sceneUI.entryUI.Init();
        }
    }

    private void FixedUpdate()
	{
	}

	private void OnDrawGizmos()
	{
	}

	private void OnApplicationPause(bool pauseStatus)
    {
	}
	
	private void OnPauseEvent(bool isPause)
	{
	}

	/// <summary>
	/// Returns true in both branches; while the back key is locked it only logs.
	/// </summary>
	public bool OnBack()
	{
        if (isBackLock)
        {
            Debug.LogError("[TEST] Back Key is Locked.");
            return true;
        }

        AppMaster.ShowGameExit();
		return true;		
	}

	public bool OnMove(int subScene, int subTab)
	{
		return true;
	}
    #endregion

    private bool isBackLock { get; set; }
    private PacketCacheManager packetCacheMgr { get { return Singleton<PacketCacheManager>.Inst; } }

    /// <summary>
    /// Called by the scene UI through onLockBackKey; MainMenuSceneUI.OnUnlockBack passes false.
    /// </summary>
    public void SetLockBackKey(bool bLock)
    {
        isBackLock = bLock;
    }

    /// <summary>
    /// Maps an entry pick to a scene load. League and ClubUnion load nothing, and index is not used
    /// by any branch.
    /// </summary>
    private void OnEnterContents(MainMenuEntryUI.Contents type, int index = -1)
    {
        switch (type)
        {
            case MainMenuEntryUI.Contents.QuickMatch:
                AppScene.Load(SceneType.QuickMatchSceneX, 1);
                break;

            // 나의 클럽.
            case MainMenuEntryUI.Contents.MyClub:
                AppScene.Load(SceneType.MyClubScene);
                break;

            // 리그.
            case MainMenuEntryUI.Contents.League:
                break;

            // 공동체.
            case MainMenuEntryUI.Contents.ClubUnion:
                break;

            // 이벤트 매치.
            case MainMenuEntryUI.Contents.EventMatch:
                // Clears the room-enter flag before loading the championship scene in its event
                // match sub scene.
                Singleton<ChampionshipManager>.Inst.joinInfo.isRoomEnter = false;
                AppScene.Load(SceneType.ChampionshipScene, (int)ChampionshipScene.SubScene.EventMatch, true);
                break;

            // 챌린지.
            case MainMenuEntryUI.Contents.Challenge:
                AppScene.Load(SceneType.ChallengeScene, 0);
                break;

            // 지금 할 수 있는 것.
            case MainMenuEntryUI.Contents.Today:
                AppScene.Load(SceneType.TodayModeScene, (int)TodayModeScene.SubScene.TodayList);
                break;
        }
    }

    public static void RefreshMoney()
    {
        if (AppScene.sceneType != SceneType.MainMenuScene)
            return;
    }

    /// <summary>
    /// 알림 갱신.
    /// </summary>
    public static void RefreshNoti()
    {
        MainMenuScene mainMenuScene = AppScene.scene as MainMenuScene;
        HomeMenuBoxUI homeMenuBoxUI = MainUI.GetUI<HomeMenuBoxUI>(UI.HomeMenuBoxUI);

        if (null != mainMenuScene && null != mainMenuScene.sceneUI
            && null != mainMenuScene.sceneUI.quickMenuUI)
        {
            mainMenuScene.sceneUI.quickMenuUI.RefreshNotiCount();
        }

        if (null != homeMenuBoxUI && homeMenuBoxUI.isActive
            && null != homeMenuBoxUI.quickMenuUI)
        {
            homeMenuBoxUI.quickMenuUI.RefreshNotiCount();
        }
    }
}
