/*
 * Runs the card training sub-scene: it shows its UI and turns that UI's requests into server sends
 * or sub-scene changes. Enter activates the UI, calls Init and hooks five callbacks before Apply.
 * The exp-up, training and upgrade requests each send the card's UID to the server. Tab selection
 * and the move request both change the parent scene's sub-scene.
 */
using UnityEngine;

using Manage;
using Lorrotix.UI;

public class MyClubPromoteTrainingScene : MyClubSubScene, IScene
{
	public MyClubPromoteTrainingSceneUI subSceneUI
	{
		get; set;
	}

	public MyClubPromoteTrainingScene(MyClubScene root, MyClubSubScene.Type type, bool bRootScene, bool bBackScene) : base(root, type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(930012);
		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubPromoteTrainingSceneUI>(MyClubSceneUI.UIType.PromoteTraining);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onSelectTab		= OnSelectTab;
			subSceneUI.onExpUp			= OnExpUp;
			subSceneUI.onTraining		= OnTraining;
			subSceneUI.onUpgrade		= OnUpgrade;
			subSceneUI.onClickMove		= OnMove;
		}

		// Apply
		Apply();
	}

	public override void Exit()
	{
		if (null != subSceneUI) subSceneUI.Clear();
		sceneUI.InactiveSubSceneUI<MyClubPromoteTrainingSceneUI>(MyClubSceneUI.UIType.PromoteTraining);

		base.Exit();
	}

	public bool OnBack()
	{
		// Back always loads the main menu scene and reports the press as handled.
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		// This is the IScene overload and always returns false. The OnMove taking a sub-scene type
		// is a separate method.
		return false;
	}

	public void Apply()
	{
		if (null == subSceneUI) return;

		subSceneUI.Apply();
	}

	public void Refresh()
	{
		if (null == subSceneUI) return;

		subSceneUI.Refresh();
	}

	public void Refresh_ExpUp()
	{
		if (null == subSceneUI) return;

		// Passes through to the UI's experience-boost refresh. It does nothing while no UI is
		// active.
		subSceneUI.Refresh_ExpUp();
	}

	// event
	void OnSelectTab(MyClubSubScene.Type type)
	{
		scene.ChangeSubScene(type, false);
	}

	void OnExpUp(PlayerBase pBase)
	{
		DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_EXPUP(pBase.cardUID);
	}

	void OnTraining(PlayerBase pBase, int type, int stat, int detailStat)
	{
		// Outside a checked context the byte casts keep only the low 8 bits, so a stat of 300 is
		// sent as 44.
		DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_TRAINING(pBase.cardUID, type, (byte)stat, (byte)detailStat);
	}

	void OnUpgrade(PlayerBase pBase, int type)
	{
		DataGlobalProtocol.Inst.OnSend_R_MYCLUB_CARD_UPGRADE(pBase.cardUID, type);
	}

	void OnMove(MyClubSubScene.Type type)
	{
		// Used by the UI's move callback. It does the same thing as a tab selection.
		scene.ChangeSubScene(type, false);
	}
}
