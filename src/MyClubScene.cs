using UnityEngine;

/// <summary>
/// Root of the MyClub scene: its UI, protocol and the sub-scenes it switches between. It starts on
/// the Load sub-scene, which fetches the club and moves on.
/// </summary>
public partial class MyClubScene : MonoBehaviour, IScene
{
	public MyClubSceneUI sceneUI { get; private set; }
	public MyClubSceneProtocol sceneProtocol { get; private set; }
	public MyClubSceneManager sceneMgr { get; private set; }
	public MyClubSceneDataBase sceneDataBase { get; private set; }

	void Start()
	{
		AppScene.Push(this);

		if (!AppData.isValid)
		{
			AppData.Initialize();
			MainUI.SettingUI();
		}

		Initialize();
	}

	void Update()
	{
		if (null != sceneMgr)
			sceneMgr.Execute();
	}

	void OnDestroy()
	{
		if (null != sceneMgr)
		{
			sceneMgr.Clear();
			sceneMgr = null;
		}

		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}
	}

	/// <summary>
	/// The current sub-scene first, then the remembered one, then the sub-scene's own answer; with
	/// none of those the player goes back to the main menu.
	/// </summary>
	public bool OnBack()
	{
		MyClubSubScene current = sceneMgr.currentObject;
		if (null != current && current.Back())
			return true;

		if (sceneMgr.OnBack())
			return true;

		IScene currentScene = current as IScene;
		if (null != currentScene)
			return currentScene.OnBack();

		AppScene.Load(SceneType.MainMenuScene);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return ChangeSubScene((MyClubSubScene.Type)subScene);
	}

	/// <summary>
	/// isServerSend: the move follows a server answer rather than the player's own choice.
	/// </summary>
	public bool ChangeSubScene(MyClubSubScene.Type type, bool isServerSend = false)
	{
		return sceneMgr.Change(SeasonSceneOf(type));
	}

	/// <summary>
	/// The menus name the season's screens by what they are for: its creation is the start, its
	/// lobby and match main the season main, its finish the series result.
	/// </summary>
	static MyClubSubScene.Type SeasonSceneOf(MyClubSubScene.Type type)
	{
		switch (type)
		{
			case MyClubSubScene.Type.SeasonCreate: return MyClubSubScene.Type.SeasonStart;
			case MyClubSubScene.Type.SeasonLobby:
			case MyClubSubScene.Type.SeasonMatchMain: return MyClubSubScene.Type.SeasonLoad;
			case MyClubSubScene.Type.SeasonFinish: return MyClubSubScene.Type.SeasonSeriesResult;
		}
		return type;
	}

	bool Initialize()
	{
		sceneUI = MainUI.ActiveUI<MyClubSceneUI>(UI.MyClubScene, new UIResc("MyClub", "MyClubSceneUI"), 1, true, false);
		sceneDataBase = new MyClubSceneDataBase();

		sceneMgr = new MyClubSceneManager();
		sceneMgr.Add(new MyClubLoadScene(this, MyClubSubScene.Type.Load, true, false));
		sceneMgr.Add(new MyClubMainMenuScene(this, MyClubSubScene.Type.MainMenu, true, true));
		sceneMgr.Add(new TeamManageStorageScene(this, MyClubSubScene.Type.TeamManageStorage, false, true));
		sceneMgr.Add(new MyClubRecruitTradeScene(this, MyClubSubScene.Type.RecruitTrade, false, true));
		sceneMgr.Add(new MyClubRecruitAuctionLobbyScene(this, MyClubSubScene.Type.RecruitAuctionLobby, false, true));
		sceneMgr.Add(new MyClubRecruitAuctionSearchScene(this, MyClubSubScene.Type.RecruitAuctionSearch, false, true));
		sceneMgr.Add(new MyClubRecruitAuctionFavoriteScene(this, MyClubSubScene.Type.RecruitAuctionFavorite, false, true));
		sceneMgr.Add(new MyClubRecruitAuctionRegistScene(this, MyClubSubScene.Type.RecruitAuctionRegist, false, true));
		sceneMgr.Add(new MyClubAuctionBidScene(this, MyClubSubScene.Type.AuctionBid, false, true));
		sceneMgr.Add(new MyClubAuctionBidScene(this, MyClubSubScene.Type.RecruitAuctionBid, false, true));
		sceneMgr.Add(new MyClubPromoteTrainingScene(this, MyClubSubScene.Type.PromoteTraining, false, true));
		sceneMgr.Add(new MyClubPromoteTPScene(this, MyClubSubScene.Type.PromoteTPChange, false, true));
		sceneMgr.Add(new MyClubPromoteSPScene(this, MyClubSubScene.Type.PromoteSPChange, false, true));
		sceneMgr.Add(new MyClubVersusMainScene(this, MyClubSubScene.Type.VersusMain, false, true));
		sceneMgr.Add(new MyClubVersusLobbyScene(this, MyClubSubScene.Type.VersusLobby, false, true));
		sceneMgr.Add(new MyClubVersusLobbyScene(this, MyClubSubScene.Type.VersusAction, false, true));
		sceneMgr.Add(new MyClubVersusLobbyScene(this, MyClubSubScene.Type.VersusHighlight, false, true));
		sceneMgr.Add(new MyClubVersusMatchResultScene(this, MyClubSubScene.Type.VersusMatchResult, false, false));
		sceneMgr.Add(new MyClubSeasonStartScene(this, MyClubSubScene.Type.SeasonStart, false, false));
		sceneMgr.Add(new MyClubSeasonLoadScene(this, MyClubSubScene.Type.SeasonLoad, false, false));
		sceneMgr.Add(new MyClubSeasonMatchSimulScene(this, MyClubSubScene.Type.SeasonMatchQuick, false, false));
		sceneMgr.Add(new MyClubSeasonMatchResultScene(this, MyClubSubScene.Type.SeasonMatchResult, false, false));
		sceneMgr.Add(new MyClubSeasonResultScene(this, MyClubSubScene.Type.SeasonResult, false, false));
		sceneMgr.Add(new MyClubSeasonRecordScene(this, MyClubSubScene.Type.SeasonRecord, false, true));
		OnRegister();

		sceneProtocol = new MyClubSceneProtocol();
		sceneProtocol.Initialize(this);

		ChangeSubScene(MyClubSubScene.Type.Load);
		return true;
	}

	/// <summary>
	/// Sub-scenes of the club's season and match flow add themselves here.
	/// </summary>
	partial void OnRegister();
}
