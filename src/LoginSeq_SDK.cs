using UnityEngine;
using Lorrotix.Platform;

/// <summary>
/// LoginScene Sequence State - SDK
/// </summary>

public class LoginSeq_SDK : LoginSceneSequenceState
{
	public LoginSeq_SDK(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }
}
