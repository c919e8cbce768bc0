/*
 * Clears the result text and starts the SDK login with the scene's connect and failure callbacks.
 * A result of -1 shows the account-create panel, and the waiting indicator is hidden in either
 * case.
 */
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State
/// </summary>

public class LoginSeq_ConnectServer : LoginSceneSequenceState
{
	public LoginSeq_ConnectServer(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		sceneUI.SetResultText(string.Empty);

		int result = FieldSDK.Login(10000, scene.TryServerConnect, scene.LoginFailed);

		if (-1 == result)
		{
			sceneUI.SetAccountCreate();
		}
		WaitingUI.Active(false);
	}
}
