/*
 * Shows the home and away clubs of the current versus match, counts down StartTime seconds in
 * Execute, then sets the MyClub versus match mode, opens the loading page and loads the gameplay
 * scene. Enter resets the countdown, and Exit hides the sub-scene UI.
 */
using UnityEngine;

/// <summary>
/// 승부 - 시작: shows both clubs of the found versus game for a moment, then plays it.
/// </summary>
public class MyClubVersusMatchStartScene : MyClubSubScene, IScene
{
	private const float StartTime = 3f;

	public MyClubVersusMatchStartScene(MyClubScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public MyClubVersusMatchStartSceneUI subSceneUI { get; private set; }
	private float remainTime;
	private bool isStarted;

	public override void Enter()
	{
		base.Enter();

		// Both fields are reset on every Enter, so entering the scene again restarts the full
		// three-second countdown.
		remainTime = StartTime;
		isStarted = false;

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubVersusMatchStartSceneUI>(MyClubSceneUI.UIType.VersusMatchStart, true);
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr.versus.GetVersusInfo((int)myClubMgr.versus.curVersus).matchInfo);
	}

	public override void Execute()
	{
		base.Execute();

		if (isStarted)
			return;

		// The countdown is frame-time based; at 60 fps it runs out after about 180 frames.
		remainTime -= Time.deltaTime;
		if (0f < remainTime)
			return;

		// The flag is set before loading, so later Execute calls return early and the scene load
		// starts only once.
		isStarted = true;
		GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);
		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene, false);
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			sceneUI.InactiveSubSceneUI<MyClubVersusMatchStartSceneUI>(MyClubSceneUI.UIType.VersusMatchStart);
			subSceneUI = null;
		}
		base.Exit();
	}

	/// <summary>
	/// The game is about to start; back does nothing.
	/// </summary>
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
}
