/*
 * Base for login-scene sequence states. It holds the state manager and the scene it is given, and
 * exposes that scene's UI and protocol, both null when no scene is set. Enter, Execute and Exit do
 * nothing until a state overrides them.
 */
using UnityEngine;

/// <summary>
/// LoginScene Sequence State
/// </summary>

public class LoginSceneSequenceState : ILoginSequence, IState
{
	public LoginSceneSequenceState(TStateManager<LoginSequence> _mgr, LoginScene _scene)
	{
		sequenceMgr = _mgr;
		scene = _scene;
	}

	public TStateManager<LoginSequence> sequenceMgr { get; private set; }	
	public LoginScene scene { get; private set; }
	public LoginSceneUI sceneUI { get { return (null == scene) ? null : scene.sceneUI; } }
	public LoginSceneProtocol sceneProtocol { get { return (null == scene) ? null : scene.sceneProtocol; } }

	public virtual void Enter() { }
	public virtual void Execute() { }
	public virtual void Exit() { }
}
