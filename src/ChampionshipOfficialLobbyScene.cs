/*
 * Runs the official championship lobby sub-scene. Enter activates the lobby UI, wires its join,
 * enter and lineup callbacks, clears the room list and requests room info from the server. Execute
 * then polls every frame, and once any room in a live championship state has an expired timer it
 * sends the request again, just once, guarded by isSend. ApplyUI uses the same flag to choose a
 * light refresh after such a resend or a full apply otherwise. Joining a room opens the
 * lineup-setting box, whose close callback sends the join request.
 */
using UnityEngine;

public class ChampionshipOfficialLobbyScene : ChampionshipSubScene, IScene
{
	#region [Variable]
	public const bool IS_TEST = true;
    public ChampionshipOfficialLobbySceneUI subSceneUI { get; private set; }

    /// <summary>
    /// True from a timer-triggered resend until the next ApplyUI, blocking further resends; Enter
    /// clears it.
    /// </summary>
    private bool isSend { get; set; }

    #endregion  [Variable]

	#region [IScene]
	public ChampionshipOfficialLobbyScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{}

    public override void Enter()
    {
        base.Enter();
        isSend = false;
        Initialize();
    }

    public override void Execute()
    {
        base.Execute();

		// 侃煤方锹绰 烹脚肺 贬聘攫
		if (isSend) 
			return;

		// Rooms in the None, Reward or End states are skipped; the first expired timer among the
		// rest sends the request and ends the loop.
		for (int i = 0; i < champMgr.roomList.Count; i++)
		{
			if (champMgr.roomList[i].champState == Championship.ChampState.None
				|| champMgr.roomList[i].champState == Championship.ChampState.Reward
				|| champMgr.roomList[i].champState == Championship.ChampState.End)
				continue;

			if (champMgr.roomList[i].remainTimer.isExpire)
			{
				sceneProtocol.OnSend_R_CHAMP_OFFICIAL_INFO();
				isSend = true;
				break;
			}
		}
	}

    public override void Exit()
    {
        if (subSceneUI != null)
        {
            sceneUI.InactiveSubSceneUI<ChampionshipOfficialLobbySceneUI>(ChampionshipSceneUI.UIType.OfficialLobby);
            subSceneUI = null;
        }
        base.Exit();
    }

	/// <summary>
	/// Always returns to the main menu and reports the back action as handled.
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
	#endregion [IScene]


	#region [ChampionshipSubScene]
	public virtual bool OnBack()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}
	public virtual bool OnMove(int subScene, int subTab)
    {
        return false;
    }
	#endregion [ChampionshipSubScene]

	#region [Function]
	/// <summary>
	/// Callbacks are wired before the room list is emptied and the info request is sent.
	/// </summary>
	bool Initialize()
    {
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialLobbySceneUI>(ChampionshipSceneUI.UIType.OfficialLobby, false);
        if (null != subSceneUI)
        {
			subSceneUI.onJoinRoom = OnOpenLineupSettingBox;
           subSceneUI.onEnterRoom = OnEnterRoom;
			subSceneUI.onLineupManage = OnLineupManage;
		}
        sceneUI.SetActive(true, 10);

        MainTopUI.Active(951000, OnBackInScene);

		champMgr.roomList.Clear();
		sceneProtocol.OnSend_R_CHAMP_OFFICIAL_INFO();

		return true;
    }

    private void OnBackInScene()
    {
        Back();
    }

    /// <summary>
    /// After a resend the panel is only refreshed and the flag cleared; otherwise the panel is
    /// activated and fully applied.
    /// </summary>
    public void ApplyUI()
    {
        if (null == subSceneUI) return;

        if (isSend)
        {
            isSend = false;
            subSceneUI.Refresh();
        }
        else
        {
            subSceneUI.SetActive(true);
            subSceneUI.Apply();
        }
	}

	#endregion [Function]

	#region [Button Event Function]

	/// <summary>
	/// The room must exist in roomList, and a MyClubTeam room also needs a created club; either
	/// failure shows a message box instead. The setup info comes from GetSetInfo and is Reset
	/// before filling. BuildRoster gets true only when info.rosterType, read after Reset, differs
	/// from the room's roster type.
	/// </summary>
	private void OnOpenLineupSettingBox(int officialID)
	{
		var roomInfo = champMgr.roomList.FindOfficial(officialID);
		if (null == roomInfo)
		{
			MessageBoxUI.Open(MsgType.Ok, 951043);   // ぷず腎雖 彊擎 措雀號殮棲渣.
			return;
		}

		if (roomInfo.useRoster == Championship.RosterType.MyClubTeam && !Singleton<MyClubManager>.Inst.isCreate)
		{
			MessageBoxUI.Open(MsgType.Ok, 951060); // 弥輿 濰褻窍扁 穴甸俊 霞殮攫棵 熱 腌蝗棲棻.
			return;
		}

		// 塞滌 汲沥 碑煎虜
		var info = ChampionshipLineupSettingBoxUI.GetSetInfo();
		info.Reset();

		info.roomInfo       = roomInfo;
		info.teamInfo       = null;					// 塞滌 积己
		info.rosterGroupTID = roomInfo.rosterGroupTID;
		info.onClose        = OnJoinRoom;

		Championship.RosterType prevType = roomInfo.useRoster;
		bool rebuild = (info.rosterType != prevType);
		info.rosterType = prevType;
		info.BuildRoster(rebuild);

		ChampionshipLineupSettingBoxUI.Open(info);
	}

	/// <summary>
	/// Runs when the lineup box closes and sends the join request with the room's tryout UID and
	/// the chosen team's TID and roster.
	/// </summary>
	private void OnJoinRoom(Championship.RoomInfo roomInfo, Championship.Team teamInfo)
	{
		sceneProtocol.OnSend_R_CHAMP_OFFICIAL_JOIN(roomInfo.tryout.UID, teamInfo.teamTID, teamInfo.teamRoster);
	}

	/// <summary>
	/// Only the room the player has already joined opens the room sub-scene; any other ID shows a
	/// message box.
	/// </summary>
	private void OnEnterRoom(int officialID)
	{
		if (champMgr.joinInfo.officialID == officialID)
		{
			scene.ChangeSubScene(ChampionshipSubScene.Type.OfficialRoom);
		}
		else
		{
			MessageBoxUI.Open(MsgType.Ok, 950105);   // ぷず腎雖 彊擎 措雀號殮棲渣.
		}
	}

	void OnLineupManage()
	{
		scene.OnLineupPopup();
	}

    private void OnPopupHelp()
    {
		ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();
		setInfo.startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule;
		ChampionshipOfficialHelpBoxUI.Open(setInfo);
	}

	private void OnPopupRewardInfo()
    {
		ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();
		ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
	}

	private void OnPopupLineupView(Championship.RoomInfo roomInfo)
	{
		if (null == roomInfo)
			return;

		ChampionshipLineupPickBoxUI.SetInfo info = new ChampionshipLineupPickBoxUI.SetInfo();
		ChampionshipLineupPickBoxUI.Open(info);
	}

	private void OnPopupLineupSetup(Championship.RoomInfo roomInfo)
	{
		if (null == roomInfo)
			return;

		ChampionshipLineupPickBoxUI.SetInfo info = new ChampionshipLineupPickBoxUI.SetInfo();
		ChampionshipLineupPickBoxUI.Open(info);
	}

	private void OnParticipate(Championship.RoomInfo roomInfo)
	{
		if (null == roomInfo)
			return;
	}
	#endregion [Button Event Function]
}
