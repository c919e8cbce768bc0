using System.Collections.Generic;

/// <summary>
/// Creates the club: the player picks one of the offered teams; the club then loads.
/// </summary>
public class MyClubCreateScene : MyClubSubScene, IScene
{
	public MyClubCreateScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubCreateSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubCreateSceneUI>(MyClubSceneUI.UIType.Create, true);
		if (null != subSceneUI)
		{
			subSceneUI.onCreate = OnCreate;
			subSceneUI.Apply(MyClubCreateTeamTBL.GetList().FindAll(data => data.isUse));
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubCreateSceneUI>(MyClubSceneUI.UIType.Create);
			subSceneUI = null;
		}
		base.Exit();
	}

	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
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

	/// <summary>
	/// The club made now is greeted on the main menu once.
	/// </summary>
	private void OnCreate(MyClubCreateTeamData data)
	{
		myClubMgr.SetCreate(MyClub.CreateState.NowCreate);
		sceneProtocol.OnSend_R_MYCLUB_CREATE((byte)data.teamGroupTID);
	}
}
