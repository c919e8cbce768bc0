/*
 * Activates the roster edit UI and turns its requests into server messages: moving cards to the
 * second team or back, and extending either store's capacity. Refresh redraws from the club's
 * roster and team. Exit clears the picks before releasing the UI, so the next Enter starts with
 * none.
 */
using System.Collections.Generic;

/// <summary>
/// 구단관리 - 선수편집: moves cards between the inventory and the second team and extends both.
/// </summary>
public class TeamManageStorageManageScene : MyClubSubScene, IScene
{
	public TeamManageStorageManageScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public TeamManageStorageManageSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930003, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<TeamManageStorageManageSceneUI>(MyClubSceneUI.UIType.TeamManageStorageManage, true);
		if (null != subSceneUI)
		{
			subSceneUI.onToStorage = OnToStorage;
			subSceneUI.onToInven = OnToInven;
			subSceneUI.onExtendStorage = OnExtendStorage;
			subSceneUI.onExtendInven = OnExtendInven;
			subSceneUI.onClickTab = OnClickTab;
		}
		Refresh();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			// The picks are cleared while the UI is still held; after the reference is nulled they
			// could not be.
			subSceneUI.ClearSel();
			sceneUI.InactiveSubSceneUI<TeamManageStorageManageSceneUI>(MyClubSceneUI.UIType.TeamManageStorageManage);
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

	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr.roster, myClubMgr.teamTID);
	}

	private void OnToStorage(List<PlayerBase> lst)
	{
		// An empty pick sends nothing.
		if (0 < lst.Count)
			sceneProtocol.OnSend_R_MYCLUB_FARM_REGIST(lst);
	}

	private void OnToInven(List<PlayerBase> lst)
	{
		// With no cards picked on the second team, no request is made.
		if (0 < lst.Count)
			sceneProtocol.OnSend_R_MYCLUB_FARM_REGIST_CANCEL(lst);
	}

	private void OnExtendStorage()
	{
		// The current maximum is sent, not a new one.
		sceneProtocol.OnSend_R_MYCLUB_FARM_EXTEND(myClubMgr.roster.storageMaxCount);
	}

	private void OnExtendInven()
	{
		// As with the farm, the present inventory maximum is sent.
		sceneProtocol.OnSend_R_MYCLUB_INVENTORY_EXTEND(myClubMgr.roster.invenMaxCount);
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
