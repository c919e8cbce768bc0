/*
 * Shows the connect panel, then runs a coroutine that waits 0.1 seconds, rebuilds AppData and
 * moves to SEQ_CONNECT_SERVER.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// LoginScene Sequence State
/// </summary>

public class LoginSeq_PatchComplete : LoginSceneSequenceState
{
	public LoginSeq_PatchComplete(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		sceneUI.SetConnectServer();
		sceneUI.SetResultText("초기화 중.....");

		// The state is not a MonoBehaviour, so the scene runs the coroutine.
		scene.StartCoroutine(InitializeAppData());
	}

	public IEnumerator InitializeAppData()
	{
		// 0.1초의 텀 주고 시작.
		yield return new WaitForSeconds(0.1f);

		// Any existing AppData is destroyed before the validity check that initializes it.
		if(AppData.isValid == true)
			AppData.Destroy();

		if(AppData.isValid == false)
			AppData.Initialize();

		sequenceMgr.ChangeState(LoginSequence.SEQ_CONNECT_SERVER);
	}
}
