/// <summary>
/// 선수영입 - FA선수영입: the scout slots; a found player is recruited, a closed slot opened.
/// </summary>
public class MyClubRecruitFAPlayerScene : MyClubSubScene, IScene
{
	public MyClubRecruitFAPlayerScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubRecruitFAPlayerSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		// On entry the screen draws nothing by itself. It only asks the server for scout info, and
		// Refresh later draws myClubMgr.faData.
		MainTopUI.Active(930041, null, null);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubRecruitFAPlayerSceneUI>(MyClubSceneUI.UIType.RecruitFAPlayer, true);
		if (null != subSceneUI)
		{
			subSceneUI.onRecruit = OnRecruit;
			subSceneUI.onExtend = OnExtend;
		}

		// The request is sent even when the sub-UI failed to activate.
		sceneProtocol.OnSend_R_MYCLUB_SCOUT_INFO();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubRecruitFAPlayerSceneUI>(MyClubSceneUI.UIType.RecruitFAPlayer);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		// Back returns to the club's main menu sub-scene, and OnBack takes the same path.
		scene.ChangeSubScene(Type.MainMenu, false);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab)
	{
		// Every move request is refused here.
		return false;
	}

	public void Refresh()
	{
		// After Exit this does nothing, since Exit clears subSceneUI.
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr.faData);
	}

	private void OnRecruit(int slotNo)
	{
		// Slot actions only send requests; no local slot state changes here.
		sceneProtocol.OnSend_R_MYCLUB_SCOUT_RECRUIT(slotNo);
	}

	private void OnExtend(int slotNo)
	{
		sceneProtocol.OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(slotNo);
	}
}
