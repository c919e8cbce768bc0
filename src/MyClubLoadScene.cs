using MyClub;

/// <summary>
/// Loads the club on entering MyClub: its info, then its season's brief state, then the main menu
/// (or the sub-scene AppScene.Load asked for).
/// </summary>
public class MyClubLoadScene : MyClubSubScene, IScene
{
	public MyClubLoadScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();

		myClubMgr.SetLoadState(LoadState.MyClubInfo);
		sceneProtocol.OnSend_R_MYCLUB_INFO();
	}

	public override bool Back()
	{
		return true;
	}

	public bool OnBack()
	{
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	/// <summary>
	/// Called by the protocol after each load reply; asks the next part or leaves for the main menu.
	/// </summary>
	public void NextLoad()
	{
		switch (myClubMgr.loadState)
		{
			case LoadState.SeasonInfo:
				sceneProtocol.OnSend_R_SEASON_PLAY_INFO();
				break;

			case LoadState.Complete:
				scene.ChangeSubScene(GetEntryScene(), true);
				break;
		}
	}

	/// <summary>
	/// The sub-scene MyClub was loaded for: AppScene's subScene when it names one past Load (a
	/// match returns with SeasonMatchFinish or VersusMatchResult), else the main menu.
	/// </summary>
	private static Type GetEntryScene()
	{
		int subScene = Singleton<AppScene>.Inst.subSceneType;
		if ((int)Type.Load < subScene && subScene < (int)Type.Max)
			return (Type)subScene;

		return Type.MainMenu;
	}
}
