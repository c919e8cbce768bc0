/*
 * Drives the custom championship lobby: on Enter it activates the lobby sub-UI, binds its button
 * callbacks to handlers here, clears the shared room list and requests the first page of rooms
 * from the server. Page requests carry a 1-based start index and the UI's slot count, and go
 * either to the default list or to a search, depending on the UI's page view type. Room creation,
 * search and direct entry each open a popup whose callback returns here to send the matching
 * request. Joining a room goes through a join-info request. Exit deactivates the sub-UI and drops
 * the reference.
 */
using System;

public class ChampionshipCustomLobbyScene : ChampionshipSubScene, IScene
{
	public ChampionshipCustomLobbySceneUI subSceneUI
	{
		get;
		private set;
	}

	public ChampionshipCustomLobbyScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipCustomLobbySceneUI>(ChampionshipSceneUI.UIType.CustomLobby);
			subSceneUI = null;
		}

		base.Exit();
	}

	/// <summary>
	/// Back always leaves for the main menu and reports the back press as handled.
	/// </summary>
	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene, true);

		return true;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	private void OnBackInTopBar()
	{
		this.Back();
	}

	/// <summary>
	/// Callbacks are bound and the room list is cleared before the first page request goes out, so
	/// the lobby starts from an empty list rather than from rooms left over from an earlier visit.
	/// </summary>
	private bool Initialize()
	{
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomLobbySceneUI>(ChampionshipSceneUI.UIType.CustomLobby, true);
		if (null != subSceneUI)
		{
			subSceneUI.SetPageViewType(ChampionshipCustomLobbySceneUI.PageViewType.Default);
			subSceneUI.onCreateRoom = new Action(this.OnOpenCreateBox);
			subSceneUI.onSearchRoom = new Action(this.OnSearchRoom);
			subSceneUI.onIntpuRoomNo = new Action(this.OnInputRoomNo);
			subSceneUI.onEnterRoom = new Action<int>(this.OnEnterRoom);
			subSceneUI.onEnterViewer = new Action<int>(this.OnEnterViewer);
			subSceneUI.onReqPage = new Action<int, int>(this.OnReqPage);

			ChampionshipCustomRoomCreationBoxUI.Caching(ChampionshipCustomRoomCreationBoxUI.GetSetInfo());
		}

		sceneUI.SetActive(true, 0xa);
		MainTopUI.Active(950002, new Action(OnBackInTopBar), null);

		champMgr.roomList.Clear();
		// The first page starts at index 1; with 5 room slots this asks for rooms 1 to 5.
		sceneProtocol.OnSend_R_CHAMP_DEFAULT_LIST(1, subSceneUI.pageItemCount);

		return true;
	}

	void OnOpenCreateBox()
	{
		// Each creation starts from the default options for championship type 1, overwriting
		// whatever the set info already held. The box calls OnCreateRoom when the player confirms.
		var setInfo = ChampionshipCustomRoomCreationBoxUI.GetSetInfo();
		setInfo.roomSetInfo.inningOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).inningOptionTID;
		setInfo.roomSetInfo.costOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).costOptionTID;
		setInfo.roomSetInfo.entryOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).entryOptionTID;
		setInfo.roomSetInfo.playerTypeTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).playerOptionTID;
		setInfo.onCreate = new Action<Championship.RoomSetInfo, Championship.Team>(this.OnCreateRoom);

		ChampionshipCustomRoomCreationBoxUI.Open(setInfo);
	}

	void OnCreateRoom(Championship.RoomSetInfo setInfo, Championship.Team teamInfo)
	{
		// Only the team's TID and roster are sent with the room settings.
		sceneProtocol.OnSend_R_CHAMP_CREATE(setInfo, teamInfo.teamTID, teamInfo.teamRoster);
	}

	void OnSearchRoom()
	{
		var setInfo = new ChampionshipCustomRoomSearchBoxUI.SetInfo();
		setInfo.onSearch = new Action<Championship.RoomSearchInfo>(this.OnSearch);

		ChampionshipCustomRoomSearchBoxUI.Open(setInfo);
	}

	void OnInputRoomNo()
	{
		var setInfo = new ChampionshipCustomDirectEntranceBoxUI.SetInfo();
		// Direct entry sends a join-info request for the typed room number without the room-list
		// and club checks that OnEnterRoom applies.
		setInfo.onSendJoinInfo = new Action<int>(this.OnSendJoinInfo);

		ChampionshipCustomDirectEntranceBoxUI.Open(setInfo);
	}

	void OnEnterViewer(int roomID)
	{
		MessageBoxUI.Open(MsgType.Ok, 950105);
	}

	/// <summary>
	/// Joining from the list needs the room to be in champMgr.roomList. A room whose roster type is
	/// MyClubTeam also needs the player to have created a club. If either check fails, a message
	/// box is shown and no request is sent.
	/// </summary>
	void OnEnterRoom(int roomID)
	{
		var room = champMgr.roomList.Find(roomID);
		if (room == null)
		{
			MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(950524));
			return;
		}
		if (room.useRoster == Championship.RosterType.MyClubTeam
			&& !Singleton<MyClubManager>.Inst.isCreate)
		{
			MessageBoxUI.Open(MsgType.Ok, 950617);
			return;
		}

		OnSendJoinInfo(roomID);
	}

	void OnSendJoinInfo(int roomID)
	{
		sceneProtocol.OnSend_R_CHAMP_JOININFO(roomID);
	}

	/// <summary>
	/// The Default view asks for the plain room list. The Search view writes the new range into
	/// champMgr.roomSearchInfo and resends that object, so paging through a search reuses whatever
	/// criteria it holds.
	/// </summary>
	void OnReqPage(int startIdx, int reqCount)
	{
		switch (subSceneUI.pageViewType)
		{
			case ChampionshipCustomLobbySceneUI.PageViewType.Default:
				sceneProtocol.OnSend_R_CHAMP_DEFAULT_LIST(startIdx, reqCount);
				break;

			case ChampionshipCustomLobbySceneUI.PageViewType.Search:
				champMgr.roomSearchInfo.startRoomIndex = startIdx;
				champMgr.roomSearchInfo.roomCount = reqCount;
				sceneProtocol.OnSend_R_CHAMP_SEARCH(champMgr.roomSearchInfo);
				break;
		}
	}

	/// <summary>
	/// A new search switches the UI to Search view and always restarts at index 1 with one page's
	/// worth of rooms, whatever range the popup supplied.
	/// </summary>
	void OnSearch(Championship.RoomSearchInfo roomSearchInfo)
	{
		if (null == subSceneUI)
			return;

		subSceneUI.SetPageViewType(ChampionshipCustomLobbySceneUI.PageViewType.Search);

		roomSearchInfo.startRoomIndex = 1;
		roomSearchInfo.roomCount = subSceneUI.pageItemCount;
		sceneProtocol.OnSend_R_CHAMP_SEARCH(roomSearchInfo);
	}
}
