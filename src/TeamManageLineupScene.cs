/// <summary>
/// 구단관리 - 라인업: the main roster; two picked cards change places.
/// </summary>
public class TeamManageLineupScene : MyClubSubScene, IScene
{
	public TeamManageLineupScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public TeamManageLineupSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		// The same top bar ID is used by the staff and roster edit sub-scenes.
		MainTopUI.Active(930003, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<TeamManageLineupSceneUI>(MyClubSceneUI.UIType.TeamManageLineup, true);
		if (null != subSceneUI)
		{
			// The UI's callbacks are wired before the first Refresh, so any pick made after it
			// reaches this scene.
			subSceneUI.onSwap = OnSwap;
			subSceneUI.onClickTab = OnClickTab;
		}
		// Refresh draws the roster at once, and does nothing if the UI failed to activate.
		Refresh();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			// The sub-scene UI is released before base.Exit, and the reference is cleared so that
			// Refresh becomes a no-op afterward.
			sceneUI.InactiveSubSceneUI<TeamManageLineupSceneUI>(MyClubSceneUI.UIType.TeamManageLineup);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		// Back always goes to the main menu and reports the back as handled.
		scene.ChangeSubScene(Type.MainMenu, false);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab)
	{
		// This scene handles no move requests.
		return false;
	}

	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr.roster);
	}

	/// <summary>
	/// Confirmed in LineupChangeUI, which the swap's answer closes, refreshing the list.
	/// </summary>
	private void OnSwap(PlayerBase src, PlayerBase dst)
	{
		LineupChangeUI.SetInfo changeInfo = new LineupChangeUI.SetInfo();
		changeInfo.changeSrcPlayer = src;
		changeInfo.changeDstPlayer = dst;
		// Only the two UIDs are sent; the roster arguments of the callback are ignored.
		changeInfo.onSwapPosition = (roster, srcUID, srcRoster, dstUID, dstRoster) => sceneProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
		changeInfo.teamRoster = myClubMgr.roster;
		// The list is redrawn whether the change succeeded or not.
		changeInfo.onRefresh = (isOk) => Refresh();
		LineupChangeUI.Open(changeInfo);
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
