/*
 * Activates the staff UI on Enter, wires its callbacks and draws the team staff. Recruiting sends
 * the staff type and grade to the server. An expired contract is cleared locally, with no message
 * sent, and the list is redrawn. Exit releases the UI. Back always returns to the main menu.
 */
using System.Collections.Generic;

/// <summary>
/// 구단관리 - 직원: the farm, scouter and trainer staff, hired or for hire.
/// </summary>
public class TeamManageStaffScene : MyClubSubScene, IScene
{
	public TeamManageStaffScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public TeamManageStaffSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930003, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<TeamManageStaffSceneUI>(MyClubSceneUI.UIType.TeamManageStaff, true);
		if (null != subSceneUI)
		{
			subSceneUI.onClickRecruit = OnClickRecruit;
			subSceneUI.onExpire = OnExpire;
			subSceneUI.onClickTab = OnClickTab;
		}
		Refresh();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<TeamManageStaffSceneUI>(MyClubSceneUI.UIType.TeamManageStaff);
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
			subSceneUI.Apply(myClubMgr.teamStaff);
	}

	private void OnClickRecruit(MyClubStaffConstData data)
	{
		// The enum type and grade are sent as ints. This scene does not redraw after sending.
		sceneProtocol.OnSend_R_MYCLUB_STAFF_RECRUIT((int)data.type, (int)data.grade);
	}

	/// <summary>
	/// A contract that ran out frees the slot for hire again.
	/// </summary>
	private void OnExpire(MyClubStaffConstData data)
	{
		// Get may find no info for the type; the redraw still happens.
		MyClub.TeamStaffInfo info = myClubMgr.teamStaff.Get(data.type);
		if (null != info)
			info.Clear();
		// Refresh redraws from teamStaff, so the cleared slot shows as open for hire.
		Refresh();
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
