/// <summary>
/// 선수설정 - 특성 강화: a card's skills, each raised a level with the club's skill points.
/// </summary>
public class MyClubPromoteSkillScene : MyClubSubScene, IScene
{
	public MyClubPromoteSkillScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{
	}

	public MyClubPromoteSkillSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930239);
		// If the sub-UI can't be activated, no handlers are wired, and Exit skips its cleanup as
		// well.
		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubPromoteSkillSceneUI>(MyClubSceneUI.UIType.PromoteSkill);
		if (null != subSceneUI)
		{
			// Init runs before the handlers are set and before Apply, so Apply already finds both
			// callbacks in place.
			subSceneUI.Init();
			subSceneUI.onSelectTab = OnSelectTab;
			subSceneUI.onLevelUp = OnLevelUp;
			subSceneUI.Apply();
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			subSceneUI.Clear();
			sceneUI.InactiveSubSceneUI<MyClubPromoteSkillSceneUI>(MyClubSceneUI.UIType.PromoteSkill);
			subSceneUI = null;
		}
		base.Exit();
	}

	public bool OnBack()
	{
		// Back from this screen leaves the club scene for the main menu rather than stepping to
		// another sub-scene.
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		// Every move request is refused here.
		return false;
	}

	private void OnSelectTab(Type type)
	{
		// A chosen tab switches sub-scene through the club scene.
		scene.ChangeSubScene(type, false);
	}

	private void OnLevelUp(PlayerBase pBase, int slotIdx)
	{
		// Only the request is sent; no local skill or card data changes here.
		DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_SKILL_LEVELUP(pBase.cardUID, slotIdx);
	}
}
