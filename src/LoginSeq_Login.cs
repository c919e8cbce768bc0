/// <summary>
/// LoginScene Sequence State
/// </summary>

using Lorrotix.Platform;
using UnityEngine;

/// <summary>
/// Enter shows a status line, reads the device ID, logs it to both the platform log and the Unity
/// console, and sends the account login request keyed by that ID.
/// </summary>
public class LoginSeq_Login : LoginSceneSequenceState
{
	public LoginSeq_Login(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		sceneUI.SetResultText("로그인 중 입니다.");
		string DeviceID = GameGlobal.GetDeviceID();
        GPSDK.PushLog("[OnConnectResult] 로그인 중 입니다. - platormUID : " + DeviceID);
		Debug.LogFormat(" Try to login !! DeviceID = {0}", DeviceID );

		sceneProtocol.OnSend_R_ACCOUNT_LOGIN(DeviceID);
	}
}
