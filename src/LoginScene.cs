/*
 * Drives the login scene. Start registers the scene and calls Initialize, which sets up the SDK,
 * network, UI, protocol and a state machine of login sequences that starts at SEQ_ANALISYS_PATCH.
 * Login buttons go through OnLogin to FieldSDK.Login, whose success callback TryServerConnect
 * connects to the game server, and a successful connect moves the machine to SEQ_LOGIN.
 * LoadComplete and LoginCompelte then mark login as done and update the UI. A tutorial match can
 * be started from the UI or with F12, and it loads the play scene additively on top of this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrotix.Platform;
using Lorrotix.Platform.GPConstants;

using Match;

public class LoginScene : MonoBehaviour, IScene
{
	/// <summary>
	/// Number of IncreaseLoadCount calls needed before isLoadComplete turns true.
	/// </summary>
	readonly int	loadCompleteCount = 5;

	public LoginSceneUI			sceneUI { get; private set; }
	public LoginSceneProtocol	sceneProtocol { get; private set; }
	public TStateManager<LoginSequence> sequenceMgr { get; private set; }	// state manager

	int		loadCount { get; set; }						// 로드 완료 카운팅.
	/// <summary>
	/// For example, after four increments this is false and after the fifth it is true.
	/// </summary>
	public	bool	isLoadComplete { get { return loadCompleteCount <= loadCount; } }	// 로드 완료
	/// <summary>
	/// Gates OnBack: the exit prompt appears only once LoginCompelte has set this.
	/// </summary>
	bool isLoginComplete { get; set; }					// 로그인 완료.
	public bool isTutorial { get; set; }				// 튜토리얼.

	void Start ()
	{
		AppScene.Push (this);
		AppMaster.Initialize ();

		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on.
		Screen.sleepTimeout = -1;
		Initialize ();
	}

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.F1))
		{
			// Debug key handler: F1 logs PowTwo for exponents 1 through 32, and F12 below starts
			// the tutorial match directly.
			for(int i=0; i<=31; ++i)
			{
				Debug.LogFormat ("{0} = 2^{1}", i + 1, Manage.Utility.PowTwo (i + 1));
			}
		}

		if (Input.GetKeyUp (KeyCode.F12))
			OnStartTutorial ();
	}

	public void OnDestroy()
	{
		// Teardown runs in order: the protocol is destroyed, the UI reference is dropped along
		// with MainUI.CleanUIs, and unused assets are unloaded last, after those references are
		// released.
		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy ();
			sceneProtocol = null;
		}

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs ();
		}

		Resources.UnloadUnusedAssets ();
	}
	public bool OnBack()
	{
		// Always reports the back key as handled; before login completes the key is simply
		// swallowed.
		if (true == isLoginComplete)
			AppMaster.ShowGameExit ();

		return true;
	}
	/// <summary>
	/// Accepts every move request without acting on it.
	/// </summary>
	public bool OnMove(int subScene, int subTab=0){
		return true;
	}

	#region Init Function
	bool	Initialize()
	{
		GPSDK.PushLog ("[LoginScene] Initialize");

		isLoginComplete = false;

		{
			FieldSDK.InitSDK ();

			InitNetwork ();
			InitSceneUI ();

			// The counter is reset before InitSceneProtocol and InitSequence; InitSequence enters
			// its first state at once, so any count added from there on is kept.
			loadCount = 0;

			InitSceneProtocol ();
			InitSequence ();

            GameSetting.UpdateSetting(SettingType.TouchSens, 30);


            GameSetting.UpdateSetting(SettingType.MissionGuideOpen, true);
            Lorrotix.UI.MissionGuideUI.Inactive();
            BroadcastUI.Active(false);

            ClientDBManager.Inst.Load();
			DataCenter.Inst.Initialize ();
			ChampionshipManager.Inst.Initialize ();

			// The agreement step runs one second later through a coroutine rather than inside this
			// call.
			StartCoroutine( InitAgreement() );
		}
		return true;
	}
	IEnumerator	InitAgreement(){
		yield return new WaitForSeconds (1);
		FieldSDK.InitAgreement ();
	}
	bool	InitNetwork()
	{
		PacketChecker.UnlockAll();
		// Packet locks are cleared before the network manager is initialised with a null argument.
		Singleton<NetworkManager>.Inst.Initialize(null);
		return true;
	}

	bool	InitSceneUI()
	{
		{
			MainTopUI.Hide ();
			sceneUI = MainUI.ActiveUI<LoginSceneUI> (UI.LoginScene, new UIResc ("Login", "LoginSceneUI"), (int)ShowType.Default);
			if (null != sceneUI)
			{
				sceneUI.onFacebook = OnLoginWithFacebook;
				sceneUI.onNaver = OnLoginWithNaver;
				sceneUI.onGoogle = OnLoginWithGoogle;
				sceneUI.onGuestLogin = OnGuestLogin;
				// The main-menu button goes through GameStart, which only loads MainMenuScene.
				sceneUI.onGotoMainMenu = GameStart;
				sceneUI.onStartTutorial = OnStartTutorial;
				sceneUI.SetConnectServer ();
			}
		}
		return true;
	}

	bool	InitSceneProtocol()
	{
		sceneProtocol = new LoginSceneProtocol ();
		sceneProtocol.Initialize (this);

		return true;
	}

	bool	InitSequence()
	{
           	// create state manager
		if (null == sequenceMgr)
			sequenceMgr = new TStateManager<LoginSequence> ();

        // Each state gets the same manager and scene, so it can switch states and reach this
        // scene.
        sequenceMgr.Add(LoginSequence.SEQ_SDK, new LoginSeq_SDK(sequenceMgr, this));
		sequenceMgr.Add(LoginSequence.SEQ_ANALISYS_PATCH, new LoginSeq_AnalisysPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_ESSENTIAL_PATCH, new LoginSeq_EssentialPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_TUTORIAL_COMPLETE, new LoginSeq_TutorialComplete(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_PATCH, new LoginSeq_Patch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_OPTIONAL_PATCH, new LoginSeq_OptionalPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_CACHING, new LoginSeq_Caching(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_PATCH_COMPLETE, new LoginSeq_PatchComplete(sequenceMgr, this));
		sequenceMgr.Add (LoginSequence.SEQ_CONNECT_SERVER, new LoginSeq_ConnectServer (sequenceMgr, this)); 
		sequenceMgr.Add (LoginSequence.SEQ_LOGIN, new LoginSeq_Login (sequenceMgr, this));
		sequenceMgr.Add (LoginSequence.ERROR, new LoginSeq_Error (sequenceMgr, this));

        // SEQ_SDK is registered, but the machine starts at SEQ_ANALISYS_PATCH.
        sequenceMgr.ChangeState((LoginSequence.SEQ_ANALISYS_PATCH));
		return true;
	}
	#endregion

	#region Connect
	void OnConnectResult(NetworkResult result)
	{
		// A failed connect leaves the state unchanged here; only success advances to SEQ_LOGIN.
		if (true == result.bResult)
		{
			sequenceMgr.ChangeState (LoginSequence.SEQ_LOGIN);
		}
	}
	#endregion
	#region Login
	public void OnLoginWithFacebook(){
		OnLogin (EPlatformType.EPlatformTypeFacebook);
	}
	/// <summary>
	/// This handler maps to EPlatformTypeNone, which OnLogin answers with a notice box and no
	/// login.
	/// </summary>
	public void OnLoginWithNaver(){
		OnLogin( EPlatformType.EPlatformTypeNone);
	}
	public void OnLoginWithGoogle(){
		OnLogin (EPlatformType.EPlatformTypeGooglePlus);
	}

	public void OnGuestLogin(){
		OnLogin (EPlatformType.EPlatformTypeGuest);
    }


	public void OnLogin(GPConstants.EPlatformType type){
		switch (type){
		case GPConstants.EPlatformType.EPlatformTypeNone:
			MessageBoxUI.Open( MsgType.Ok, "네이버 계정 연동 기능은 준비중 입니다.\n 현재는 게스트로만 플레이가 가능합니다." );
			break;

		case GPConstants.EPlatformType.EPlatformTypeGuest:
			// Guest login asks for confirmation first; on cancel nothing happens, otherwise the
			// SDK is called with the literal 1000 rather than the enum value.
			MessageBoxUI.Open (MsgType.OkCancel,
				(id) => {
					if (MsgID.Cancel == id)
						return;

					sceneUI.SetConnectServer ();
					FieldSDK.Login (1000,
						TryServerConnect, 
						LoginFailed);
				}, 
				Manage.Utility.GetString (999059));
			break;

		default:
			{
				sceneUI.SetConnectServer ();

				// Other platforms pass the enum value as the SDK login type; success continues in
				// TryServerConnect and failure in LoginFailed.
				FieldSDK.Login ((int)type,
					TryServerConnect, 
					LoginFailed);
			}
			break;
		}
	}

	public void GameStart()
	{
		GoToMainMenuScene ();
	}
	#endregion

	#region 이동
	public void GoToMainMenuScene()
	{
		GPSDK.PushLog("[GoToMainMenuScene]");
		AppScene.Load (SceneType.MainMenuScene);
	}
	#endregion

	#region 서버 접속
	public void	TryServerConnect()
	{
		GPSDK.PushLog( "[TryServerConnect] 서버에 연결중 입니다." );

		// The game server address is refreshed from Config before every connect attempt, and the
		// result arrives in OnConnectResult.
		Singleton<NetworkManager>.Inst.UpdateAddress(SERVER_TYPE.GSERVER, Config.serverConfig.GetServerIP(), Config.serverConfig.GetServerPort());
		Singleton<NetworkManager>.Inst.ConnectToServerEx(OnConnectResult, SERVER_TYPE.GSERVER);

		sceneUI.SetResultText ("서버에 연결중 입니다.");
	}
    #endregion

    #region 완료 처리
    public void LoadComplete()
    {
        // When a club exists, completion does not happen here; the protocol sends the
        // R_MYCLUB_INFO request instead.
        if (MyClubManager.Inst.isCreate)
        {
            sceneProtocol.OnSend_R_MYCLUB_INFO();
        }
        else
        {
            LoginCompelte();
        }
    }
    public void	LoginCompelte()
	{
		GPSDK.PushLog( "[LoginCompelte]" );

		isLoginComplete = true;

        // The account skin is stored in the settings as part of completing login.
        GameSetting.UpdateSetting(SettingType.SkinID, UserInfo.Inst.accountSkinTID);

		sceneUI.SetLoginComplete ();
	}
	#endregion

	#region 실패 처리
	public void LoginFailed()
	{
		GPSDK.PushLog("[LoginFailed]");

		MessageBoxUI.Open(MsgType.Ok, 999029);
	}
	#endregion

	#region 로드 카운팅
	public void	IncreaseLoadCount()
	{
		++loadCount;
	}
	#endregion

	#region 튜토리얼
	public void OnQuitTutorial()
	{
		isTutorial = false;

		// Returning from the tutorial re-binds the protocol to this scene and shows the login UI
		// again; the sequence jumps to SEQ_PATCH_COMPLETE only when no asset download is running,
		// otherwise the current state is left alone.
		sceneProtocol.Initialize (this);

		sceneUI.SetActive (true);

		if( !Singleton<AssetManager>.Inst.isDownloading )
			sequenceMgr.ChangeState (LoginSequence.SEQ_PATCH_COMPLETE);
	}

	public void OnStartTutorial()
	{
		AppSound.StopBGMSound();
		AppTables.Initialize ();
		DataCenter.Inst.matchTutorialMgr.Initialize ();

		// A DataManager in Tutorial mode is cleared with Destroy and then configured, and it
		// carries the match data to GameData.OnMatchMode below.
		DataManager	dataMgr = new DataManager(GameMode.Tutorial);
		dataMgr.Destroy ();
		dataMgr.ApplyGameMode (GameMode.Tutorial, GameSubMode.None);
		dataMgr.SetModuleType (PlayModuleType.SingleTutorial);

        DataLoader dataLoader = new DataLoader ();
		GameLoader	gameLoader = new GameLoader ();

		

		dataLoader.gameNo = dataMgr.setInfo.gameNo;
		dataLoader.gameRule = dataMgr.setInfo.gameRule;
		dataLoader.gameLevel = dataMgr.setInfo.gameLevel;
		// Sets up a full nine-inning game with a designated hitter and no tie-break, using fixed
		// stadium, weather and time table IDs.
		dataLoader.startInning = 1;
		dataLoader.endInning = 9;
        dataLoader.stadiumTID = 200001;
		dataLoader.weatherTID = 1;
		dataLoader.timeTID = 1;
		dataLoader.isWithDH = true;
		dataLoader.isTieBreaking = false;
		// Home and away use lineup tables 201901 and 201902 with uniforms 1 and 2; the teams are
		// built here before their load data is made below.
		BuildTutorialTeam (dataMgr, FieldType.Home, 201901, 1);
		BuildTutorialTeam (dataMgr, FieldType.Away, 201902, 2);

		{
			var homeInfo = dataMgr.teamMgr.GetTeam (FieldType.Home);
			var homeData = dataLoader.homeTeamData;
			// MakeTeamLoadData gets local copies by ref, taken from the team manager and from the
			// loader's team data.
			dataLoader.MakeTeamLoadData (ref homeInfo, ref homeData, FieldType.Home);
		}
		{
			var awayInfo = dataMgr.teamMgr.GetTeam (FieldType.Away);
			var awayData = dataLoader.awayTeamData;
			dataLoader.MakeTeamLoadData (ref awayInfo, ref awayData, FieldType.Away);
		}

		gameLoader.awayTeamInfo.pitchCount = 0;
		gameLoader.homeTeamInfo.pitchCount = 0;
		gameLoader.isNetMode = false;
		gameLoader.playType = PlayType.Play;
		gameLoader.playTypeBegin = gameLoader.playType;

		dataMgr.ApplyGameLoader (gameLoader);
		dataLoader.ApplyMatchData (dataMgr);

		GameData.OnMatchMode (dataMgr, GameMode.Tutorial, GameSubMode.None);

		GameLoadingPageUI.Open();
		// The play scene is added on top rather than replacing this one, so the login UI is only
		// hidden and can come back in OnQuitTutorial.
		SceneManager.LoadSceneAsync (SceneType.GamePlayScene.ToString(), LoadSceneMode.Additive);
		sceneUI.SetActive (false);

		isTutorial = true;

		// isTutorial is already set when this switch goes straight to SEQ_PATCH.
		sequenceMgr.ChangeState (LoginSequence.SEQ_PATCH); // 튜토리얼은 게임 공지도 필요 없다.
	}
	void BuildTutorialTeam(DataManager dataMgr, FieldType field, int teamTID, int uniformTID)
	{
		var teamList = QuickMatchTeamLineupTBL.GetData(teamTID);
		// Only the first row of the lineup table is used, and its teamTID fills both team ID
		// arguments; the last flag is true only for the away side.
		TeamFactory.BuildTutorialTeam (dataMgr, teamList [0].teamTID, field, teamList[0].teamTID, 0, uniformTID, null, 0, 0, field == FieldType.Away);
	}
	#endregion
}
