/*
 * Shows the custom championship schedule result and lets the player request tournament rewards.
 * Back cannot leave this screen: it only opens a message box, and the top bar's back action routes
 * there too. Exit deactivates the result sub-UI.
 */
using Manage;
using System;
using UnityEngine;

public class ChampionshipCustomResultScene : ChampionshipSubScene, IScene
{
	public ChampionshipCustomResultScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public ChampionshipCustomResultSceneUI subSceneUI
	{
		get;
		private set;
	}

	public override void Enter()
	{
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipCustomResultSceneUI>(ChampionshipSceneUI.UIType.CustomResult);
			subSceneUI = null;
		}
		base.Exit();
	}

	/// <summary>
	/// Returns true, so the back press counts as handled while the screen stays open.
	/// </summary>
	public override bool Back()
	{
		MessageBoxUI.Open(MsgType.Ok, 950093);

		return true;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	bool Initialize()
	{
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomResultSceneUI>(ChampionshipSceneUI.UIType.CustomResult, true);
		if (null != subSceneUI)
		{
			subSceneUI.onReward = new Action(OnRewardView);
			subSceneUI.Apply();
		}

		MainTopUI.Active(950003, new Action(OnBackInScene));
		// The top bar's back button, user info and home are all turned off, leaving no exit
		// through the top bar.
		MainTopUI.HideBackButton();
		MainTopUI.DisableUserInfo();
		MainTopUI.DisableHome();

		return true;
	}

	void OnRewardView()
	{
		// The reward button sends the tournament reward request.
		sceneProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
	}

	public void OnRewardComplete()
	{
	}

	void OnBackInScene()
	{
		this.Back();
	}

}
