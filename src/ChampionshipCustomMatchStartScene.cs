/*
 * Shows the pre-match screen for a championship match. When the UI reports a start, it sets the
 * game mode from the join type and loads the gameplay scene. Entering hides sceneUI group 10, the
 * top bar and the mission guide, and Exit shows group 10 again. Back and OnBack both load the main
 * menu.
 */
using System;

public class ChampionshipCustomMatchStartScene : ChampionshipSubScene, IScene
{
	bool isPacketSend;
	float currStartTime;

	public ChampionshipCustomMatchStartSceneUI subSceneUI
	{
		get;
		private set;
	}

	public ChampionshipCustomMatchStartScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipCustomMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart);
			subSceneUI = null;
		}

		sceneUI.SetActive(true, 10);

		base.Exit();
	}

	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene, false);

		return true;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
		AppScene.Load(SceneType.MainMenuScene, false);

		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	bool Initialize()
	{
		isPacketSend = false;
		currStartTime = 5.0f;

		// Group 10 is hidden here and shown again in Exit, so the two calls must stay paired.
		sceneUI.SetActive(false, 10);

		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart, true);
		if (null != subSceneUI)
		{
			subSceneUI.onMatchStart = new Action(OnMatchStart);
			subSceneUI.Apply();
		}

		MainTopUI.Hide();
		MissionGuideUI.Inactive();

		return true;
	}

	#region Button Events
	void OnMatchStart()
	{
		UnityEngine.Debug.LogWarning("=========== OnMatchStart ===========");
		// The sub-mode follows the join flag. With neither flag set, OnMatchMode is not called,
		// but the gameplay scene still loads.
		if (champMgr.isCustomJoin)
		{
			GameData.OnMatchMode(Match.GameMode.Championship, Match.GameSubMode.Championship_Custom);
		}
		else if (champMgr.isOfficialJoin)
		{
			GameData.OnMatchMode(Match.GameMode.Championship, Match.GameSubMode.Championship_Official);
		}
			
		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene, false);
	}
	#endregion
}
