/// <summary>
/// 구단관리 - 팀정보/설정: the head coach and the worn uniform and patch; a new head coach is hired here.
/// </summary>
public class TeamManageOptionScene : MyClubSubScene, IScene
{
	public TeamManageOptionScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public TeamManageOptionSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930003, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<TeamManageOptionSceneUI>(MyClubSceneUI.UIType.TeamManageOption, true);
		if (null != subSceneUI)
		{
			subSceneUI.onRecruitHeadCoach = OnClickRecruitHeadCoach;
			subSceneUI.onUnEquipUniform = () => sceneProtocol.OnSend_R_MYCLUB_UNIFORM_UNEQUIP();
			subSceneUI.onUnEquipPatch = () => sceneProtocol.OnSend_R_MYCLUB_PATCH_UNEQUIP();
			subSceneUI.onClickTab = OnClickTab;
		}
		Refresh();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<TeamManageOptionSceneUI>(MyClubSceneUI.UIType.TeamManageOption);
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
			subSceneUI.Apply(myClubMgr.teamOption);
	}

	/// <summary>
	/// Shows or hides the newly hired head coach's notice.
	/// </summary>
	public void OnRecruitHeadCoach(bool isShow)
	{
		if (null != subSceneUI)
			subSceneUI.SetRecruitNotice(isShow);
	}

	/// <summary>
	/// Hiring with no coach yet is a new hire; otherwise the coach is replaced at the price of its time left.
	/// </summary>
	private void OnClickRecruitHeadCoach()
	{
		bool isNew = false == myClubMgr.teamOption.headCoach.isVaild;
		MyClubHeadCoachCostData cost = MyClubHeadCoachCostTBL.GetData(isNew ? 1 : 0);
		sceneProtocol.OnSend_R_MYCLUB_HEADCOACH_RECRUIT(isNew ? 1 : 0, null == cost ? 0 : cost.costValue);
	}

	private void OnClickTab(Type type)
	{
		scene.ChangeSubScene(type, false);
	}
}
